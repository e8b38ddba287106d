/*
 * Holds the result of a restore: the outcome and the restored item keys, stored as the same list
 * reference that was passed in.
 */
using System.Collections.Generic;

public class IapRestore {
	IapProcessType iapProcessType;
	List<string> itemKeys;

	public IapRestore( IapProcessType iapProcessType, List<string> itemKeys){
		this.iapProcessType = iapProcessType;
		this.itemKeys = itemKeys;
	}

	public IapProcessType getIapProcessType{
		get{ 
			return iapProcessType;
		}
	}

	public List<string> getItemKeys{
		get{ 
			return itemKeys;
		}
	}
}

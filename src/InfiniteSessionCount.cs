/*
 * Keeps a lifetime session count. Every Load adds 1 to the stored value, so the first load gives
 * 1, and the count reaches storage only through Save.
 */
using PelraNex.Utils;

public class InfiniteSessionCount : IAnalyticDatabase {
	const string IDENTIFIER_currentInfiniteSessionCount = "IDENTIFIER_currentInfiniteSessionCount";

	int sessionCount;

	public int getInfiniteSessionCount{
		get{ 
			return sessionCount;
		}
	}

	public void Load(){
		sessionCount =  DataHolder.GetData<int>(IDENTIFIER_currentInfiniteSessionCount,0) + 1;
	}

	public void Save(){
		DataHolder.SetData<int> (IDENTIFIER_currentInfiniteSessionCount, sessionCount);
	}
}

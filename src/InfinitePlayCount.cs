/*
 * Keeps a lifetime play count starting at 0; AddPlayCount changes it only in memory until Save
 * writes it.
 */
using PelraNex.Utils;

public class InfinitePlayCount : IAnalyticDatabase {
	const string IDENTIFIER_currentInfinitePlayCount = "IDENTIFIER_currentInfinitePlayCount";

	int playCount;

	public int getInfinitePlayCount{
		get{
			return playCount; 
		}
	}

	public void AddPlayCount(){
		playCount++;
	}

	public void Load(){
		playCount = DataHolder.GetData<int> (IDENTIFIER_currentInfinitePlayCount, 0);
	}

	public void Save(){
		DataHolder.SetData<int> (IDENTIFIER_currentInfinitePlayCount, playCount);
	}
}

/*
 * Counts the days on which the game was loaded, starting at 1, and stores the date of the last
 * counted day.
 */
using System;
using PelraNex.Utils;

public class InfiniteDayCount : IAnalyticDatabase {
	const string IDENTIFIER_currentDateCount = "IDENTIFIER_currentDateCount";
	const string IDENTIFIER_currentDayCount = "IDENTIFIER_currentDayCount";

	DateTime currentDateDayCount;
	int dayCount;

	public int getInfiniteDayCount{
		get{ 
			return dayCount;
		}
	}

	public void Load(){
		currentDateDayCount = DataHolder.GetDataTime (IDENTIFIER_currentDateCount, DateTime.Now);
		dayCount = DataHolder.GetData<int> (IDENTIFIER_currentDayCount, 1);

		// Needs a full 24 hours since the stored date, not a calendar change: if the date was
		// stored at 10:00, a load at 09:00 the next day does not count. It adds at most 1, however
		// long the gap.
		if (AnalyticValidate.GetDiferentDate (DateTime.Now, currentDateDayCount).Days > 0) {
			currentDateDayCount = DateTime.Now;
			dayCount++;
		}
	}

	public void Save(){
		DataHolder.SetDataTime (IDENTIFIER_currentDateCount, currentDateDayCount);
		DataHolder.SetData<int> (IDENTIFIER_currentDayCount, dayCount);
	}
}

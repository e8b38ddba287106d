/*
 * Reports how many days, counting today, have passed since a stored date; the first load's time
 * becomes that date, and Save writes it back unchanged.
 */
using System;
using PelraNex.Utils;

public class DayCount : IAnalyticDatabase {
	const string IDENTIFIER_endDate = "IDENTIFIER_endDate";

	DateTime startDateDayCount;
	DateTime endDateDayCount;
	int howManyDays;

	public int getConsDayCount{
		get{ 
			return howManyDays;
		}
	}

	public void Load(){
		startDateDayCount = DateTime.Now;
		endDateDayCount = DataHolder.GetDataTime (IDENTIFIER_endDate, DateTime.Now);
		// For example, a stored date 3 days and 5 hours ago gives 3 + 1 = 4, and with nothing
		// stored the result is 1.
		howManyDays = AnalyticValidate.GetDiferentDate (startDateDayCount, endDateDayCount).Days + 1;
	}

	public void Save(){
		DataHolder.SetDataTime (IDENTIFIER_endDate, endDateDayCount);
	}
}

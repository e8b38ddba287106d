/*
 * Counts sessions inside a window that starts at savedDate and lasts less than 24 hours; a Load
 * outside the window starts a new one at the current time with a count of 1.
 */
using System;
using PelraNex.Utils;

public class TimesSession : IAnalyticDatabase {
	const string IDENTIFIER_savedDate = "IDENTIFIER_savedDate";
	const string IDENTIFIER_timesSession = "IDENTIFIER_timesSession";

	DateTime savedDate;
	int timesSession;

	public int getTimesSession{
		get{
			return timesSession;
		}
	}

	public void Load(){
		savedDate = DataHolder.GetDataTime (IDENTIFIER_savedDate, DateTime.Now);
		timesSession = DataHolder.GetData<int> (IDENTIFIER_timesSession, 0);

		// IsSameDay compares elapsed time, not calendar dates: if the date was saved at 08:00, a
		// load at 07:59 the next day increments the count, while a load at 08:00 resets it to 1.
		if (AnalyticValidate.IsSameDay (savedDate, DateTime.Now)) {
			timesSession++;
		} else {
			savedDate = DateTime.Now;
			timesSession = 1;
		}
	}

	public void Save(){
		DataHolder.SetDataTime (IDENTIFIER_savedDate, savedDate);
		DataHolder.SetData<int> (IDENTIFIER_timesSession, timesSession);
	}
}

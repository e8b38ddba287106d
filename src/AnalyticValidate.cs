/*
 * Compares DateTime values by whole elapsed days using TimeSpan.Days, which truncates toward zero.
 */
using System;

public class AnalyticValidate {

	/// <summary>
	/// True when the dates are less than 24 hours apart in either direction, not when they share a
	/// calendar date.
	/// </summary>
	public static bool IsSameDay( DateTime dateOne , DateTime dateTwo  ){
		bool isSameDay = false;
		double countDifference = dateOne.Subtract (dateTwo).Days;
		if (countDifference == 0) {
			isSameDay = true;
		}
		return isSameDay;
	}

	public static bool IsNextDay( DateTime futureDate , DateTime oldDate ){
		bool isNextDay = false;
		if (futureDate.Subtract (oldDate).Days == 1) {
			isNextDay = true;
		}
		return isNextDay;
	}

	public static TimeSpan GetDiferentDate( DateTime dateOne , DateTime dateTwo  ){
		TimeSpan difference = dateOne.Subtract (dateTwo);
		return difference;
	}
}

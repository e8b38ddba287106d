/*
 * Compares two DateTimes by the whole-day part of dateOne minus dateTwo, so results follow elapsed
 * time rather than calendar dates. Thirty hours apart counts as the next day, and twenty hours
 * apart as the same day.
 */
using System;
using UnityEngine;

namespace PelraNex.RealTime {
    public class ValidateTime {

        public static bool IsSameDay (DateTime dateOne , DateTime dateTwo) {
            bool same = false;

            if(dateOne.Subtract(dateTwo).Days == 0){
                same = true;
            }

            return same;
        }

        public static bool IsNextDay (DateTime dateOne , DateTime dateTwo) {
            bool bisNextDay = false;
            if(dateOne.Subtract(dateTwo).Days == 1){
                bisNextDay = true;
            }
            return bisNextDay;
        }

        public static TimeSpan GetDiferentDate (DateTime dateOne, DateTime dateTwo) {
            TimeSpan diffDate = dateOne.Subtract(dateTwo);
            return diffDate;
        }
    }
}

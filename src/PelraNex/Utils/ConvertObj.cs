/*
 * Turns a loosely typed stored object into a requested type. ConvertObject<T> picks a conversion
 * by T: System.Convert for strings and the common numeric, boolean and DateTime types, a plain
 * cast for Hashtable, Enum.ToObject for enums, and a JSON round trip for anything else.
 * ConvertListObject applies the same per-element conversion to any enumerable. The dictionary
 * overload parses the object's string form as JSON and falls back to a cast if that fails.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace PelraNex.Utils
{
    public class ConvertObj
    {
        public static T ConvertObject<T>(object obj)
        {
            var type = typeof(T);
            if (type == typeof(string))
                return (T)(object)ObjectToString(obj);
            else if (type == typeof(int))
                return (T)(object)ObjectToInt(obj);
            else if (type == typeof(double))
                return (T)(object)ObjectToDouble(obj);
            else if (type == typeof(decimal))
                return (T)(object)ObjectToDecimal(obj);
            else if (type == typeof(bool))
                return (T)(object)ObjectToBoolean(obj);
            else if (type == typeof(DateTime))
                return (T)(object)ObjectToDateTime(obj);
            else if (type == typeof(float))
                return (T)(object)ObjectToFloat(obj);
            else if (type == typeof(Hashtable))
                return (T)(object)ObjectToHastable(obj);
            else if (type.IsEnum)
                return (T)(object)ObjectToEnum<T>(obj);
            else
                return ObjectToClass<T>(obj);
        }

        public static List<T> ConvertListObject<T>(object obj)
        {
            var list = new List<T>();
            // A null or non-enumerable object yields an empty list. A string is enumerable, so it
            // yields one element per character.
            var array = obj as IEnumerable;
            if (array != null)
            {
                foreach (var item in array)
                {
                    list.Add(ConvertObject<T>(item));
                }
            }
            return list;
        }

        public static Dictionary<T, U> ConvertObject<T, U>(object obj)
        {
            Dictionary<T, U> dictionary = new Dictionary<T, U>();
            try
            {
                // Convert.ToString on an in-memory Dictionary yields its type name, which is not
                // JSON. The catch branch then returns the object itself cast to Dictionary<T, U>,
                // or null if it is some other type.
                string jsonData = ObjectToString(obj);
                dictionary = JsonConvert.DeserializeObject<Dictionary<T, U>>(jsonData);
            }
            catch (Exception)
            {
                dictionary = obj as Dictionary<T, U>;
            }

            return dictionary;
        }

        private static string ObjectToString(object obj)
        {
            return Convert.ToString(obj);
        }

        private static int ObjectToInt(object obj)
        {
            return Convert.ToInt32(obj);
        }

        private static double ObjectToDouble(object obj)
        {
            return Convert.ToDouble(obj);
        }

        private static bool ObjectToBoolean(object obj)
        {
            return Convert.ToBoolean(obj);
        }

        private static DateTime ObjectToDateTime(object obj)
        {
            return Convert.ToDateTime(obj);
        }

        private static decimal ObjectToDecimal(object obj)
        {
            return Convert.ToDecimal(obj);
        }

        private static float ObjectToFloat(object obj)
        {
            return Convert.ToSingle(obj);
        }

        private static Hashtable ObjectToHastable(object obj)
        {
            return obj as Hashtable;
        }

        private static T ObjectToEnum<T>(object obj)
        {
            return (T)Enum.ToObject(typeof(T), obj);
        }

        private static T ObjectToClass<T>(object obj)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }
    }
}

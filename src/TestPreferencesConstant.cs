/*
 * Sample values written by the saving demo; TEST_DATETIME also serves as the default when the load
 * demo reads a missing date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TestPreferencesConstant
{
    public static string TEST_STRING = "ini test string";
    public static int TEST_INTEGER = 52;
    public static float TEST_FLOAT = 10;
    public static decimal TEST_DECIMAL = 9.1m;
    public static double TEST_DOUBLE = 1700;
    public static bool TEST_BOOLEAN = true;
    public static DateTime TEST_DATETIME = new DateTime(2008, 3, 1, 7, 0, 0);

    public static List<string> TEST_LIST = new List<string> { "satu", "dua", "tiga" };

    /// <summary>
    /// A static field initializer cannot hold statements, so the dictionary is built by a lambda
    /// invoked on the spot.
    /// </summary>
    public static Dictionary<string, int> TEST_DICTIONARY = new Func<Dictionary<string, int>>(() =>
    {
        var dictionary = new Dictionary<string, int>();
        dictionary.Add("key 01", 10);
        dictionary.Add("key 02", 20);

        return dictionary;
    })();
}

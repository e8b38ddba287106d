// Stand-in for the Fentaza analytics SDK (Fentaza.Analytics.TTAnalytics): events are kept in a list and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Fentaza.Analytics
{
    public static class TTAnalytics
    {
        /// <summary>
        /// One sent event: its name and a copy of its data.
        /// </summary>
        public class CustomEvent
        {
            public readonly string Name;
            public readonly Dictionary<string, object> Data;

            public CustomEvent(string name, Dictionary<string, object> data)
            {
                Name = name;
                Data = data;
            }
        }

        /// <summary>
        /// Every event sent during this run, in order.
        /// </summary>
        public static readonly List<CustomEvent> SentEvents = new List<CustomEvent>();

        public static void SendCustomEvent(string eventName, Dictionary<string, object> eventData)
        {
            Dictionary<string, object> data = eventData == null
                ? new Dictionary<string, object>()
                : new Dictionary<string, object>(eventData);
            SentEvents.Add(new CustomEvent(eventName, data));

            StringBuilder line = new StringBuilder();
            line.Append("[TTAnalytics] ").Append(eventName).Append(" {");
            bool first = true;
            foreach (KeyValuePair<string, object> entry in data)
            {
                if (!first)
                {
                    line.Append(", ");
                }
                first = false;
                line.Append(entry.Key).Append(':');
                line.Append(entry.Value == null ? "null" : Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
            }
            line.Append('}');
            Debug.Log(line.ToString());
        }

        /// <summary>
        /// Ids of the analytics backend's identity service; made once per run.
        /// </summary>
        public static class DataExtension
        {
            private static string cognitoId;
            private static string sessionId;

            public static void GetAmazonCognitoId(Action<string> callback)
            {
                Answer(ref cognitoId, callback);
            }

            public static void GetAmazonSessionId(Action<string> callback)
            {
                Answer(ref sessionId, callback);
            }

            private static void Answer(ref string id, Action<string> callback)
            {
                if (id == null)
                {
                    id = Guid.NewGuid().ToString();
                }
                string answer = id;
                SdkCallbacks.Later(() =>
                {
                    if (callback != null)
                    {
                        callback(answer);
                    }
                });
            }
        }
    }
}

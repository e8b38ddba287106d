// Stand-in for the Fentaza local-notification SDK (Fentaza.NativeNotification.TTNativeNotification): keeps and prints the scheduled reminders.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Fentaza.NativeNotification
{
    public interface INativeNotificationResult
    {
        int Id { get; }

        string Title { get; }

        string Body { get; }

        DateTime FireDate { get; }
    }

    public static class TTNativeNotification
    {
        private class Notification : INativeNotificationResult
        {
            public int Id { get; set; }

            public string Title { get; set; }

            public string Body { get; set; }

            public DateTime FireDate { get; set; }
        }

        /// <summary>
        /// The reminders handed to the device, by id. Each Dispatch hands over the whole schedule:
        /// it replaces what was there, so dispatching an empty list cancels every reminder.
        /// </summary>
        internal static readonly Dictionary<int, INativeNotificationResult> scheduled = new Dictionary<int, INativeNotificationResult>();

        public static INativeNotificationResult CreateNotification(int id, string title, string body, DateTime fireDate)
        {
            Notification n = new Notification();
            n.Id = id;
            n.Title = title;
            n.Body = body;
            n.FireDate = fireDate;
            return n;
        }

        public static void Dispatch(List<INativeNotificationResult> notifications)
        {
            bool hadAny = scheduled.Count > 0;
            scheduled.Clear();
            if (notifications == null)
            {
                notifications = new List<INativeNotificationResult>();
            }
            for (int i = 0; i < notifications.Count; i++)
            {
                if (notifications[i] != null)
                {
                    scheduled[notifications[i].Id] = notifications[i];
                }
            }
            if (hadAny || scheduled.Count > 0)
            {
                Debug.Log("[TTNativeNotification] " + scheduled.Count + " scheduled");
            }
            foreach (INativeNotificationResult n in scheduled.Values)
            {
                Debug.Log("[TTNativeNotification] " + n.Id + " at " + n.FireDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ": " + n.Title + " / " + n.Body);
            }
        }
    }
}

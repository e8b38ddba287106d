// Stand-in for the Fentaza local-notification SDK (Fentaza.NativeNotification.TTNativeNotification): keeps the scheduled reminders.
using System;
using System.Collections.Generic;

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
        /// The reminders handed to the device, by id; dispatching an id again replaces it, as the
        /// device's scheduler does.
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
            if (notifications == null)
            {
                return;
            }
            for (int i = 0; i < notifications.Count; i++)
            {
                if (notifications[i] != null)
                {
                    scheduled[notifications[i].Id] = notifications[i];
                }
            }
        }
    }
}

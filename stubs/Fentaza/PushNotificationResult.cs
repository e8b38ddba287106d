// Stand-in for the Fentaza push-notification SDK's result class (Fentaza.PushNotification), which its interfaces name.
using System;

namespace Fentaza.PushNotification
{
    public class PushNotificationResult : EventArgs
    {
    }
}

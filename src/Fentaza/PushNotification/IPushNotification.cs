/*
 * Push contract whose Init takes an optional handler, with registration, unregistration and
 * received messages reported through events carrying PushNotificationResult.
 */
using System;

namespace Fentaza.PushNotification
{
    public interface IPushNotification
    {
        void Init(EventHandler<PushNotificationResult> callback = null);

        event EventHandler<PushNotificationResult> OnReceiveNotification;

        event EventHandler<PushNotificationResult> OnRegisterComplete;

        event EventHandler<PushNotificationResult> OnUnregisterComplete;
    }
}

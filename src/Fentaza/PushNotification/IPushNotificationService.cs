/*
 * Event-driven push service: Init takes device id, SDK and bundle version strings, returns
 * nothing, and reports through onInitComplete; two flags expose initialization underway and
 * readiness.
 */
using System;


namespace Fentaza.PushNotification
{
    public interface IPushNotificationService
    {
        event EventHandler<PushNotificationResult> onInitComplete;

        event EventHandler<PushNotificationResult> onRegisterComplete;

        event EventHandler<PushNotificationResult> onUnRegisterComplete;

        event EventHandler<PushNotificationResult> onReceiveNotification;

        bool IsInitInProcess { get; }

        bool IsPushReady { get; }

        void Init(string deviceId, string sdkVersion, string bundleVersion);
    }
}

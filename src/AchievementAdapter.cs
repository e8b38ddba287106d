using System;
using CustomEventQueue;
using DG.Tweening;
using RSG;
using Fentaza.Social;
using Fentaza.Social.EventArg;
using PelraNex.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Stub adapter: always logged in, and the trigger observable never emits.
/// </summary>
public class AchievementAdapter {
    public static bool IsLogin {
        // Always true, so the login view is never shown.
        get { return true; }
    }

    public static void TriggerAchievement(string achievementId,
        Action<AchievementClaimType> isSuccess = null, Action onTimeOut = null) {
        // Queued with a 10 second timeout; onTimeOut runs only when the queue reports failure.
        AsyncCallManager.instance
            .QueueAsync(doTriggerAchievement, new UniRxAchievementEvent(achievementId, isSuccess), obj => {
                if (!obj) {
                    if (onTimeOut != null) {
                        onTimeOut();
                    }
                }
            }, 10);
    }

    static IObservable<Unit> doTriggerAchievement(EventParam e) {
        UniRxAchievementEvent uniRxAchievementEvent = (UniRxAchievementEvent) e;
        return Observable.Create<Unit>(observer => {
            // Never emits or completes, so isSuccess is never invoked here and only the timeout
            // ends the call.
            return Disposable.Empty;
        });
    }

    public static void ShowLoginView(Action<bool> isSuccess = null) {
    }

    public static void ShowRewardResult() {
    }

    /// <summary>
    /// Carries the id and callback through the event queue to doTriggerAchievement.
    /// </summary>
    public class UniRxAchievementEvent : EventParam {
        public UniRxAchievementEvent(string achievementId,
            Action<AchievementClaimType> isSuccess = null) {
            this.achievementId = achievementId;
            this.isSuccess = isSuccess;
        }

        public string achievementId { get; private set; }

        public Action<AchievementClaimType> isSuccess { get; private set; }
    }
}

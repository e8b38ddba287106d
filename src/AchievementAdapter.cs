/*
 * Wraps the game service's achievement API for the rest of the game. Sign-in state and the sign-in
 * prompt pass straight through. A trigger is queued on AsyncCallManager as an observable that the
 * queue waits on up to a limit. The service's answer reaches the caller as a SUCCESS or FAILED
 * claim type, and a queue timeout reaches onTimeOut instead. ShowRewardResult opens the
 * claim-success notification.
 */
using System;
using CustomEventQueue;
using DG.Tweening;
using Fentaza.GameService;
using RSG;
using Fentaza.Social;
using Fentaza.Social.EventArg;
using PelraNex.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Adapter to the game service's achievements: the sign-in state, sign-in and triggers answer
/// through the service.
/// </summary>
public class AchievementAdapter {
    public static bool IsLogin {
        get { return TTGameService.Achievement.IsAuthenticated; }
    }

    public static void TriggerAchievement(string achievementId,
        Action<AchievementClaimType> isSuccess = null, Action onTimeOut = null) {
        // The queue gets 10 as its limit. A false result in its completion callback is treated as
        // a timeout and passed to onTimeOut.
        AsyncCallManager.instance
            .QueueAsync(doTriggerAchievement, new UniRxAchievementEvent(achievementId, isSuccess), obj => {
                if (!obj) {
                    if (onTimeOut != null) {
                        onTimeOut();
                    }
                }
            }, 10);
    }

    /// <summary>
    /// Runs when the queue reaches this entry. The parameter is cast back to UniRxAchievementEvent,
    /// so only that type may be queued with this handler.
    /// </summary>
    static IObservable<Unit> doTriggerAchievement(EventParam e) {
        UniRxAchievementEvent uniRxAchievementEvent = (UniRxAchievementEvent) e;
        return Observable.Create<Unit>(observer => {
            // Emits once the service answers, so the queue moves on; only a silent service ends
            // the call by the timeout.
            TTGameService.Achievement.TriggerAchievement(uniRxAchievementEvent.achievementId, result => {
                if (uniRxAchievementEvent.isSuccess != null) {
                    uniRxAchievementEvent.isSuccess(result.IsSuccess ? AchievementClaimType.SUCCESS : AchievementClaimType.FAILED);
                }
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            });
            // Nothing is released on unsubscribe, so the service request is not cancelled if the
            // queue stops listening.
            return Disposable.Empty;
        });
    }

    public static void ShowLoginView(Action<bool> isSuccess = null) {
        TTGameService.Achievement.Authenticate(result => {
            if (isSuccess != null) {
                isSuccess(result);
            }
        });
    }

    public static void ShowRewardResult() {
        AchievementManager.NotificationView.ShowView(NotificationType.AchievementClaimSuccess);
    }

    /// <summary>
    /// Carries the ID and the result callback through the queue, since the handler receives them as
    /// an EventParam.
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

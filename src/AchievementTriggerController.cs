/*
 * Runs an achievement claim as a promise chain: sign in if needed, trigger through
 * AchievementAdapter, then report the claim type and show the reward notification unless it
 * FAILED. A failed sign-in or a trigger timeout rejects the chain, and the Catch reports FAILED.
 * ClaimAchievementAfterLogin skips both sign-in and the notification, and turns a timeout into
 * FAILED directly.
 */
using System;
using RSG;
using UnityEngine;

public class AchievementTriggerController {
    public static void ClaimAchievement(string achievementId, Action<AchievementClaimType> claimDone) {
        doLogin()
            .Then(result => doClaim(achievementId))
            .Then(result => {
                if (claimDone != null) {
                    claimDone(result);
                }

                if (result != AchievementClaimType.FAILED) {
                    AchievementAdapter.ShowRewardResult();
                }
            })
            .Catch(result => {
                if (claimDone != null) {
                    claimDone(AchievementClaimType.FAILED);
                }
            });
    }

    /// <summary>
    /// Resolves at once when already signed in. Otherwise it opens the sign-in prompt and resolves
    /// or rejects from its answer, so a failed sign-in stops the chain before any trigger.
    /// </summary>
    static IPromise<bool> doLogin() {
        Promise<bool> promise = new Promise<bool>();

        if (AchievementAdapter.IsLogin) {
            promise.Resolve(true);
        } else {
            AchievementAdapter.ShowLoginView(isSuccess => {
                if (isSuccess) {
                    promise.Resolve(true);
                } else {
                    promise.Reject(new Exception("login gagal"));
                }
            });
        }

        return promise;
    }

    static IPromise<AchievementClaimType> doClaim(string achievementId) {
        Promise<AchievementClaimType> promise = new Promise<AchievementClaimType>();
        // A timeout rejects the promise, so the claim reports FAILED.
        AchievementAdapter.TriggerAchievement(achievementId, achievementClaimType => {
            promise.Resolve(achievementClaimType);
        }, () => {
            promise.Reject(new Exception("achievement trigger timed out"));
        });

        return promise;
    }

    /// <summary>
    /// Assumes the player is already signed in, since IsLogin is never checked here.
    /// </summary>
    public static void ClaimAchievementAfterLogin(string achievementId, Action<AchievementClaimType> claimDone = null) {
        AchievementAdapter.TriggerAchievement(achievementId, triggerDone => {
            if (claimDone != null) {
                claimDone(triggerDone);
            }
        }, () => {
            if (claimDone != null) {
                claimDone(AchievementClaimType.FAILED);
            }
        });
    }
}

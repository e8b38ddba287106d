/*
 * Each constant is an opaque achievement ID passed as achievementId: one for registration and
 * seven tiers named by score range.
 */
using MiniJSON;
using UnityEngine;

public class AchievementConstant {
    public const string achievementId_Register = "56d7bf5dece694753a16954d";
    public const string achievementId_score1_5 = "56d7bf5dece694753a169552";
    public const string achievementId_score6_10 = "56d7bf5dece694753a16954f";
    public const string achievementId_score11_25 = "56d7bf5dece694753a169551";
    public const string achievementId_score26_50 = "56d7bf5dece694753a169555";
    public const string achievementId_score51_80 = "56d7bf5dece694753a169553";
    public const string achievementId_score81_100 = "56d7bf5dece694753a169554";
    public const string achievementId_score101_more = "56d7bf70ece694753a16956a";
}

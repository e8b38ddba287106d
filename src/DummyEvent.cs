/*
 * Two static events, each raised by its own method, which calls every subscriber and does nothing
 * while none is attached.
 */
using System;

/// <summary>
/// Achievement events shared by the achievement screens and notifications.
/// </summary>
public static class DummyEvent
{
    public static class Achievement
    {
        public static event Action onRefreshAchievement;
        public static event Action<IncrementAchievementModel, IncrementAchievementCondition> onAppearAchievement;

        public static void RefreshAchievement()
        {
            // An event with no subscribers is null, so this test keeps the call from throwing.
            if (onRefreshAchievement != null)
                onRefreshAchievement();
        }

        public static void AppearAchievement(IncrementAchievementModel model, IncrementAchievementCondition condition)
        {
            if (onAppearAchievement != null)
                onAppearAchievement(model, condition);
        }
    }
}

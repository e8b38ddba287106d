using UnityEngine;

/// <summary>
/// Builds IncrementAchievementObj rows from IncrementAchievementModel data through
/// GenericGenerator, adding nothing of its own.
/// </summary>
public class IncrementAchievementGenerator : GenericGenerator<IncrementAchievementObj, IncrementAchievementModel>
{

}

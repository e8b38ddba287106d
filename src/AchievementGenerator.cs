/*
 * Specialises GenericGenerator to build AchievementObj rows from AchievementModel data, and adds
 * no members of its own.
 */
using PelraNex.Utils;
using UnityEngine;

public class AchievementGenerator : GenericGenerator<AchievementObj, AchievementModel>
{
    
}

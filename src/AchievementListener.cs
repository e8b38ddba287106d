/*
 * Works on the shared achievement list to mark claims and count trigger progress. The claim
 * handler matches an achievement by id. The counting handler walks every trigger, counting those
 * of kind KILL_USING_AIR_BOMBARDMENT with type GREATER, and clears a trigger once its count
 * reaches the target. It then re-checks whether the achievement as a whole is now cleared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AchievementListener
{
    List<AchievementModel> achievementList;
    
    public AchievementListener(List<AchievementModel> achievementList)
    {
        this.achievementList = achievementList;
    }
    
    public void AddListener()
    {
    }

    public void RemoveListener()
    {
    }

    void onClaimRewardHandle(AchievementModel achievement)
    {
        // Matches by id, not by reference, so a separate instance with the same id still flags the
        // entry held in the list.
        AchievementModel targetAchievement =
            achievementList.Find(achieve => achieve.getAchievementId == achievement.getAchievementId);

        targetAchievement.getIsClaim = true;
    }

    void checkAchievementCleared(AchievementModel achieve)
    {
        // The cleared flag is set only on the call that first finds every trigger cleared.
        if (achieve.CheckIsCleared() && !achieve.getIsCleared)
        {
            achieve.getIsCleared = true;
        }
    }

    void onOpenGachaEpicHandle()
    {
        for (int i = 0; i < achievementList.Count; i++)
        {
            for (int o = 0; o < achievementList[i].getTriggers.Count; o++)
            {
                if ((achievementList[i].getTriggers[o].getAchievementTrigger ==
                     AchievementTriggerEnum.KILL_USING_AIR_BOMBARDMENT) &&
                    (achievementList[i].getTriggers[o].getAchievementType == AchievementTypeEnum.GREATER))
                {
                    // The current value is stored as an object (the default is the string "0"), so
                    // Convert.ToInt32 reads it; for example "4" becomes the int 5.
                    achievementList[i].getTriggers[o].getAchievementCurrentValue =
                        Convert.ToInt32(achievementList[i].getTriggers[o].getAchievementCurrentValue) + 1;

                    // With target 5 and current 5 the trigger clears; later calls keep counting
                    // and re-run the achievement check.
                    if (Convert.ToInt32(achievementList[i].getTriggers[o].getAchievementValue) <=
                        Convert.ToInt32(achievementList[i].getTriggers[o].getAchievementCurrentValue))
                    {
                        achievementList[i].getTriggers[o].getIsTriggerCleared = true;
                        
                        checkAchievementCleared(achievementList[i]);
                    }
                }
            }
        }
    }
}

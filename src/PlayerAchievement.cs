/*
 * Tracks the player's progress on one achievement in ES2 storage: a counter and a claimed flag,
 * each saved under the achievement id plus a suffix. The constructor loads both, using 0 and false
 * when nothing is saved. IncrementValue steps the counter toward a target, saving after each step,
 * and sets the claimed flag on the step that reaches the target.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAchievement
{ 
    private enum PlayerSaveEnum
    {
        IsClaim,
        CurrentValue,
    }
    
    string CURRENT_VALUE_IDENTIFER;
    
    string IS_CLAIM_IDENTIFIER;
    
    [SerializeField]
    private AchievementModel achievementModel; 
    
    [SerializeField] 
    private string achievementId;
    
    [SerializeField]
    private int currentValue;
    
    [SerializeField]
    private bool isClaim;
    
    public PlayerAchievement(AchievementModel achievementModel)
    {
        this.achievementModel = achievementModel;
        
        achievementId = achievementModel.getAchievementId;
        
        load(achievementModel.getAchievementId);
    }

    public string getAchievementId
    {
        get
        {
            return achievementId;
        }
    }

    public int getCurrentValue
    {
        get
        {
            return currentValue;
        }
    }

    public bool getIsClaim
    {
        get
        {
            return isClaim;
        }
    }

    void load(string achievementId)
    {
        // Enum names are joined as text, so id "a1" gives the keys "a1CurrentValue" and
        // "a1IsClaim".
        CURRENT_VALUE_IDENTIFER = achievementId + PlayerSaveEnum.CurrentValue;
        IS_CLAIM_IDENTIFIER = achievementId + PlayerSaveEnum.IsClaim;
        
        currentValue = ES2.Exists(CURRENT_VALUE_IDENTIFER) ? ES2.Load<int>(CURRENT_VALUE_IDENTIFER) : 0;
        isClaim = ES2.Exists(IS_CLAIM_IDENTIFIER) ? ES2.Load<bool>(IS_CLAIM_IDENTIFIER) : false;
    }

    void save(string achievementId)
    {
        ES2.Save(currentValue, CURRENT_VALUE_IDENTIFER);
        
        ES2.Save(isClaim, IS_CLAIM_IDENTIFIER);
    }

    public void IncrementValue(int targetValue)
    {
        // The counter never goes past the target: at or above it, nothing happens. For example,
        // target 3 with value 2 goes to 3, is saved and is then claimed.
        if (currentValue < targetValue)
        {
            currentValue++;
            
            save(achievementId);
            
            if (currentValue == targetValue)
            {
                setIsClaim();
            }
        }
    }

    void setIsClaim()
    {
        // setIsClaim saves both values again, the flag included.
        isClaim = true;
        
        save(achievementId);
    }
}

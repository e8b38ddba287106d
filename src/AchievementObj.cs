/*
 * Shows one achievement row. It passes the model to the base class, writes the description with an
 * underscore appended into the label, and wires the collect button to claim the achievement by its
 * id. When the claim result is FAILED, it shows a failure notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementObj : GenericObj<AchievementModel>
{
    [SerializeField]
    private Image iconAchievement;
    
    [SerializeField]
    private Text textAchievement;
    
    [SerializeField]
    private Button buttonCollect;

    public override AchievementModel getModel
    {
        get
        {
            return model;
        }
    }

    public override void Init(AchievementModel model)
    {
        base.Init(model);

        textAchievement.text = model.getAchievementDescription + "_";

        // The collect button claims this row's achievement; a failed claim is shown as such.
        buttonCollect.onClick.AddListener(() => AchievementTriggerController.ClaimAchievement(model.getAchievementId, claimed => {
            if (claimed == AchievementClaimType.FAILED) {
                AchievementManager.NotificationView.ShowView(NotificationType.AchievementClaimFailed);
            }
        }));
    }

    public void RefreshObj()
    {
        
    }
}

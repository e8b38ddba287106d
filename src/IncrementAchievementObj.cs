/*
 * One achievement row in the list, bound to a model through GenericObj. RefreshObj redraws the
 * title with progress, the description, the claim button, a star per condition and the next coin
 * reward, but not during Play. blockerButton covers the claim button when nothing is claimable,
 * and blocker is shown by SetIsClickable(false). Claiming adds the reward coins, saves the claim,
 * and raises a refresh so every row and badge redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class IncrementAchievementObj : GenericObj<IncrementAchievementModel>
{
    [SerializeField]
    private Sprite onStar;
    [SerializeField]
    private Sprite offStar;
    [SerializeField]
    private GameObject starObj;
    [SerializeField]
    private Transform topParent;
    [SerializeField]
    private Transform bottomParent;
    [SerializeField]
    private List<GameObject> starList;
    [SerializeField]
    private Image iconAchievement;
    [SerializeField]
    private Text textAchievementTitle;
    [SerializeField]
    private Text textAchievementDescription;
    [SerializeField]
    private Button buttonCollect;
    [SerializeField]
    private GameObject blocker;
    [SerializeField]
    private GameObject blockerButton;
    [SerializeField]
    private Text kadoPoinText;

    public override IncrementAchievementModel getModel {
        get {
            return model;
        }
    }

    private bool isClickable = true;

    #region Auto Update Text
    /// <summary>
    /// Subscribed for the object's whole life, not just while enabled, so text follows language
    /// changes made while the row is hidden.
    /// </summary>
    void Awake() {
        LocalizeManager.OnLanguageChanged += OnLanguageChangedHandler;
    }

    void OnDestroy() {
        LocalizeManager.OnLanguageChanged -= OnLanguageChangedHandler;
    }

    void OnLanguageChangedHandler(enumGameLanguage gameLanguange) {
        refreshText();
    }
    #endregion

    public override void Init(IncrementAchievementModel model)
    {
        base.Init(model);
        RefreshObj();
    }

    public void RefreshObj ()
    {
		// Skipped during Play; the controller redraws rows when the round ends.
		if (GameController.currentGameState != GameplayState.Play) {
            refreshText();
            refreshButtonCollect();
            refreshStar();
            refreshKadoPoinText();
		}
    }

    void refreshText ()
    {
        var title = LocalizeFactory.GetText(model.getTitle);
        var desc = LocalizeFactory.GetText(model.getDescription);

        // With a current value of 37 and a next threshold of 50, the title reads the localized
        // title, a line break, then "( 37 / 50 )".
        var textTitle = title + "\n" + "( " + model.getCurrentValue +  " / " + model.GetNextAchievement().getCondition + " )";
        textAchievementTitle.text = textTitle;
        // The literal XXX in the localized description is replaced with the next threshold.
        textAchievementDescription.text = desc.Replace("XXX", model.GetNextAchievement().getCondition.ToString());
    }

    void refreshButtonCollect ()
    {
        var incrementAchievementCondition = model.GetCurrentCollect();

        // No condition to collect, so the button is blocked.
        if (incrementAchievementCondition == null)
        {
            setButtonInteractable(false);
        }
        else
        {
            var isClaimable = incrementAchievementCondition.getIsCleared == true && incrementAchievementCondition.getIsClaim == false;
            setButtonInteractable(isClaimable);
            if (isClaimable)
            {
                // Listeners are cleared first, so repeated refreshes do not stack handlers that
                // would claim and pay more than once.
                buttonCollect.onClick.RemoveAllListeners();
                buttonCollect.onClick.AddListener(() => { onButtonClick(incrementAchievementCondition); });
            }
        }
    }

    void refreshStar ()
    {
        for (var i = 0; i < model.getAchievementCondition.Count; i++)
        {
			// Stars are created only when the list is shorter than the condition count and are
			// never removed. With five conditions, indices 0 to 2 go under topParent and 3 to 4
			// under bottomParent.
			if (starList.Count <= i)
			{
				Transform targetParent;

				if (i < 3) {
					targetParent = topParent;
					targetParent.gameObject.SetActive(true);
				}
				else {
					targetParent = bottomParent;
					targetParent.gameObject.SetActive(true);
				}

				var starTemp = GameObject.Instantiate(starObj);
				starTemp.transform.SetParent(targetParent);
				starTemp.transform.localScale = Vector3.one;

				starList.Add(starTemp);
			}
            // A star lights on claim, not on clear.
            if (model.getAchievementCondition[i].getIsClaim == true)
            {
                starList[i].GetComponent<Image>().sprite = onStar;
            }
            else
            {
                starList[i].GetComponent<Image>().sprite = offStar;
            }
        }
    }

    void refreshKadoPoinText ()
    {
        kadoPoinText.gameObject.SetActive(true);
        // Shows the coin reward of the next condition from GetNextAchievement.
        kadoPoinText.text = model.GetNextAchievement().getRewardModel.getCoinReward.ToString();
    }

    void setButtonInteractable (bool isInteractable) {
        if (isInteractable)
        {
            blockerButton.SetActive(false);
        }
        else
        {
            blockerButton.SetActive(true);
        }
    }
    
    /// <summary>
    /// The blocker is shown when the row must not be clickable; the manager sets this from the
    /// login state.
    /// </summary>
    public void SetIsClickable (bool isClickable) {
        if (isClickable)
        {
            blocker.SetActive(false);
        }
        else
        {
            blocker.SetActive(true);
        }
    }

    void onButtonClick (IncrementAchievementCondition achievementCondition) {
		// Coins are added before the claim is saved. The refresh that follows redraws the row,
		// which blocks the button now that the condition is claimed.
		GameplayEventsManager.ChangeCoin(achievementCondition.getRewardModel.getCoinReward);
        achievementCondition.DoClaim();
        DummyEvent.Achievement.RefreshAchievement();
    }
}

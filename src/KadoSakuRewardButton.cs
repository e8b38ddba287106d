/*
 * Keeps a reward button's exclamation marker in step with GameData.isKadoSakuExclamationActive.
 * Every route that opens the reward view raises one static event, and each enabled button then
 * clears the flag and hides its marker.
 */
using UnityEngine;

public class KadoSakuRewardButton : MonoBehaviour
{
    public GameObject exclamation;

    public delegate void RewardView();

    public static event RewardView onOpenRewardView;

    public static void ClickRewardView()
    {
        // With no button enabled the event is null, so nothing happens and the flag keeps its
        // value.
        if (onOpenRewardView != null)
        {
            onOpenRewardView();
        }
    }

    void OnEnable()
    {
        onOpenRewardView += onViewStateChangedEventHandle;
    }

    void OnDisable()
    {
        onOpenRewardView -= onViewStateChangedEventHandle;
    }

    private void onViewStateChangedEventHandle()
    {
        refreshExclamation();
    }

    private void refreshExclamation()
    {
        // The flag is shared game data, so clearing it here also keeps the marker hidden for
        // buttons that start later.
        GameData.isKadoSakuExclamationActive = false;

        if (exclamation != null)
        {
            exclamation.SetActive(GameData.isKadoSakuExclamationActive);
        }
    }

    void Start()
    {
        if (exclamation != null)
        {
            exclamation.SetActive(GameData.isKadoSakuExclamationActive);
        }
    }

    public void RewardButtonClick()
    {
        ClickRewardView();
    }

    public void OpenKadoSakuReward()
    {
        ClickRewardView();
    }

    public static void ResultKadoSakuButtonClick()
    {
        ClickRewardView();
    }
}

/*
 * Shows a tank offer popup over a black screen in a rent mode or a purchase mode, registered with
 * StateManager as the RentTank UI. Both modes build a fresh ViewUI. showView then registers it,
 * loads the tank sprite from Resources and rebinds the main button. In rent mode the button
 * unregisters the view before running the caller's action, and the back button is hidden. In
 * purchase mode the back button runs the cancel action, and the button text gets the local price
 * on a second line.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RentTankView : MonoBehaviour, IHideView
{
    [SerializeField] private GameObject blackScreenObj;
    [SerializeField] private GameObject UIRentTank;

    [SerializeField] private Text TankName;
    [SerializeField] private Image TankSprite;
    [SerializeField] private Text ButtonText;

    [SerializeField] private Button buttonClick;
    [SerializeField] private Button buttonBack;

    private ViewUI rentTankView;

    public void ShowRentView(TankModel tankModel, string buttonText, UnityAction clickListener)
    {
        rentTankView = new ViewUI(new UpShowUI(UIRentTank), this, UIState.RentTank, false);

        showView(tankModel, buttonText, () =>
        {
            StateManager.RemoveActiveUI(rentTankView);

            clickListener();
        });
        
        buttonBack.gameObject.SetActive(false);
    }

    public void ShowIapView(TankModel tankModel, string buttonText, UnityAction clickListener, UnityAction clickCancelListener)
    {
        rentTankView = new ViewUI(new UpShowUI(UIRentTank), this, UIState.RentTank, false);
        
        showView(tankModel, buttonText, clickListener);
        
        buttonBack.gameObject.SetActive(true);
        buttonBack.onClick.RemoveAllListeners();
        buttonBack.onClick.AddListener(clickCancelListener);
        
        this.ButtonText.text = buttonText + "\n" + tankModel.getLocalPrize;
    }

    void showView(TankModel tankModel, string buttonText, UnityAction clickListener)
    {
        StateManager.AddActiveUI(rentTankView);
        
        gameObject.SetActive(true);
        blackScreenObj.SetActive(true);
        UIRentTank.SetActive(true);
        TankSprite.sprite = Resources.Load<Sprite>(tankModel.getImageUrlPath);
        TankName.text = tankModel.getTankName;
        this.ButtonText.text = buttonText;
        
        // Clearing first keeps a reused popup from also running the previous offer's action.
        buttonClick.onClick.RemoveAllListeners();
        buttonClick.onClick.AddListener(clickListener);
    }

    public void HideView()
    {
        gameObject.SetActive(false);
        blackScreenObj.SetActive(false);
        UIRentTank.SetActive(false);
    }

    public void CloseView()
    {
        StateManager.RemoveActiveUI(rentTankView);
    }
}

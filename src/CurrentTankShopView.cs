/*
 * Garage panel for the tank currently selected. It shows the tank's name, an unlocked count and
 * either a choose button or a buy button with how-to-get text, depending on availability. Choosing
 * the tank already in use just closes the panel. Choosing another tank while a rented tank still
 * has lives first asks the player to confirm losing it. When the app resumes from pause, the
 * selection is applied again so that availability is read afresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrentTankShopView : MonoBehaviour
{
    [SerializeField]
    private Text objName;

    [SerializeField]
    private Text countUnlockedObj;

    [SerializeField]
    private Button buttonChoose;

    [SerializeField]
    private Button buttonBuy;

    [SerializeField]
    private Text textTankPrice;

    [SerializeField]
    private Text textOptionalDescription;
    
    [SerializeField]
    private List<TankShopController> tankControllers;

    [SerializeField]
    private TankShopController currentTankController;

    [SerializeField]
    private GameObject viewObj;

    /// <summary>
    /// The view last registered with StateManager; ShowView passes it to RemoveActiveUI before
    /// registering a new one.
    /// </summary>
    private ViewUI viewUi;

    public static string notifLostTank
    {
        get
        {
            return LocalizeFactory.GetText("NOTIF LOST TANK");
        }
    }

    /// <summary>
    /// Opens the garage as a view on the stack.
    /// </summary>
    public void ShowView()
    {
        StateManager.RemoveActiveUI(viewUi);
        viewUi = new ViewUI(new ShowUI(viewObj), new HideUI(viewObj), UIState.SelectTank);
        StateManager.AddActiveUI(viewUi);
        viewObj.SetActive(true);
    }

    public void Init(List<TankShopController> controllers)
    {
        tankControllers = controllers;
        
        RefreshView(controllers);
    }

    public void SetCurrentObj(TankShopController tankController)
    {
        currentTankController = tankController;
        objName.text = tankController.getModel.getTankName;
        
        // Exactly one of the two buttons is visible: available tanks can be chosen, while the
        // others show buy along with the model's how-to-get text in the price label.
        if (tankController.getModel.getIsAvailable)
        {
            buttonChoose.gameObject.SetActive(true);
            buttonBuy.gameObject.SetActive(false);
        }
        else
        {
            buttonChoose.gameObject.SetActive(false);
            buttonBuy.gameObject.SetActive(true);
            textTankPrice.text = tankController.getModel.getHowToGet;
        }

        if (tankController.getModel.getCrossApp != null)
        {
            textOptionalDescription.text = tankController.getModel.getCrossApp.getDescription;
        }
        else
        {
            textOptionalDescription.text = string.Empty;
        }

        // Old listeners are removed first because SetCurrentObj runs on every selection and on
        // every resume; without this, one click would fire several handlers.
        buttonBuy.onClick.RemoveAllListeners();
        buttonBuy.onClick.AddListener(onButtonPurchaseClick);
        
        buttonChoose.onClick.RemoveAllListeners();
        buttonChoose.onClick.AddListener(onButtonChooseClick);
    }

    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
            if (currentTankController != null)
            {
                SetCurrentObj(currentTankController);
            }
        }
    }

    public void RefreshView(List<TankShopController> controllers)
    {
        // For example, 3 available tanks out of 10 controllers gives "(3/10)".
        countUnlockedObj.text = string.Format("({0}/{1})", getTotalPurchaseObj(controllers), controllers.Count);
    }

    int getTotalPurchaseObj(List<TankShopController> controllers)
    {
        int purchaseCount = 0;

        for (int i = 0; i < controllers.Count; i++)
        {
            if (controllers[i].getModel.getIsAvailable)
            {
                purchaseCount++;
            }
        }
        
        return purchaseCount;
    }

    void onButtonPurchaseClick()
    {
        // The analytics button location is set before the purchase flow starts.
        AnalyticHelper.buttonLocation = ButtonLocation.GarageScreen;

        currentTankController.getView.PurchaseClick();
    }

    void onButtonChooseClick()
    {
        // Compares the prefixed store key built from the current tank id with the selected model's
        // item key; a match means the tank is already in use.
        if (TankConstant.GetShopIdentifier(GameData.currentTankId) ==
            currentTankController.getModel.getItemKey)
        {
            StateManager.PopActiveUI();

            return;
        }

        // With rented lives left, the change runs only from the confirm callback; otherwise it
        // happens at once.
        if (GameData.currentRentedTankLives > 0)
        {
            FindObjectOfType<SelectionView>().ShowView(notifLostTank, () => { doChangeTank();}, null);
        }
        else
        {
            doChangeTank();
        }
    }
    
    void doChangeTank()
    {
        // A rented tank still held (lives left, or used up and not yet taken back) is given back
        // before the tank-change event fires; that also marks no rental with -1.
        if (GameData.currentRentedTankLives >= 0)
        {
            RentTankManager.resetRentTank();
        }
        
        GameplayEventsManager.ChangeTank(currentTankController.getModel.getTankId);
        
        StateManager.PopActiveUI();
    }
}

/*
 * Builds the horizontal tank shop list. It reads tank models from the tank database filtered by
 * the current list name or, if that is empty, the default one, drops starter-pack tanks whose
 * stored flag is not true, and spawns one view prefab with a controller per remaining tank. The
 * views go to the scroll and the controllers to the current-tank panel, and the scroll reports
 * selection changes back through onCurrentObjChange. RegenerateAllTank clears before building,
 * because GenerateAllTank only appends to the lists.
 */
using System;
using System.Collections.Generic;
using PelraNex.Utils;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class TankShopGenerator : MonoBehaviour
{
    [SerializeField]
    private RectTransform parent;
    [SerializeField]
    private GameObject tankShopPrefab;
    [SerializeField]
    private TankShopScroll tankShopScroll;
    [SerializeField]
    private CurrentTankShopView currentTankShopView;
    [SerializeField]
    private TankShopView tankShopView;

    [SerializeField]
    private float spacing = 65f;

    [SerializeField]
    private List<TankModel> tankModels = new List<TankModel>();
    [SerializeField]
    private List<TankShopView> tankShopObjs = new List<TankShopView>();
    [SerializeField]
    private List<TankShopController> tankControllers = new List<TankShopController>();

    private void Start()
    {

        // A rental given back when the scene starts may have built the list already.
        RegenerateAllTank();
    }


    public void GenerateAllTank()
    {
        TankDatabase tankDatabase = new TankDatabase(Singleton<TouchTankPreferences>.instance);
        // The shop shows the tanks of the online tank list, or of the default one before any arrives.
        List<TankModel> shopTanks = TankDatabase.filterTankModels(TankDatabase.getTankModels, new TankFilter(
            string.IsNullOrEmpty(GameData.CurrentTankDatabase) ? GameData.DefaultTankDatabase : GameData.CurrentTankDatabase));

        bool isGenerated = false;
        for (int i = 0; i < shopTanks.Count; i++)
        {
            // A tank is left out when its item key matches a starter pack key whose stored bool is
            // false, which is also the default when no value is stored; a key stored as true keeps
            // the tank.
            isGenerated = false;
            for (int j = 0; j < StarterPackController.itemKey.Length; j++)
            {
                if (shopTanks[i].getItemKey == StarterPackController.itemKey[j])
                {
                    if (!Singleton<TouchTankPreferences>.instance.GetData<bool>(StarterPackController.itemKey[j], false))
                    {
                        isGenerated = true;
                    }
                }
            }

            if (!isGenerated)
            {
                tankModels.Add(shopTanks[i]);
            }
        }

        // Views and controllers are appended in the same order as tankModels, so index i refers to
        // the same tank in all three lists.
        addTankObj(tankModels);

        // Init runs first so the scroll already has the selection callback when it is given its
        // views.
        tankShopScroll.Init(onCurrentObjChange);
        tankShopScroll.Refresh(tankShopObjs);
        currentTankShopView.Init(tankControllers);
    }

    public void DeleteAllTank()
    {
        // Unity's Destroy takes effect at the end of the frame, but the lists are cleared at once
        // so the next build starts from index zero.
        int limit = tankShopObjs.Count;
        for (int i = 0; i < limit; i++)
        {
            Destroy(tankShopObjs[i].gameObject);
        }
        tankShopObjs.Clear();
        tankControllers.Clear();
        // Without clearing tankModels, a regenerate would append every tank a second time.
        tankModels.Clear();

    }

    public void RegenerateAllTank()
    {
        DeleteAllTank();
        GenerateAllTank();
    }

    private TankShopController getTankControllerByTankView(TankShopView tankView)
    {
        // Find returns null when no controller's view has the same tank id.
        return tankControllers.Find(obj => { return obj.findByView(tankView); });
    }

    private void onCurrentObjChange(TankShopView tankView)
    {
        // Remembers the selected view and points the current-tank panel at its controller.
        this.tankShopView = tankView;
        currentTankShopView.SetCurrentObj(this.getTankControllerByTankView(tankView));
    }

    private void addTankObj(List<TankModel> models)
    {
        for (int i = 0; i < models.Count; i++)
        {
            addTankObj(models[i]);
        }
    }
    private void addTankObj(TankModel model)
    {
        GameObject tankShopObj = spawnObj();
        TankShopView tankShopView = tankShopObj.GetComponent<TankShopView>();
        TankShopController tankShopController = new TankShopController(model, tankShopView, Singleton<PelraNex.Shop.ShopSystem>.instance);
        tankShopObjs.Add(tankShopView);
        tankControllers.Add(tankShopController);
    }

    private GameObject spawnObj()
    {
        GameObject tankShopObj = Instantiate(tankShopPrefab);
        // SetParent keeps the world transform by default, so scale and rotation are reset to
        // identity below.
        tankShopObj.transform.SetParent(parent.transform);

        tankShopObj.GetComponent<RectTransform>().localScale = Vector3.one;
        float width = tankShopObj.GetComponent<RectTransform>().sizeDelta.x;
        // tankShopObjs does not yet include this object, so its count is the new item's index:
        // with width 300 and spacing 65, the third tank (index 2) lands at x = 365 * 2 = 730.
        Vector2 position = new Vector2((width + this.spacing) * this.tankShopObjs.Count, 0);
        tankShopObj.GetComponent<RectTransform>().anchoredPosition = position;
        tankShopObj.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
        return tankShopObj;
    }
}

/*
 * Snap scroll for the tank shop views. On enable it jumps to the view whose tank id equals
 * GameData.currentTankId; on every change of current view it passes that view to the callback
 * given to Init, scales it by largeCurrentObj and resets every other view to scale one.
 */
using System;
using System.Collections.Generic;
using PelraNex.Utils;
using UnityEngine;
using UnityEngine.UI;

public class TankShopScroll : ScrollRectSnap<TankShopView>
{
    private Action<TankShopView> onCurrentObjChange;

    [SerializeField]
    private Text countUnlockedObj;

    [SerializeField]
    private float largeCurrentObj;


    public override void OnEnable()
    {


        base.OnEnable();
        // Find returns null when no view matches the current tank id, and that null is passed on
        // to GoToObject.
        TankShopView viewObj = getSnapObj.Find(obj =>
        {
            return obj.getModel.getTankId == GameData.currentTankId;
        });

        this.GoToObject(viewObj);

    }

    public void Init(Action<TankShopView> onCurrentObjChange)
    {
        this.onCurrentObjChange = onCurrentObjChange;
    }

    public override void Refresh(List<TankShopView> snapObjList)
    {
        base.Refresh(snapObjList);
    }

    protected override void onObjChange(TankShopView currentObj)
    {
        // The callback is called without a null check, so Init must run before the first change is
        // reported.
        this.onCurrentObjChange.Invoke(currentObj);
        for (int i = 0; i < snapObj.Count; i++)
        {
            if (snapObj[i] == currentObj)
            {
                snapObj[i].GetComponent<RectTransform>().localScale = new Vector3(largeCurrentObj, largeCurrentObj, largeCurrentObj);
            }
            else
            {
                snapObj[i].GetComponent<RectTransform>().localScale = Vector3.one;
            }

        }

    }
}

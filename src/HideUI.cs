/*
 * Hides a view by deactivating its GameObject or, when built with the other constructor, by
 * running a callback instead; HideView skips whichever one is unset.
 */
using UnityEngine;
using DG.Tweening;
using PelraNex.Utils;
using System;

public class HideUI : IHideView
{
    GameObject UIObj;
    Action callback;

    public HideUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public HideUI(Action callback)
    {
        this.callback = callback;
    }

    public void HideView()
    {
        if (UIObj != null)
        {
            UIObj.SetActive(false);
        }

        if (callback != null)
        {
            callback.Invoke();
        }
    }
}

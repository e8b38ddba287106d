/*
 * Shows a view by activating its GameObject at once and then calling onComplete straight away,
 * since there is no animation to wait for.
 */
using System;
using PelraNex.Utils;
using UnityEngine;

public class ShowUI : IShowView
{
    GameObject UIObj;
    public ShowUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public void ShowView(Action onComplete = null)
    {
        if (UIObj != null)
        {
            UIObj.SetActive(true);
        }

        if (onComplete != null)
        {
            onComplete.Invoke();
        }

    }
}

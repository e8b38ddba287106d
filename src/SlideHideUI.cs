/*
 * Slide animations for showing and hiding UI panels with DOTween: the Left pair moves the panel's
 * anchored position along x, the Up pair along y, each over delayTime seconds with an OutCirc
 * ease. Show variants activate the object, place it at an offset and tween it back to the origin
 * before calling onComplete; hide variants tween it further out and deactivate it only when that
 * tween ends.
 */
using System;
using DG.Tweening;
using PelraNex.Utils;
using UnityEngine;

public class LeftHideUI : IHideView
{
    GameObject UIObj;
    [SerializeField]
    private float delayTime = .5f;


    public LeftHideUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public void HideView()
    {
        // DOKill stops any tween still running on this RectTransform, so a show and a hide started
        // close together do not both drive anchoredPosition.
        UIObj.GetComponent<RectTransform>().DOKill();
        UIObj.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-1500, 0), delayTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {


            // Deactivation waits for the tween's end so the panel stays visible while it slides
            // out.
            UIObj.SetActive(false);
        });

    }
}

public class LeftShowUI : IShowView
{
    GameObject UIObj;
    [SerializeField]
    private float delayTime = .5f;

    public LeftShowUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public void ShowView(Action onComplete = null)
    {
        UIObj.SetActive(true);
        // The panel starts 1000 units to the left and slides to (0,0); LeftHideUI sends it
        // further, to -1500, so entry and exit distances differ.
        UIObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1000, 0);
        UIObj.GetComponent<RectTransform>().DOKill();
        UIObj.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), delayTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {
            if (onComplete != null)
            {
                onComplete.Invoke();
            }
        });
    }
}

public class UpHideUI : IHideView
{
    GameObject UIObj;
    [SerializeField]
    private float delayTime = .5f;

    public UpHideUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public void HideView()
    {
        // Without this guard, GetComponent on a missing object would throw before any tween
        // starts.
        if (UIObj == null)
        {
            return;
        }
        UIObj.GetComponent<RectTransform>().DOKill();
        UIObj.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 1500), delayTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {
            // Checked again because the object can be destroyed while the tween runs, and Unity's
            // equality then reports it as null.
            if (UIObj != null)
            {
                UIObj.SetActive(false);
            }
        });

    }
}
public class UpShowUI : IShowView
{
    GameObject UIObj;
    [SerializeField]
    private float delayTime = .5f;

    public UpShowUI(GameObject UIobj)
    {
        UIObj = UIobj;
    }

    public void ShowView(Action onComplete = null)
    {
        UIObj.SetActive(true);
        // Same scheme as LeftShowUI but on y: start 1000 units up, end at (0,0); UpHideUI exits to
        // y 1500.
        UIObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 1000);
        UIObj.GetComponent<RectTransform>().DOKill();

        UIObj.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), delayTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {
            if (onComplete != null)
            {
                onComplete.Invoke();
            }
        });
    }
}

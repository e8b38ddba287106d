/*
 * Shows the opening splash before the splash scene: the image fades in with a sound, holds, fades
 * out, and then the next scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class PreSplashManager : MonoBehaviour
{
    public Image SplashImage;
    public AudioSource PresplashAudio;

    void Awake ()
    {
        DOTween.Init(true,true,LogBehaviour.ErrorsOnly).SetCapacity(50,50);
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        
        SplashImage.color = new Color(1, 1, 1, 0);

        Application.targetFrameRate = 60;
    }

    void Start()
    {
        StartCoroutine(LoadNextScene());
    }

    System.Collections.IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(0.5f);
        PresplashAudio.Play();
        SplashImage.DOFade(1, 1);
        yield return new WaitForSeconds(1.5f);
        SplashImage.DOFade(0, 1);
        yield return new WaitForSeconds(1.5f);
        // Timeline: the fade-in runs from 0.5 s to 1.5 s, the fade-out from 2 s to 3 s, and the
        // scene loads at 3.5 s.
        SceneManager.LoadScene(SceneId.SplashScene.ToString());

    }
}

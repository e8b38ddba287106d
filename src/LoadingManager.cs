/*
 * Drives a loading bar from 0 to 100 percent. Callers register tasks with Add and report finished
 * ones with Pop, and StartLoading animates the bar. DoneLoading fills the bar, shows news after
 * one second and then runs the callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LoadingManager : MonoBehaviour
{
    [SerializeField]
    private Slider sliderProgress;

    [SerializeField]
    private Text textProgress;

    public int totalTask = 0;

    public int currentTask = 0;


    private float _currentProgress = 0;
    private float currentProgress
    {
        get
        {
            return _currentProgress;
        }
        set
        {
            _currentProgress = value;

            // Every change updates both the slider and the percent label.
            sliderProgress.value = value;

            textProgress.text = sliderProgress.value.ToString() + "%";
        }
    }

    void Start()
    {

        sliderProgress.maxValue = 100;
        sliderProgress.value = 0;
    }

    public void Add()
    {
        totalTask++;
    }

    public void Pop()
    {
        currentTask++;
    }

    public void StartLoading()
    {
        StartCoroutine(DoProgress());
    }

    public void DoneLoading(Action callback)
    {
        StartCoroutine(DoneProgress(callback));
    }

    IEnumerator DoProgress()
    {
        while (currentProgress < 50)
        {
            yield return null;
            currentProgress += 1;
        }

        float targetProgress = 50;
        // Each finished task is worth an equal share of the second half. With totalTask 5, 50 / 5
        // gives 10, so after 3 Pop calls the target is 80.
        float runningProgress = 50 / totalTask;

        while (currentProgress < 100)
        {
            targetProgress = 50 + (runningProgress * currentTask);

            yield return null;
            // The bar advances at most one percent per frame and waits once it catches up with the
            // finished tasks.
            if (currentProgress < targetProgress)
            {
                currentProgress += 1;
            }

        }
    }
    IEnumerator DoneProgress(Action callback)
    {
        while (currentProgress < 100)
        {
            yield return null;
            currentProgress++;
        }

        yield return new WaitForSeconds(1);

        FindObjectOfType<NewsManager>().ShowNews();


        callback();
    }
}

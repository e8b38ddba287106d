/*
 * Runs the boot sequence at Start by queuing four asynchronous steps on AsyncCallManager: TTCore
 * init, KS init, user id update and session id update. Each step is wrapped in a UniRx observable
 * that completes when its library callback fires. The LoadingManager counter is raised four times
 * up front and popped once per finished step. The session id step's completion marks init done,
 * instantiates the obj prefabs under this transform and, once loading finishes, moves to the game
 * scene.
 */
using CustomEventQueue;
using KadoSaku6.Api;
using Fentaza.Analytics;
using Fentaza.Core;
using PelraNex.Utils;
using PelraNex.RealTime;
using UniRx;
using UnityEngine;

public class TTPLoader : MonoBehaviour
{
    [SerializeField]
    GameObject[] obj;

    bool				isInitDone;
	LoadingManager loadingManager;

    void Start ()
    {
		// FindObjectOfType needs a LoadingManager already in the scene, and the four Add calls
		// must match the four Pop calls below.
		loadingManager = FindObjectOfType<LoadingManager>();  
		loadingManager.Add();
		loadingManager.Add();
		loadingManager.Add();
		loadingManager.Add();

		Singleton<AsyncCallManager>.instance.QueueAsync(InitTT, null, obj =>
		{
			loadingManager.Pop();			
		}, 10);

		Singleton<AsyncCallManager>.instance.QueueAsync(InitKadosaku, null, obj =>
		{						
			Singleton<AnalyticManager>.instance.OnInitKadosakuCompleted();					
			loadingManager.Pop();			
		}, 10);		

		Singleton<AsyncCallManager>.instance.QueueAsync(UpdateKadosakuUserId, null, obj =>
		{					
			loadingManager.Pop();			
		}, 10);

		Singleton<AsyncCallManager>.instance.QueueAsync(UpdateKadosakuUserSessionId, null, obj =>
		{					
			loadingManager.Pop();
			// Completion is tied to this step's callback alone, not to a count of finished steps.
			onQueueComplete();
		}, 10);
		
		loadingManager.StartLoading();
	}

	void onQueueComplete()
	{								
		isInitDone = true;
        spawnObj();
        
        loadingManager.DoneLoading(() =>
        {       
            TransitionManager.instance.SceneTransition(SceneId.GameScene);                 
        });
	}

    /// <summary>
    /// Each factory returns Disposable.Empty, so disposing a subscription does not cancel the
    /// underlying library call.
    /// </summary>
    public static IObservable<UniRx.Unit> InitTT(EventParam e)
    {
        return Observable.Create<UniRx.Unit>(observer =>
        {
            TTCore.Init((arg1, arg2) =>
            {
                observer.OnNext(UniRx.Unit.Default);
                observer.OnCompleted();
            });
        
            return UniRx.Disposable.Empty;
        });
    }

    public static IObservable<UniRx.Unit> InitKadosaku(EventParam e)
    {
        return Observable.Create<UniRx.Unit>(observer =>
        {
            KS.Init();
            KS.InitCompleteCallback += obj =>
            {
                observer.OnNext(UniRx.Unit.Default);
                observer.OnCompleted();
            };
            return UniRx.Disposable.Empty;
        });
    }

    public static IObservable<UniRx.Unit> CacheKadosakuReward(EventParam e)
    {
        return Observable.Create<UniRx.Unit>(observer =>
        {
            KS.Reward.CacheReward(result =>
            {
                observer.OnNext(UniRx.Unit.Default);
                observer.OnCompleted();
            });
            return UniRx.Disposable.Empty;
        });
    }

    /// <summary>
    /// The id from GetAmazonCognitoId goes to KS.User.UpdateUserId before completion is signalled,
    /// so a subscriber sees the step as done only after the update call.
    /// </summary>
    public static IObservable<UniRx.Unit> UpdateKadosakuUserId(EventParam e)
    {
        return Observable.Create<UniRx.Unit>(observer =>
        {
            TTAnalytics.DataExtension.GetAmazonCognitoId(cognitoId =>
            {
                KS.User.UpdateUserId(cognitoId);
                observer.OnNext(UniRx.Unit.Default);
                observer.OnCompleted();
            });
            return UniRx.Disposable.Empty;
        });
    }

    public static IObservable<UniRx.Unit> UpdateKadosakuUserSessionId(EventParam e)
    {
        return Observable.Create<UniRx.Unit>(observer =>
        {
            TTAnalytics.DataExtension.GetAmazonSessionId(sessionId =>
            {
                KS.User.UpdateUserSessionId(sessionId);
                observer.OnNext(UniRx.Unit.Default);
                observer.OnCompleted();
            });
            return UniRx.Disposable.Empty;
        });
    }

    private void spawnObj()
    {
        // Each prefab in obj becomes a child of this loader, in array order.
        for(int i = 0; i < obj.Length; i++)
        {
            GameObject go = Instantiate(obj[i]);
            go.transform.SetParent(transform);
        }
    }
}

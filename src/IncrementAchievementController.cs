/*
 * Owns the achievement models and their UI rows. Start loads the models from the
 * Data/IncrementAchievementData resource and has the generator build a row per model. It also
 * hands the models to an IncrementAchievementListener that turns gameplay events into progress.
 * Rows are redrawn on refresh events, when a round ends, and when the game scene loads.
 * refreshAchievementNotif answers whether anything is waiting to be claimed.
 */
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Utils;

public class IncrementAchievementController : MonoBehaviour
{
    [SerializeField]
    private LoadDB<IncrementAchievementModel> incrementAchievementDB;
    [SerializeField]
    private IncrementAchievementGenerator incrementAchievementGenerator;
    public List<IncrementAchievementObj> getIncrementAchievementObj
    {
        get { return incrementAchievementObj; }
    }


    [SerializeField]
    private List<IncrementAchievementModel> incrementAchievementModel;
    [SerializeField]
    private List<IncrementAchievementObj> incrementAchievementObj;
    [SerializeField]
    private IncrementAchievementListener incrementAchievementListener;

    #region OnEnable OnDisabel
    void OnEnable()
    {
        DummyEvent.Achievement.onRefreshAchievement += onRefreshAchievement;
        GameplayEventsManager.OnGameStateChangeEvent += onGameStateChange;
    }

    void OnDisable()
    {
        DummyEvent.Achievement.onRefreshAchievement -= onRefreshAchievement;
        GameplayEventsManager.OnGameStateChangeEvent -= onGameStateChange;
    }
    #endregion

    /// <summary>
    /// Rows skip redrawing during Play, so the End state is where progress from the round reaches
    /// them.
    /// </summary>
    private void onGameStateChange (GameplayState state)
    {
         if (state == GameplayState.End)
        {
            refreshAchievementObj();
        }
    }

    void onRefreshAchievement ()
    {
        refreshAchievementObj();
    }

    void OnLevelWasLoaded(int sceneId)
    {
        if (sceneId == (int)SceneId.GameScene)
        {
            refreshAchievementObj();
        }
    }

    #region INIT
    /// <summary>
    /// The models must load before the generator and the listener receive them. Both row and model
    /// fields are set before refreshAchievementObj reads them.
    /// </summary>
    void Start ()
    {
        incrementAchievementDB = new LoadDB<IncrementAchievementModel>("Data/IncrementAchievementData");
        incrementAchievementGenerator.Init(incrementAchievementDB.getDBList);

        incrementAchievementModel = incrementAchievementDB.getDBList;
        incrementAchievementObj = incrementAchievementGenerator.getObjList;

        // The listener is a plain class subscribed to static events, so it is unsubscribed in
        // OnDestroy.
        incrementAchievementListener = new IncrementAchievementListener(incrementAchievementDB.getDBList);
        incrementAchievementListener.AddListener();

        refreshAchievementObj();
    }
    #endregion

    public void refreshAchievementObj () {
        for (var i = 0; i < incrementAchievementObj.Count; i++)
        {
            incrementAchievementObj[i].RefreshObj();
        }

    }

	/// <summary>
	/// True if any model has a condition that is cleared and unclaimed. An empty model list gives
	/// false.
	/// </summary>
	public bool refreshAchievementNotif () {
        return incrementAchievementModel.Exists(achieve => achieve.getAchievementCondition.Exists(condition => condition.getIsCleared == true && condition.getIsClaim == false));
	}


    /// <summary>
    /// The listener is null if the object is destroyed before Start ran.
    /// </summary>
    void OnDestroy() {
        if (incrementAchievementListener != null) incrementAchievementListener.RemoveListener();
    }
}

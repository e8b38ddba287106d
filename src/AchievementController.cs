/*
 * Loads achievement records from "Data/AchievementData" on Start and gives the loaded list to both
 * a listener and the generator that builds the achievement rows. The listener is attached before
 * the generator is initialised and detached right after; OnDestroy detaches it again.
 */
using PelraNex.Utils;
using UnityEngine;

public class AchievementController : MonoBehaviour
{
    [SerializeField]
    private LoadDB<AchievementModel> achivementDB;
    
    [SerializeField]
    private AchievementGenerator achievementGenerator;
    
    [SerializeField] private AchievementListener achivementListener;

    private void Start()
    {
        Register();
    }

    public void Register()
    {
        achivementDB = new LoadDB<AchievementModel>("Data/AchievementData");

        achivementListener = new AchievementListener(achivementDB.getDBList);
        
        achivementListener.AddListener();
        
        achievementGenerator.Init(achivementDB.getDBList);
        
        achivementListener.RemoveListener();
    }

    private void OnDestroy()
    {
        achivementListener.RemoveListener();
    }
}

/*
 * Replaces the player tank when a tank-change event arrives. It destroys the current player object
 * and spawns the prefab for the requested id at the spawn point, falling back to the default tank
 * prefab when none is found. It then updates the current and last tank ids and points the follow
 * camera at the new tank.
 */
using UnityEngine;
using SmoothCameraShaking;
using DarkTonic.CoreGameKit;

public class PlayerChangeManager : MonoBehaviour {
    public Transform playerSpawnPosition;

    GameObject currentTank;
    
    void OnEnable()
    {
        GameplayEventsManager.OnTankChangeEvent += GameplayEventsManager_OnTankChangeEvent;
    }

    void OnDisable()
    {
        GameplayEventsManager.OnTankChangeEvent -= GameplayEventsManager_OnTankChangeEvent;
    }

    void GameplayEventsManager_OnTankChangeEvent(string tankId)
    {
        SpawnNewTank(tankId);
    }

    void SpawnNewTank(string tankIdToSpawn)
    {
        GameObject.Destroy(GameController.player.gameObject);

        GameObject tank = Resources.Load<GameObject>(GamePath.PlayerTankPath+tankIdToSpawn);

        // Resources.Load returns null for a missing prefab, so the default tank is used.
        // currentTankId is still set to the requested id below.
        if (!tank)
            tank = Resources.Load<GameObject>(GamePath.PlayerTankPath + GameData.defaultTankId);

        currentTank = Instantiate(tank, playerSpawnPosition.position , Quaternion.identity);

        // lastTankId only changes when the id differs, so spawning the same tank again keeps the
        // earlier last id.
        if (GameData.currentTankId!=tankIdToSpawn){
            GameData.lastTankId = GameData.currentTankId;
        }
        GameData.currentTankId = tankIdToSpawn;

        SetCameraTarget();       
    }

    void SetCameraTarget()
    {
        FollowCamera.SetTarget(currentTank);
    }
}

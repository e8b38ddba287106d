/*
 * Holds a stage's sprites, which EnvironmentChangeManager reads by fixed index.
 */
using UnityEngine;

public class StageAssetsManager : MonoBehaviour {

    public Sprite[] StageSpriteCollection;
	
}

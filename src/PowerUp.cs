/*
 * On touching the player, announces its power-up type and returns itself to the pool.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	public PowerUpType Type;
	
	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.CompareTag(GameplayTag.Player)) {
			GameplayEventsManager.PlayerGetPowerUp(Type);
			DarkTonic.CoreGameKit.PoolBoss.Despawn(this.transform);
		}
	}
}

/*
 * Extends Health for the player: it applies shield and health power-ups, turns collisions with
 * tagged enemies into damage amounts from GameData, drops the shield on any damage, and broadcasts
 * the resulting health after each change. On death it spawns the explosion from the pool and
 * reports the Dead player state without calling the base method.
 */
using UnityEngine;

public class Player_Health : Health {
	public GameObject ShieldObject;
	
	public void Start() { ShieldObject.SetActive(false); }
	
	public override void OnEnable() {
		base.OnEnable();
		GameplayEventsManager.OnPlayerGetPowerUpEvent += HandleOnPlayerGetPowerUpEvent;
	}
	
	private void OnDisable() {
		GameplayEventsManager.OnPlayerGetPowerUpEvent -= HandleOnPlayerGetPowerUpEvent;
	}
	
	private void HandleOnPlayerGetPowerUpEvent (PowerUpType type)
	{
		if(type == PowerUpType.Shield) {
			// A shield sets current health to 3 while setting max to 2, so a later Health power-up
			// restores only 2.
			maxHealth = 2f;
			characterHealth = 3f;
			ShieldObject.SetActive(true);
			GameplayEventsManager.PlayerChangeHealth(characterHealth);
		} else if(type == PowerUpType.Health) {
			characterHealth = maxHealth;
			GameplayEventsManager.PlayerChangeHealth(characterHealth);
		}
	}
	
	public override void AddDamage(float damage) {
		base.AddDamage(damage);
		if(ShieldObject.activeSelf) {
			ShieldObject.SetActive(false);
		}
		GameplayEventsManager.PlayerChangeHealth(characterHealth);
	}
	
	
	public void OnCollisionEnter2D(Collision2D col) {
		GameObject collisionObject = col.gameObject;
		
		// Tags are checked in order, and only the first match deals damage.
		if(collisionObject.CompareTag(GameplayTag.EnemyBullet)) {
			AddDamage(GameData.BasicBulletHitDamage);
			return;
		}
		
		if(collisionObject.CompareTag(GameplayTag.EnemyMine)) {
			AddDamage(GameData.EnemyMineHitDamage);
			return;
		}
		
		if(collisionObject.CompareTag(GameplayTag.EnemyWeak)) {
			AddDamage(GameData.EnemyHitDamage);
			return;
		}
		
		if(collisionObject.CompareTag(GameplayTag.EnemyStrong)) {
			AddDamage(GameData.EnemyStrongHitDamage);
			return;
		}
	}
	
	public override void DestroyThisObject(Transform objectTransform) {
		DarkTonic.CoreGameKit.PoolBoss.SpawnInPool(thisCharacterExplosion, objectTransform.position, objectTransform.rotation);
		GameplayEventsManager.ChangePlayerState(PlayerState.Dead);
	}
}

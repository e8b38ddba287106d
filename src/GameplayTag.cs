/*
 * String tags used to identify objects in collisions, as in GameCollisionManager's bullet handler.
 */
using UnityEngine;

public class GameplayTag
{
		/// <summary>
		/// Every tag is static, so no instance is needed to read one.
		/// </summary>
		public GameplayTag ()
		{

		}

		/// <summary>
		/// Compared with ==, so each value must match the object tag exactly, including case.
		/// </summary>
		public	static readonly string PlayerObject = "PlayerObject";
		public	static readonly string Player = "Player";
		public	static readonly string PlayerBullet = "PlayerBullet";
		public	static readonly string PlayerShotgunBullet = "PlayerShotgunBullet";
		public	static readonly string Terrain = "Terrain";
		public	static readonly string EnemyWeak = "EnemyWeak";
		public	static readonly string EnemyStrong = "EnemyStrong";
		public	static readonly string EnemyJet = "EnemyJet";
		public	static readonly string EnemyHeli = "EnemyHeli";
		public	static readonly string EnemyTurret = "EnemyTurret";
		public	static readonly string EnemyMine = "EnemyMine";
		public	static readonly string EnemyBullet = "EnemyBullet";
		public	static readonly string Nuclear = "Nuclear";
}

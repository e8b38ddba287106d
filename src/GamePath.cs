/*
 * Read-only path fragments for loading resources, joined by callers into full paths.
 */
using UnityEngine;

public static class GamePath
{
		public static readonly string PlayerTankPath = "Player/Tank";
		public static readonly string EnvironmentPath = "Stage/";
		public static readonly string TerrainPath = "Terrain/";
		public static readonly string EnemyPath = "Enemy/";
		public static readonly string CheckPoint = "CheckPoint/";
		/// <summary>
		/// These suffixes begin with a slash, so they attach after a name segment, unlike the
		/// prefixes above, which end with one.
		/// </summary>
		public static readonly string EnemyWeakPath = "/Weak";
		public static readonly string EnemyStrongPath = "/Strong";
		public static readonly string EnemyJetPath = "/Jet";
		public static readonly string EnemyHeliPath = "/Heli";
		public static readonly string EnemyTurretPath = "/Turret";
		public static readonly string EnemyMinePath = "/Mine";
		public static readonly string FxPath = "FX/";
		/// <summary>
		/// Ends with an underscore, so a name or id is appended directly.
		/// </summary>
		public static readonly string EnvironmentFxPath = "FX/Particle_";
		public static readonly string EnemyBulletPath = "Bullet/Enemy/Bullet_";
}

/*
 * Global game state kept in static fields shared by all classes: run and lifetime counters,
 * prices, mission tables, tank and environment choice, enemy scores, damage values and flags. Most
 * counters use the anti-cheat library's Obscured types, which are read and written like plain
 * ints, floats, bools and strings. GameController resets and advances the run counters, and
 * GameCollisionManager reads the coin bonuses.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public static class GameData
{
		//Score
		public static ObscuredInt Score = 0;
		public static ObscuredInt HighScore = 0;
		public static ObscuredFloat lastProgress = 0.00f;
		/// <summary>
		/// Distance is this run's whole distance, LastSessionDistance the highest this run, and
		/// TotalDistance the sum across runs, all written by GameController.
		/// </summary>
		public static ObscuredInt Distance = 0;
		public static ObscuredInt LastSavedDistance = 0;
		public static ObscuredInt LastSessionDistance = 0;
		public static ObscuredInt LongestDistance = 0;
		public static ObscuredInt TotalDistance;
		public static int PlayCount = 0;
		public static ObscuredInt PlayTime = 0;
		public static ObscuredInt TotalPlayTime;
		public static ObscuredInt Coin = 888888888;
		public static int bonusGachaCoin = 200;
		public static int bonusDroppedCoin = 10;
		public static int bonusDistanceCoin = 100;

		public static int RevivePrice = 20;
		public static int GachaPrice = 1000;
		public static int[] LoadoutPrice=new int[2]{200,300};
		/// <summary>
		/// scoreMission and prizeMission both hold seven entries and line up by index.
		/// </summary>
		public static int[] scoreMission = new int[] { 500, 2000, 3000, 5000, 10000, 20000, 30000 };
		public static int[] prizeMission = new int[] { 200, 200, 200, 200, 200, 200, 200 };
		public static ObscuredInt scoreIteration = 0;

		//Environment Around player
		public static EnvironmentName currentEnvironment = EnvironmentName.Scifi;

		//Tank
		public static string defaultTankId = "00";
		public static ObscuredString currentTankId = "00";
		public static ObscuredString lastTankId = "00";
		public static ObscuredBool isSpawnDestroyedTank = false;

		//Enemy Score
		public static int Enemy_Bullet_Score = 50;
		/// <summary>
		/// Read by GameController.GetEnemyScore; Enemy_Bullet_Score has no case there.
		/// </summary>
		public static int Enemy_Weak_Score = 50;
		public static int Enemy_Strong_Score = 100;
		public static int Enemy_Jet_Score = 100;
		public static int Enemy_Heli_Score = 100;
		public static int Enemy_Turret_Score = 100;
		public static int Enemy_Mine_Score = 100;

		//Damage
		public static int EnemyHitDamage = 1;
		public static int EnemyStrongHitDamage = 1;
		public static int EnemyMineHitDamage = 2;/*1(Cannon)+2(Mine) = 3*/
		public static int BasicBulletHitDamage = 1;
		public static int ShotgunBulletHitDamage = 99;/*Automatically Destroy*/
		public static int PlayerHitDamage = 2;

		//Gacha
		public static ObscuredString currentRentedTankModel = string.Empty;
		public static ObscuredInt currentRentedTankLives = -1;

		//Play
		public static ObscuredBool isFirstPlay = false;
		/// <summary>
		/// Both take the clock time at the point the static class is first initialised.
		/// </summary>
		public static System.DateTime FirstPlay = System.DateTime.Now;
		public static System.DateTime LastPlay = System.DateTime.Now;

		public static bool isPlayerRateUs = false;

		public static bool isNewsReady = false;

		//Tank Database
		public static string CurrentTankDatabase = string.Empty;
		public static string DefaultTankDatabase = "62_63_61_60_00_01_02_10_11_12_20_21_22_30_31_32_50_51_511_513_42_57_40_41_14_512_73_71_72";
	
		public static string[] stringAudioTypeFromEnum;
		/// <summary>
		/// Both lookup dictionaries start empty and must be filled before any lookup.
		/// </summary>
		public static Dictionary<AudioName,string> audioNameAsString = new Dictionary<AudioName, string>();

		//Environment
		public static Dictionary<EnvironmentName,string> envNameAsString = new Dictionary<EnvironmentName, string>();

		//Kado Saku
		public static bool isKadoSakuExclamationActive = true;

		//Language
		public static enumGameLanguage CurrentGameLanguage = enumGameLanguage.ENGLISH;

		//Tutorial
		public static bool isTutorialDone=false;
}

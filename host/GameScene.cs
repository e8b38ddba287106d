// The game scene (build index 3): the camera with the spawners, the ground, the player tank, the stage
// art, the HUD that GameUIManager reads, and the prefabs the game spawns or loads from Resources.
using System;
using BitStrap;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Thinksquirrel.CShake;
using TMPro;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Terrain layer index; every ground mask below is 1 &lt;&lt; 8 = 256, so the motor,
        /// GroundRaycast and the spawners' rays hit only objects on this layer.
        /// </summary>
        const int GroundLayer = 8;
        /// <summary>
        /// World y of the terrain origin; the player starts at GroundTop + 0.5 = -1.5, and the
        /// camera-relative spawner heights below are computed from it.
        /// </summary>
        const float GroundTop = -2f;
        // The steepest ground (degrees) that the ground spawners place an enemy on.
        const float SlopeLimit = 30f;

        // ---- small building helpers ----
        static SpriteRenderer Sprite(string name, Transform parent)
        {
            // Like Label, this makes a named child under parent through Make and returns the
            // component added to it.
            return Make(name, parent).AddComponent<SpriteRenderer>();
        }

        static UILabel Label(string name, Transform parent)
        {
            return Make(name, parent).AddComponent<UILabel>();
        }

        /// <summary>An NGUI tweener that waits to be played (the scene's tweens start idle).</summary>
        static T Tween<T>(string name, Transform parent, bool active = true) where T : UITweener
        {
            // The active flag goes to Make, so a tween can start on an inactive object, as the
            // pause and loadout panels do.
            return Tween<T>(Make(name, parent, active));
        }

        static T Tween<T>(GameObject go) where T : UITweener
        {
            T tween = go.AddComponent<T>();
            // Disabled right after it is added, so the tween stays idle until something enables or
            // plays it.
            tween.enabled = false;
            return tween;
        }

        static ParticleController Particles(GameObject go)
        {
            // The controller's root system is a new ParticleSystem added to go itself.
            return new ParticleController { rootParticleSystem = go.AddComponent<ParticleSystem>() };
        }

        static Rigidbody2D Body(GameObject go, bool dynamic)
        {
            Rigidbody2D body = go.AddComponent<Rigidbody2D>();
            // Non-dynamic bodies are kinematic with no gravity, so they do not fall; the player's
            // hull and every enemy use this.
            if (!dynamic) { body.isKinematic = true; body.gravityScale = 0f; }
            return body;
        }

        static BoxCollider2D Box(GameObject go, float width, float height)
        {
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            return box;
        }

        static void CullLeft(GameObject go, Camera camera)
        {
            CullByPosition cull = go.AddComponent<CullByPosition>();
            cull.currentCamera = camera;
            // Reuses a SpriteRenderer already on go and adds one only when there is none.
            cull.thisSpriteRenderer = go.GetComponent<SpriteRenderer>() ?? go.AddComponent<SpriteRenderer>();
            cull.SpritesTransform = go.transform;
            // Bound type right with OffsetX 2; every object given this is spawned at the view's
            // right edge: pick-ups, enemies, checkpoints and the wreck.
            cull.spriteBound = CullByPosition.BoundType.right;
            cull.OffsetX = 2f;
        }

        // ---- prefabs ----
        static Transform Effect(string name, float seconds)
        {
            // The builder passed to Runtime.Asset makes the effect object; the Transform is
            // returned because the fields that receive these prefabs are Transforms.
            return Runtime.Asset(() =>
            {
                GameObject fx = Make(name);
                fx.AddComponent<SpriteRenderer>();
                fx.AddComponent<FX_ParticleController>().thisParticleController = Particles(fx);
                fx.AddComponent<FX_ParticleColor>();
                // The effect's lifetime in seconds; every effect in this scene passes 1.
                fx.AddComponent<CullByTime>().MaxDuration = seconds;
                return fx;
            }).transform;
        }

        /// <summary>
        /// A behaviour builder replaces the plain Bullet; whatever it returns still gets
        /// ThisBulletType, so it must return a Bullet.
        /// </summary>
        static Transform Shell(string name, string tag, BulletType type, Func<GameObject, Bullet> behaviour = null)
        {
            return Runtime.Asset(() =>
            {
                GameObject shell = Make(name);
                shell.tag = tag;
                shell.AddComponent<SpriteRenderer>();
                Body(shell, true);
                shell.AddComponent<CircleCollider2D>().radius = 0.2f;
                Bullet bullet = behaviour != null ? behaviour(shell) : shell.AddComponent<Bullet>();
                bullet.ThisBulletType = type;
                // Only shells tagged as enemy bullets get the sprite changer; player shells keep
                // their own sprite.
                if (tag == GameplayTag.EnemyBullet) shell.AddComponent<BulletSpriteChanger>();
                // Every shell built here gets a 10-second lifetime.
                shell.AddComponent<CullByTime>().MaxDuration = 10f;
                return shell;
            }).transform;
        }

        /// <summary>The player's tank, as the prefabs "Player/Tank"+id hold it.</summary>
        static GameObject Tank(string id, Transform normalShell, Transform spreadShell, Transform shotgunShell, Transform explosion)
        {
            // The root carries motion and input, a Hull child carries the collider and health, and
            // a Barrel child carries the weapon.
            GameObject tank = Make("Tank" + id);
            tank.tag = GameplayTag.PlayerObject;
            PlatformerMotor2D motor = tank.AddComponent<PlatformerMotor2D>();
            motor.groundSpeed = 1f;
            // The motor counts only the terrain layer (mask 256) as ground.
            motor.groundLayerMask = 1 << GroundLayer;
            CharMovement movement = tank.AddComponent<CharMovement>();
            movement.MaxMoveSpeed = 5f;
            movement.StopSpeed = 5f;
            movement.RotateSpeed = 5f;
            Set(movement, "visualTransform", Sprite("Body", tank.transform).transform);

            GameObject hull = Make("Hull", tank.transform);
            // The hull is tagged Player while the root is tagged PlayerObject, so hits land on the
            // hull's collider and health, not on the root.
            hull.tag = GameplayTag.Player;
            Body(hull, false);
            Box(hull, 2f, 1f);
            Player_Health health = hull.AddComponent<Player_Health>();
            health.maxHealth = 3f;
            health.thisCharacterExplosion = explosion;
            health.ShieldObject = Make("Shield", tank.transform);
            FX_Damaged damaged = Make("Fire", tank.transform).AddComponent<FX_Damaged>();
            damaged.charHealth = health;
            // The Fire child is tied to the hull's health through charHealth, with triggeredHealth
            // 1.
            damaged.triggeredHealth = 1;
            damaged.thisParticleController = Particles(damaged.gameObject);

            GameObject barrel = Make("Barrel", tank.transform);
            // The barrel sits at (0.3, 0.4) from the tank and the muzzle one unit along the
            // barrel's x, so shells leave from that point.
            barrel.transform.localPosition = new Vector3(0.3f, 0.4f, 0);
            Weapon weapon = barrel.AddComponent<Weapon>();
            weapon.muzzleTransform = Make("Muzzle", barrel.transform).transform;
            weapon.muzzleTransform.localPosition = new Vector3(1f, 0, 0);
            // The normal shell is the starting bullet; the spread and shotgun shells are held by
            // Weapon_ChangeBullet on the same barrel.
            weapon.bullet = normalShell;
            weapon.ForcePower = 20f;
            weapon.weaponParticle = weapon.muzzleTransform.gameObject.AddComponent<ParticleSystem>();
            // The muzzle particles follow the barrel's transform.
            weapon.muzzleTransform.gameObject.AddComponent<FX_ParticleRotation>().targetTransformToFollow = barrel.transform;
            Weapon_ChangeBullet change = barrel.AddComponent<Weapon_ChangeBullet>();
            change.SpreadBullet = spreadShell;
            change.ShotgunBullet = shotgunShell;

            PlayerInputController input = tank.AddComponent<PlayerInputController>();
            Set(input, "playerWeapon", weapon);
            // The input controller is given both the Weapon and the barrel transform it sits on.
            input.playerWeaponTransform = barrel.transform;

            TrajectoryEffect trajectory = Make("Trajectory", barrel.transform).AddComponent<TrajectoryEffect>();
            // The three trajectory dots are sprites under the Trajectory child of the barrel.
            trajectory.trajectorySprite = new[] { Sprite("Dot1", trajectory.transform), Sprite("Dot2", trajectory.transform), Sprite("Dot3", trajectory.transform) };
            return tank;
        }

        static GameObject Enemy(string name, string tag, EnemyType type, float health, Transform explosion)
        {
            GameObject enemy = Make(name);
            enemy.tag = tag;
            // Layer 9 is not the terrain layer, so the ground rays masked to 256 pass through
            // enemies.
            enemy.layer = 9;
            // Kinematic: enemies do not fall under gravity.
            Body(enemy, false);
            Box(enemy, 1.6f, 1f);
            Enemy_Health life = enemy.AddComponent<Enemy_Health>();
            life.enemyType = type;
            life.maxHealth = health;
            life.thisCharacterExplosion = explosion;
            EnemySpriteChanger look = Make("Body", enemy.transform).AddComponent<EnemySpriteChanger>();
            look.type = type;
            // The Body child's own SpriteRenderer is the only entry in BodySprite.
            look.BodySprite = new[] { look.gameObject.AddComponent<SpriteRenderer>() };
            return enemy;
        }

        static void OnGround(GameObject go, float height)
        {
            // Each enemy given this gets a 30-unit ray against the terrain layer only, with a
            // vertical offset of height; every caller here passes 0.5.
            GroundRaycast ground = go.AddComponent<GroundRaycast>();
            ground.raycastDistance = 30f;
            ground.LayerToHit = 1 << GroundLayer;
            ground.positionOffset = new Vector2(0, height);
        }

        static void Gun(GameObject enemy, Transform shell, float delay, float minAngle, float maxAngle)
        {
            GameObject gun = Make("Gun", enemy.transform);
            // The gun sits 0.6 above the enemy, with the muzzle 1.2 along the gun's x.
            gun.transform.localPosition = new Vector3(0, 0.6f, 0);
            Weapon weapon = gun.AddComponent<Weapon>();
            weapon.muzzleTransform = Make("Muzzle", gun.transform).transform;
            weapon.muzzleTransform.localPosition = new Vector3(1.2f, 0, 0);
            weapon.bullet = shell;
            weapon.ForcePower = 9f;
            weapon.weaponParticle = gun.AddComponent<ParticleSystem>();
            // Shots begin after 0.5 and then repeat every delay, between the two angles: the weak
            // enemy fires every 1 between 120 and 150.
            Weapon_AutoShoot shoot = gun.AddComponent<Weapon_AutoShoot>();
            shoot.shootDelay = delay;
            shoot.startDelay = 0.5f;
            shoot.MinAngle = minAngle;
            shoot.MaxAngle = maxAngle;
        }

        static Transform Flyer(string name, string tag, EnemyType type, bool looping, Transform missile, Transform explosion)
        {
            return Runtime.Asset(() =>
            {
                // Flyers always have health 1; looping is false for the heli and true for the jet.
                GameObject enemy = Enemy(name, tag, type, 1f, explosion);
                FlyingMovement flying = enemy.AddComponent<FlyingMovement>();
                flying.MaxMoveSpeed = 0.2f;
                flying.offsetX = 0.15f;
                flying.TargetX = 0.75f;
                flying.isLooping = looping;
                Weapon_Missile weapon = Make("Launcher", enemy.transform).AddComponent<Weapon_Missile>();
                weapon.muzzleTransform = Make("Muzzle", weapon.transform).transform;
                // The launcher's muzzle is one unit below it, firing the missile shell with force
                // 300 and deviation 5.
                weapon.muzzleTransform.localPosition = new Vector3(0, -1f, 0);
                weapon.bullet = missile;
                weapon.ForcePower = 300f;
                weapon.Deviation = 5f;
                // The movement component holds the launcher.
                flying.FlyingWeapon = weapon;
                return enemy;
            }).transform;
        }

        static Transform PickUp(string name, PowerUpType type, Camera camera)
        {
            return Runtime.Asset(() =>
            {
                GameObject pickUp = Make(name);
                pickUp.AddComponent<SpriteRenderer>();
                // A tall 1 × 3 box around the pick-up.
                Box(pickUp, 1f, 3f);
                pickUp.AddComponent<PowerUp>().Type = type;
                CullLeft(pickUp, camera);
                return pickUp;
            }).transform;
        }

        static void Spawner(Transform parent, string name, Vector3 at, Transform enemy, float first, float min, float max, float angleLimit = 0f)
        {
            // A child of parent at local position at; the camera is the parent for every spawner
            // here, so spawners move with the view.
            EnemySpawner spawner = Make(name, parent).AddComponent<EnemySpawner>();
            spawner.transform.localPosition = at;
            spawner.enemyToSpawn = enemy;
            spawner.FirstDelay = first;
            spawner.MinRandomDelay = min;
            // A first delay, then random waits between min and max: SpawnWeak first after 2, then
            // every 3 to 6.
            spawner.MaxRandomDelay = max;
            spawner.raycastDistance = 30f;
            spawner.LayerToHit = 1 << GroundLayer;
            // The angle limit is switched on only when positive; flyer spawners leave it at 0, so
            // slope is not checked for them.
            spawner.IsLimitAngle = angleLimit > 0f;
            spawner.AngleLimit = angleLimit;
        }

        // ---- the scene ----
        static void GameScene()
        {
            Camera camera = Camera();
            // The camera starts at y 2; the spawners' local heights below are set against that
            // start.
            camera.transform.position = new Vector3(5f, 2f, -10f);
            camera.gameObject.AddComponent<CameraShake>();
            camera.gameObject.AddComponent<ShakeManager>();
            FollowCamera follow = camera.gameObject.AddComponent<FollowCamera>();
            // The follow target is set to the player once the tank is built.
            follow.offsetX = 0.5f;

            Essentials();
            Make("UpdateManager").AddComponent<UpdateManager>();
            Make("StateManager").AddComponent<StateManager>();
            Make("EasyTouch").AddComponent<EasyTouch>();
            Make("AdsManager").AddComponent<AdsManager>();
            Make("MasterAudio").AddComponent<DarkTonic.MasterAudio.MasterAudio>();
            AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
            // Four indicator objects under AudioManager, each built with the active flag false.
            audio.SFXDisabledObj = Make("SFXDisabled", audio.transform, false);
            audio.BGMDisabledObj = Make("BGMDisabled", audio.transform, false);
            audio.SFXDisabledUnityUI = Make("SFXDisabledUI", audio.transform, false);
            audio.BGMDisabledUnityUI = Make("BGMDisabledUI", audio.transform, false);

            // Stage art first: these managers must hear the environment before the sprites that copy them.
            GameObject stage = Make("Stage");
            EnvironmentChangeManager environment = stage.AddComponent<EnvironmentChangeManager>();
            // Each environment layer gets an array of one sprite.
            environment.BackgroundSpriteLayer0 = new[] { Sprite("Back0", stage.transform) };
            environment.BackgroundSpriteLayer1 = new[] { Sprite("Back1", stage.transform) };
            environment.ForegroundSpriteLayer0 = new[] { Sprite("Front0", stage.transform) };
            environment.Random0 = Sprite("Random0", stage.transform);
            // Random1's sprite sits under a Particles child, because ParticleRandomSpawning is
            // added to that parent and drives it.
            environment.Random1 = Sprite("Random1", Make("Particles", stage.transform).transform);
            environment.Random2 = Sprite("Random2", stage.transform);
            stage.AddComponent<EnemySpriteChangeManager>();
            Make("Weather", camera.transform).AddComponent<WeatherEffect>();
            ParallaxSpawning parallax = stage.AddComponent<ParallaxSpawning>();
            parallax.currentCamera = camera;
            // Parallax moves the Back1 sprite at speed 0.5 with offset 20; the Random0 sprite
            // moves at 0.3.
            parallax.parallaxSprites = new[] { environment.BackgroundSpriteLayer1[0] };
            parallax.OffsetX = 20f;
            parallax.Speed = 0.5f;
            // ParallaxRandomSpawning sits on the Random0 sprite's own object.
            ParallaxRandomSpawning randomParallax = environment.Random0.gameObject.AddComponent<ParallaxRandomSpawning>();
            randomParallax.currentCamera = camera;
            randomParallax.parallaxSprites = environment.Random0;
            randomParallax.Speed = 0.3f;
            ParticleRandomSpawning particles = environment.Random1.transform.parent.gameObject.AddComponent<ParticleRandomSpawning>();
            particles.currentCamera = camera;
            particles.parallaxSprites = environment.Random1;

            GameObject ground = Make("Terrain");
            ground.tag = GameplayTag.Terrain;
            // Terrain layer 8, which every ground mask in this scene targets.
            ground.layer = GroundLayer;
            ground.transform.position = new Vector3(0, GroundTop, 0);
            ground.AddComponent<EdgeCollider2D>();
            ground.AddComponent<InfiniteTerrainSystem>();
            // The terrain's world variable: level at first, each ended wave adds 1 to the hills' height.
            DarkTonic.CoreGameKit.LevelSettings.AddWorldVariable("TerrainHeight", 0f, 1f, ground.AddComponent<TerrainLevelManager>());
            // The path terrain is added and handed to the change manager in one expression, so
            // both sit on the Terrain object.
            ground.AddComponent<TerrainChangeManager>().Terrain = ground.AddComponent<Ferr2DT_PathTerrain>();

            // Prefabs.
            Transform explosion = Effect("FX_Explosion", 1f);
            // Each path is paired with a builder that makes its effect, all with a 1-second
            // lifetime.
            Runtime.RegisterPrefab("FX/FX_GroundExplosion", () => Effect("FX_GroundExplosion", 1f).gameObject);
            Runtime.RegisterPrefab("FX/FX_BulletExplosion", () => Effect("FX_BulletExplosion", 1f).gameObject);
            Runtime.RegisterPrefab("FX/FX_ShotgunExplosion", () =>
            {
                GameObject blast = Effect("FX_ShotgunExplosion", 1f).gameObject;
                Explosion power = blast.AddComponent<Explosion>();
                // Shotgun blast: power 99 within radius 3.
                power.ExplosionPower = 99;
                power.Radius = 3f;
                power.targetLayer = -1;
                return blast;
            });
            // Every environment gets a stage prefab, a particle prefab and an enemy sheet, each
            // named with the environment.
            foreach (EnvironmentName name in Enum.GetValues(typeof(EnvironmentName)))
            {
                string env = name.ToString();
                Runtime.RegisterPrefab("Stage/" + env, () =>
                {
                    StageAssetsManager assets = Make("Stage_" + env).AddComponent<StageAssetsManager>();
                    assets.StageSpriteCollection = new Sprite[7];
                    // Seven sprites loaded from "Stage/<env>_0" through "Stage/<env>_6".
                    for (int i = 0; i < 7; i++) assets.StageSpriteCollection[i] = Resources.Load<Sprite>("Stage/" + env + "_" + i);
                    return assets.gameObject;
                });
                Runtime.RegisterPrefab("FX/Particle_" + env, () => { GameObject fx = Make("Particle_" + env); fx.AddComponent<ParticleSystem>(); return fx; });
                Resources.RegisterSheet("Enemy/Enemy_" + env, 13);
            }

            Transform playerShell = Shell("Bullet_Player", GameplayTag.PlayerBullet, BulletType.Normal);
            Transform spreadChild = Shell("Bullet_SpreadChild", GameplayTag.PlayerBullet, BulletType.Normal);
            // The spread shell swaps the plain Bullet for Bullet_Spread, which fires spreadChild
            // from three child points.
            Transform spreadShell = Shell("Bullet_Spread", GameplayTag.PlayerBullet, BulletType.Normal, shell =>
            {
                Bullet_Spread spread = shell.AddComponent<Bullet_Spread>();
                spread.spreadAmount = 3;
                spread.spreadBullet = spreadChild;
                spread.childTransform = new Transform[3];
                for (int i = 0; i < 3; i++)
                {
                    spread.childTransform[i] = Make("Split" + i, shell.transform).transform;
                    // Angles -20, 0, 20 and heights -0.6, 0, 0.6: i = 0 gives (-20, -0.6) and i =
                    // 2 gives (20, 0.6).
                    spread.childTransform[i].localEulerAngles = new Vector3(-20f + 20f * i, 0, 0);
                    spread.childTransform[i].localPosition = new Vector3(0, -0.6f + 0.6f * i, 0);
                }
                return spread;
            });
            // Built directly instead of through Shell: radius 0.3, Bullet_Shotgun in place of
            // Bullet, and no bullet type is set.
            Transform shotgunShell = Runtime.Asset(() =>
            {
                GameObject shell = Make("Bullet_Shotgun");
                shell.tag = GameplayTag.PlayerBullet;
                shell.AddComponent<SpriteRenderer>();
                Body(shell, true);
                shell.AddComponent<CircleCollider2D>().radius = 0.3f;
                shell.AddComponent<Bullet_Shotgun>();
                shell.AddComponent<CullByTime>().MaxDuration = 10f;
                return shell;
            }).transform;
            Transform enemyShell = Shell("Bullet_Enemy", GameplayTag.EnemyBullet, BulletType.Normal);
            Transform missile = Shell("Bullet_Missile", GameplayTag.EnemyBullet, BulletType.Missile);

            // The default tank database is a '_'-separated list of ids; each id is registered as
            // "Player/Tank" + id.
            foreach (string id in GameData.DefaultTankDatabase.Split('_'))
            {
                // Each builder keeps its own id through this local.
                string tankId = id;
                Runtime.RegisterPrefab("Player/Tank" + tankId, () => Tank(tankId, playerShell, spreadShell, shotgunShell, explosion));
            }

            // The player tank placed in the scene; GameController.Start swaps in the chosen one.
            GameObject player = Tank(GameData.defaultTankId, playerShell, spreadShell, shotgunShell, explosion);
            player.name = "Player";
            // Half a unit above the terrain origin: y = -1.5.
            player.transform.position = new Vector3(0, GroundTop + 0.5f, 0);
            follow.target = player;
            PlayerChangeManager change = Make("PlayerChangeManager").AddComponent<PlayerChangeManager>();
            change.playerSpawnPosition = Make("PlayerSpawn").transform;
            // The respawn point starts where the placed tank starts.
            change.playerSpawnPosition.position = player.transform.position;
            Make("GameController").AddComponent<GameController>();

            // Enemies, pick-ups, checkpoints and the last run's wreck, spawned at the right edge of the view.
            Transform weak = Runtime.Asset(() =>
            {
                GameObject enemy = Enemy("Enemy_Weak", GameplayTag.EnemyWeak, EnemyType.Weak, 1f, explosion);
                // Weak moves with speed -2, strong with -1; turrets and mines have no
                // HorizontalMovement.
                enemy.AddComponent<HorizontalMovement>().MaxMoveSpeed = -2f;
                OnGround(enemy, 0.5f);
                Gun(enemy, enemyShell, 1f, 120f, 150f);
                CullLeft(enemy, camera);
                return enemy;
            }).transform;
            Transform strong = Runtime.Asset(() =>
            {
                GameObject enemy = Enemy("Enemy_Strong", GameplayTag.EnemyStrong, EnemyType.Strong, 2f, explosion);
                enemy.AddComponent<HorizontalMovement>().MaxMoveSpeed = -1f;
                OnGround(enemy, 0.5f);
                Gun(enemy, enemyShell, 1.5f, 120f, 150f);
                CullLeft(enemy, camera);
                return enemy;
            }).transform;
            Transform turret = Runtime.Asset(() =>
            {
                GameObject enemy = Enemy("Enemy_Turret", GameplayTag.EnemyTurret, EnemyType.Turret, 1f, explosion);
                OnGround(enemy, 0.5f);
                // The turret fires every 2.5 over the wider 110 to 160 range; the mine has no gun.
                Gun(enemy, enemyShell, 2.5f, 110f, 160f);
                CullLeft(enemy, camera);
                return enemy;
            }).transform;
            Transform mine = Runtime.Asset(() =>
            {
                GameObject enemy = Enemy("Enemy_Mine", GameplayTag.EnemyMine, EnemyType.Mine, 1f, explosion);
                OnGround(enemy, 0.5f);
                CullLeft(enemy, camera);
                return enemy;
            }).transform;
            Transform heli = Flyer("Enemy_Heli", GameplayTag.EnemyHeli, EnemyType.Heli, false, missile, explosion);
            Transform jet = Flyer("Enemy_Jet", GameplayTag.EnemyJet, EnemyType.Jet, true, missile, explosion);
            // Ground spawners sit at local x 10 to 13 with slopes limited to SlopeLimit, and their
            // first spawns come at 2, 12, 18 and 24.
            Spawner(camera.transform, "SpawnWeak", new Vector3(10f, 0, 10f), weak, 2f, 3f, 6f, SlopeLimit);
            Spawner(camera.transform, "SpawnStrong", new Vector3(11f, 0, 10f), strong, 12f, 6f, 10f, SlopeLimit);
            Spawner(camera.transform, "SpawnTurret", new Vector3(12f, 0, 10f), turret, 18f, 8f, 14f, SlopeLimit);
            Spawner(camera.transform, "SpawnMine", new Vector3(13f, 0, 10f), mine, 24f, 8f, 14f, SlopeLimit);
            // Flyer spawners sit higher, at 3.5 and 4; the jet first appears at 30.
            Spawner(camera.transform, "SpawnHeli", new Vector3(10f, 3.5f, 10f), heli, 5f, 8f, 14f);
            Spawner(camera.transform, "SpawnJet", new Vector3(10f, 4f, 10f), jet, 30f, 10f, 16f);

            CheckPointSpawner checkpoints = Make("SpawnCheckpoint", camera.transform).AddComponent<CheckPointSpawner>();
            // Local y = -2 + 1.5 - 2 = -2.5; with the camera at its start height 2 this gives
            // world y -0.5, which is 1.5 above GroundTop.
            checkpoints.transform.localPosition = new Vector3(10f, GroundTop + 1.5f - 2f, 10f);
            checkpoints.objectToSpawn = Runtime.Asset(() =>
            {
                GameObject point = Make("CheckPoint");
                point.AddComponent<SpriteRenderer>();
                Box(point, 1f, 3f);
                Checkpoint checkpoint = point.AddComponent<Checkpoint>();
                // Checkpoints are distance markers with a TextMeshPro Distance child.
                checkpoint.Type = PowerUpType.Distance;
                checkpoint.DistanceText = Make("Distance", point.transform).AddComponent<TextMeshPro>();
                point.AddComponent<SpriteChanger>().thisSpriteRenderer = point.GetComponent<SpriteRenderer>();
                CullLeft(point, camera);
                return point;
            }).transform;
            // The pool items whose look follows the stage, with their preload counts.
            DarkTonic.CoreGameKit.PoolBoss pools = Make("PoolBoss").AddComponent<DarkTonic.CoreGameKit.PoolBoss>();
            // Every enemy and the checkpoint preload 1, enemy shells 5 and missiles 2; no player
            // shell is listed.
            foreach (var (prefab, count) in new[] { (weak, 1), (strong, 1), (turret, 1), (mine, 1), (heli, 1), (jet, 1), (checkpoints.objectToSpawn, 1), (enemyShell, 5), (missile, 2) })
                pools.items.Add(new DarkTonic.CoreGameKit.PoolBoss.Item { prefab = prefab, preload = count });
            LastTankSpawner wreck = Make("SpawnLastTank", camera.transform).AddComponent<LastTankSpawner>();
            // Local y -3.5, which with the camera at its start height is world y -1.5, the
            // player's start height.
            wreck.transform.localPosition = new Vector3(10f, GroundTop + 0.5f - 2f, 10f);
            wreck.objectToSpawn = Runtime.Asset(() =>
            {
                GameObject last = Make("LastTank");
                last.AddComponent<SpriteRenderer>();
                LastPosition position = last.AddComponent<LastPosition>();
                // The wreck's dialog holds its own distance text.
                position.Dialog = Make("Dialog", last.transform).transform;
                position.DistanceText = Make("Distance", position.Dialog).AddComponent<TextMeshPro>();
                CullLeft(last, camera);
                return last;
            }).transform;

            // Hits, kills, drops and floating score texts.
            GameObject ui = Make("UI Root");
            GameCollisionManager collisions = Make("GameCollisionManager").AddComponent<GameCollisionManager>();
            // The collision manager is not under UI Root; it reaches the UI through UIRoot and
            // puts its multiplier label there, with a scale tween that starts idle.
            collisions.UIRoot = ui.transform;
            collisions.MultiplierLabel = Label("Multiplier", ui.transform);
            Tween<TweenScale>(collisions.MultiplierLabel.gameObject);
            collisions.HUDTextPrefab = Runtime.Asset(() =>
            {
                GameObject text = Make("HUDText");
                text.AddComponent<TextMeshPro>();
                text.AddComponent<FX_DamageHUDAnimation>();
                return text;
            }).transform;
            // Four pick-ups in the order Spread, Shotgun, Health, Coin.
            collisions.PowerUpPrefabs = new[]
            {
                PickUp("PowerUp_Spread", PowerUpType.Spread, camera), PickUp("PowerUp_Shotgun", PowerUpType.Shotgun, camera),
                PickUp("PowerUp_Health", PowerUpType.Health, camera), PickUp("PowerUp_Coin", PowerUpType.Coin, camera)
            };
            // Three effects, named for Spread, Shotgun and Health; none is named for Coin.
            collisions.PowerUpEffect = new[] { Effect("FX_Spread", 1f), Effect("FX_Shotgun", 1f), Effect("FX_Health", 1f) };

            GameHud(ui.transform);
        }

        /// <summary>The NGUI HUD and menus GameUIManager and the gameplay panels read.</summary>
        static void GameHud(Transform ui)
        {
            // The manager has its own object under UI Root, while its labels and tweens sit
            // directly under UI Root.
            GameObject hud = Make("GameUIManager", ui);
            GameUIManager manager = hud.AddComponent<GameUIManager>();
            manager.gameOverCountdown = Label("GameOverCountdown", ui);
            manager.loadoutCountDown = Label("LoadoutCountdown", ui);
            manager.inGameScore = Label("Score", ui);
            manager.inGameCoin = Label("Coin", ui);
            manager.NukeEffect = Tween<TweenAlpha>("NukeFlash", ui);
            // Both screens are built inactive; ResultScreen fills the result screen before the
            // revive parts are added to the game-over screen.
            manager.GameOverScreen = Make("GameOverScreen", ui, false);
            manager.ResultScreen = Make("ResultScreen", ui, false);
            ResultScreen(manager.ResultScreen);
            manager.reviveAdsButton = Make("ReviveAdsButton", manager.GameOverScreen.transform, false);
            manager.reviveCoinButton = Make("ReviveCoinButton", manager.GameOverScreen.transform, false);
            manager.ReviveCoinsLabel = Label("ReviveCoins", manager.GameOverScreen.transform);
            manager.NotEnoughCoinTween = Tween<TweenAlpha>("NotEnoughCoin", manager.GameOverScreen.transform);
            manager.PlayButton = Tween<TweenScale>("PlayButton", ui);
            manager.PauseButton = Tween<TweenScale>("PauseButton", ui);
            manager.GameHUD = Tween<TweenAlpha>("GameHUD", ui);
            // The pause frame, its background and the loadout box start inactive.
            manager.PauseFrame = Tween<TweenScale>("PauseFrame", ui, false);
            manager.PauseBG = Tween<TweenAlpha>("PauseBG", ui, false);
            manager.LoadOutBox = Tween<TweenScale>("LoadOutBox", ui, false);
            manager.TipsTween = Tween<TweenAlpha>("Tips", ui);
            manager.ScreenshotObject = Make("Screenshot", ui, false);
            manager.ScreenshotFrame = Tween<TweenScale>("ScreenshotFrame", manager.ScreenshotObject.transform);
            manager.ScreenshotTweenScale = Tween<TweenScale>("ScreenshotScale", manager.ScreenshotObject.transform);
            manager.LocalAdsObject = Make("LocalAds", ui, false);
            manager.JapanTitle = Make("JapanTitle", ui, false);
            // A persistent listener is stored with the button's onClick event; firing it calls
            // MainMenuPressed, and Call can reach it as a UnityEvent's Invoke.
            UnityEventTools.AddPersistentListener(MakeUI("UIPlayButton", ui).AddComponent<Button>().onClick, manager.MainMenuPressed);

            Transform box = manager.LoadOutBox.transform;
            LoadOutManager loadout = Make("LoadOutManager", ui).AddComponent<LoadOutManager>();
            // The loadout's icon and texts are children of the LoadOutBox tween's object.
            loadout.WeaponIcon = Make("WeaponIcon", box).AddComponent<UISprite>();
            loadout.WeaponPriceText = Label("WeaponPrice", box);
            loadout.WeaponTitleText = Label("WeaponTitle", box);
            loadout.WeaponDescText = Label("WeaponDesc", box);

            PowerUpButtonManager powerUps = Make("PowerUpButtons", ui).AddComponent<PowerUpButtonManager>();
            powerUps.NuclearButton = Make("NuclearButton", powerUps.transform);
            powerUps.PowerUpBulletButton = Make("PowerUpBulletButton", powerUps.transform);
            // These tweens go on the existing button objects through the GameObject overload, idle
            // like the rest.
            powerUps.NuclearButtonTween = Tween<TweenScale>(powerUps.NuclearButton);
            powerUps.PowerUpButtonTween = Tween<TweenScale>(powerUps.PowerUpBulletButton);
            powerUps.PowerUpButtonSprite = powerUps.PowerUpBulletButton.AddComponent<UISprite>();
            FX_NuclearSpriteAnimation nuke = Make("NuclearAnimation", ui).AddComponent<FX_NuclearSpriteAnimation>();
            nuke.BGTween = Tween<TweenScale>("NuclearBG", nuke.transform);
            // The nuclear effect object is the background tween's own object.
            nuke.NuclearFX = nuke.BGTween.gameObject;
            nuke.childTween = new UITweener[] { Tween<TweenAlpha>("NuclearFlash", nuke.transform) };
            powerUps.NuclearSpriteAnimation = nuke;

            Make("DamagedScreen", ui).AddComponent<UISprite>().gameObject.AddComponent<FX_ScreenDamagedEffect>();
            CheatManager cheats = Make("CheatManager", ui).AddComponent<CheatManager>();
            // The cheat panel's alpha tween and the last-distance label are children of the
            // CheatManager object.
            cheats.ScreenAlpha = Tween<TweenAlpha>("CheatPanel", cheats.transform);
            cheats.lastDistanceValue = Label("LastDistance", cheats.transform);
            Screens(ui);
            ProgressParts(ui);
            ShopParts(ui);
            ServiceParts(ui);
        }
    }
}

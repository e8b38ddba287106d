/*
 * Tests for the game scene that drive it the way a player would, through a scripted host. Each
 * test opens a GameRun, either at the main menu (InGame) or already in play (Playing). It sends
 * newline-separated commands such as call, get, wait, frame, key, press, release, tap and focus,
 * then compares the strings that come back in script order. A get on an object that is gone
 * returns a string starting with "Exception", and tests use that to check that something was
 * destroyed. Number reads one value as a float, and Do runs commands without reading anything
 * back. Find, Call, Field and SpawnAhead pass objects directly where a script line cannot.
 */
using System;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The game scene's run, driven as a player would through the host.</summary>
    public class RunTests
    {
        /// <summary>
        /// Script line that reads the game state; tests append it after actions to see which state
        /// each step leaves the game in.
        /// </summary>
        const string State = "get GameController.currentGameState";

        [Fact]
        public void PlayButtonOffersTheLoadoutWhenCoinsAllowAndPauseFollowsButtonsEscapeAndFocus()
        {
            // A host opened at the main menu, before any run has started.
            using (GameRun game = GameRun.InGame())
            {
                Assert.Equal(new[] { "MainMenu" }, game.Values(State));
                // The play button opens the loadout box instead of starting play, because the
                // starting coins can afford it.
                Assert.Equal(new[] { "LoadOut", "True" }, game.Values("call GameUIManager.MainMenuPressed\nframe\n" + State + "\nget GameUIManager.LoadOutBox.gameObject.activeSelf"));
                // Six seconds with no choice in the loadout lets it close on its own into Play at
                // normal time scale.
                Assert.Equal(new[] { "Play", "1" }, game.Values("wait 6\n" + State + "\nget Time.timeScale"));
                // Pausing sets time scale to 0 and shows the pause frame; resuming restores both.
                Assert.Equal(new[] { "Pause", "0", "True" }, game.Values("call GameUIManager.PauseButtonPressed\n" + State + "\nget Time.timeScale\nget GameUIManager.PauseFrame.gameObject.activeSelf"));
                Assert.Equal(new[] { "Play", "1", "False" }, game.Values("call GameUIManager.ResumeButtonPressed\nwait 1\n" + State + "\nget Time.timeScale\nget GameUIManager.PauseFrame.gameObject.activeSelf"));
                // Escape toggles pause each way, and two frames are given after each key press
                // before the state is read.
                Assert.Equal(new[] { "Pause", "Play" }, game.Values("key Escape\nframe 2\n" + State + "\nkey Escape\nframe 2\n" + State));
                // Losing window focus also pauses.
                Assert.Equal(new[] { "Pause" }, game.Values("focus false\n" + State));
                Assert.DoesNotContain("Exception", game.Log);
            }
            // A fresh host, so the coin change below starts from the default balance.
            using (GameRun game = GameRun.InGame())
            {
                Assert.Equal(new[] { "Play", "False" }, game.Values("call GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed\nframe\n" + State + "\nget GameUIManager.LoadOutBox.gameObject.activeSelf"));
            }
        }
    
        [Fact]
        public void PlayIsRefusedWhileTheTransitionFramesAreShut()
        {
            using (GameRun game = GameRun.InGame())
            {
                // Half a second into a retry transition the frames are shut, and the play button
                // leaves the state at MainMenu.
                Assert.Equal(new[] { "True", "MainMenu" }, game.Values("call GameUIManager.OnRetryButtonPressed\nwait 0.5\nget TransitionManager.isTransitionActive\ncall GameUIManager.MainMenuPressed\nframe\n" + State));
                // After three more seconds the transition has ended, and the same button opens the
                // loadout.
                Assert.Equal(new[] { "False", "LoadOut" }, game.Values("wait 3\nget TransitionManager.isTransitionActive\ncall GameUIManager.MainMenuPressed\nframe\n" + State));
            }
        }

        [Fact]
        public void TheTankDrivesAndHoldingRaisesTheBarrelUntilReleaseFiresAShellByTheBarrelAngle()
        {
            // A host already in play, with the tank moving.
            using (GameRun game = GameRun.Playing())
            {
                game.Do("wait 2");
                // Cruising speed is 5, and after two seconds the distance is just under 20.
                Assert.Equal(5f, game.Number("CharMovement.CurrentMoveSpeed"), 3);
                Assert.InRange(game.Number("GameData.Distance"), 19f, 20f);
                // Holding the press for half a second raises the barrel to about 45 degrees and
                // roughly halves the speed.
                game.Do("press\nwait 0.5");
                Assert.InRange(game.Number("PlayerInputController.playerWeaponTransform.localEulerAngles.z"), 43f, 46f);
                Assert.InRange(game.Number("CharMovement.CurrentMoveSpeed"), 2.4f, 2.7f);
                game.Do("release\nframe");
                // The shell's speed is the barrel angle in radians times 20: at 45 degrees, 45 ×
                // 0.017453292 × 20 ≈ 15.7.
                float angle = game.Number("PlayerInputController.playerWeaponTransform.localEulerAngles.z");
                Assert.Equal(angle * 0.017453292f * 20f, game.Number("Bullet@Bullet_Player.thisRigidbody.velocity.magnitude"), 1);
                // Firing is locked right after release, still locked half a second later, and open
                // again a second after that.
                Assert.Equal(new[] { "False" }, game.Values("get PlayerInputController.canFire"));
                Assert.Equal(new[] { "False", "True" }, game.Values("wait 0.5\nget PlayerInputController.canFire\nwait 1\nget PlayerInputController.canFire"));
                // After the shot the barrel has dropped back to 5 degrees.
                Assert.Equal(5f, game.Number("PlayerInputController.playerWeaponTransform.localEulerAngles.z"), 2);
                Assert.DoesNotContain("Exception", game.Log);
            }
        }
    
        [Fact]
        public void SpawnersBringEnemiesAfterTheirDelaysAndEnemiesMoveAndShoot()
        {
            using (GameRun game = GameRun.Playing())
            {
                // At 1.5 s no weak enemy exists yet, so the get fails.
                Assert.StartsWith("Exception", game.Values("wait 1.5\nget Enemy_Health@Enemy_Weak.name")[0]);
                game.Do("wait 1");
                float cameraX = game.Number("Camera.main.transform.position.x");
                // By 2.5 s the weak enemy has appeared 6 to 10 units ahead of the camera, on the
                // line y = -1.5.
                float x = game.Number("Enemy_Health@Enemy_Weak.transform.position.x");
                Assert.InRange(x - cameraX, 6f, 10f);
                Assert.Equal(-1.5f, game.Number("Enemy_Health@Enemy_Weak.transform.position.y"), 2);
                game.Do("wait 0.5");
                // In half a second it moves about 1 unit toward the tank.
                Assert.InRange(game.Number("Enemy_Health@Enemy_Weak.transform.position.x"), x - 1.1f, x - 0.9f);
                // Within another tenth of a second it has fired an enemy-tagged bullet.
                Assert.Equal(new[] { "EnemyBullet" }, game.Values("wait 0.1\nget Bullet@Bullet_Enemy.tag"));
                // A missile appears by about 5.1 s and flies to the left.
                Assert.Equal(new[] { "Missile" }, game.Values("wait 2.1\nget Bullet@Bullet_Missile.ThisBulletType"));
                Assert.True(game.Number("Bullet@Bullet_Missile.thisRigidbody.velocity.x") < 0f);
                // After 9 damage to the heli and a second's wait, a new heli is spawned 8 ahead
                // and 3 up. It must launch a missile within two frames.
                game.Do("call Enemy_Health@Enemy_Heli.AddDamage 9\nwait 1");
                game.SpawnAhead("SpawnHeli", 8f, 3f);
                Assert.Equal(new[] { "Missile" }, game.Values("frame 2\nget Bullet@Bullet_Missile.ThisBulletType"));
                Assert.DoesNotContain("Exception: NullReference", game.Log);
            }
        }
    
        [Fact]
        public void AGroundSpawnerWaitsOverGroundSteeperThanItsLimitAndSpawnsOverLevelGround()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The ground's line held still: ridges of about 58 degrees along the whole run, then level.
                object edge = game.Find("UnityEngine.EdgeCollider2D"), terrain = game.Find("InfiniteTerrainSystem");
                // The terrain system is switched off before the collider's points are written, so
                // the line set below is the one the spawner sees.
                terrain.GetType().GetProperty("enabled").SetValue(terrain, false);
                Type vector = game.Game.GetType("UnityEngine.Vector2");
                // Rewrites the edge collider with 4000 points spaced 0.05 apart from x = -50, with
                // every odd point raised by the ridge height.
                Action<float> ground = ridge =>
                {
                    Array points = Array.CreateInstance(vector, 4000);
                    // With ridge 0.08, each step rises or falls 0.08 over 0.05, so atan(1.6) ≈ 58
                    // degrees. With ridge 0 the line is flat.
                    for (int i = 0; i < points.Length; i++) points.SetValue(Activator.CreateInstance(vector, i * 0.05f - 50f, i % 2 * ridge), i);
                    edge.GetType().GetProperty("points").SetValue(edge, points);
                };
                ground(0.08f);
                // Three seconds over the ridges leave the weak-enemy spawner with nothing spawned.
                Assert.Equal(new[] { "null" }, game.Values("wait 3\nget EnemySpawner@SpawnWeak.currentSpawned"));
                ground(0f);
                // One frame after the ground is levelled, the spawner has placed an Enemy_Weak.
                Assert.Equal(new[] { "Enemy_Weak" }, game.Values("frame\nget EnemySpawner@SpawnWeak.currentSpawned.name"));
            }
        }
    
        [Fact]
        public void AShellThatHitsAnEnemyDestroysItRaisesTheMultiplierAndScores()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Holding for 0.19 s at 2.6 s aims a shell that reaches the first weak enemy
                // within a second.
                game.Do("wait 2.6\npress\nwait 0.19\nrelease\nwait 1");
                Assert.StartsWith("Exception", game.Values("get Enemy_Health@Enemy_Weak.name")[0]);
                // The kill raises the multiplier label to 2, and the score and its label both read
                // 100.
                Assert.Equal(new[] { "2", "100", "100" }, game.Values("get GameCollisionManager.MultiplierLabel.text\nget GameData.Score\nget GameUIManager.inGameScore.text"));
            }
        }

        [Fact]
        public void ScoreFollowsTheMultiplierChainAndLongShotRulesAndTheMultiplierStopsAtNine()
        {
            using (GameRun game = GameRun.Playing())
            {
                // At 2.2 s an enemy exists; its transform serves as the hit position for every
                // event sent below.
                game.Do("wait 2.2");
                object enemy = game.Find("Enemy_Health");
                object at = enemy.GetType().GetProperty("transform").GetValue(enemy);
                int score = 0;
                // Sends a bullet collision straight to the events manager: the tag hit, whether it
                // counts as a long shot, the position and the base points.
                Action<string, bool, int> hit = (tag, longShot, points) => game.Call("GameplayEventsManager", "BulletCollideWith", tag, longShot, at, points);
                // Returns the score gained since the previous call and remembers the new total, so
                // each assert checks just one hit.
                Func<int> scored = () => { int now = (int)game.Number("GameData.Score"); int gained = now - score; score = now; return gained; };
                // One destroyed enemy first, so the chain has started before the hits are scored.
                game.Call("GameplayEventsManager", "EnemyDestroyed", at);
                hit("EnemyWeak", false, 50);
                // 50 base points score 100.
                Assert.Equal(100, scored());
                hit("EnemyStrong", false, 100);
                // A strong enemy's 100 points score 400, written as 100 × 2 + 100 × 2.
                Assert.Equal(100 * 2 + 100 * 2, scored());
                hit("EnemyJet", true, 100);
                // A long shot on a jet scores 600, written as 100 × 2 + 100 × 3 + 100.
                Assert.Equal(100 * 2 + 100 * 3 + 100, scored());
                // Hitting terrain breaks the chain and the multiplier label falls back to 1.
                hit("Terrain", false, 0);
                Assert.Equal(new[] { "1" }, game.Values("get GameCollisionManager.MultiplierLabel.text"));
                hit("EnemyWeak", false, 50);
                // With the chain broken, 50 base points score just 50.
                Assert.Equal(50, scored());
                hit("PlayerBullet", false, 50);
                // A hit on the player's own bullet scores nothing.
                Assert.Equal(0, scored());
                // Ten more destroyed enemies would climb past 9, but both the label and the field
                // stop at 9.
                for (int i = 0; i < 10; i++) game.Call("GameplayEventsManager", "EnemyDestroyed", at);
                Assert.Equal(new[] { "9", "9" }, game.Values("get GameCollisionManager.MultiplierLabel.text\nget GameCollisionManager.ScoreMultiplier"));
                // The chain has also played the power-up spawn sound.
                Assert.Contains("SFX/Spawn_PowerUp", game.Values("get DarkTonic.MasterAudio.MasterAudio.PlayedSounds")[0]);
            }
        }
    
        [Fact]
        public void EnemyShellsTanksAndMinesTakeHealthAndTheShieldAndTheSecondDeathEndsTheRun()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Reads health and whether the shield object is shown.
                const string health = "get Player_Health._currentHealth\nget Player_Health.ShieldObject.activeSelf";
                // A shield power-up shows the shield at full health of 3.
                Assert.Equal(new[] { "3", "True" }, game.Values("call GameplayEventsManager.PlayerGetPowerUp Shield\n" + health));
                // After 3.5 s of enemy fire the shield is gone and health has dropped below 3.
                string[] hit = game.Values("wait 3.5\n" + health);
                Assert.Equal("False", hit[1]);
                Assert.True(float.Parse(hit[0]) < 3f);
                // The health power-up brings health to 2.
                Assert.Equal(new[] { "2" }, game.Values("call GameplayEventsManager.PlayerGetPowerUp Health\nget Player_Health._currentHealth"));
                // A mine spawned 3 ahead and 1 up kills the tank within a second, leaving it Dead
                // and hidden.
                game.SpawnAhead("SpawnMine", 3f, 1f);
                Assert.Equal(new[] { "Dead", "False" }, game.Values("wait 1\n" + State + "\nget GameController.player.gameObject.activeSelf"));
                // Reviving with coins returns to Play with health 2.
                Assert.Equal(new[] { "Play", "2" }, game.Values("call GameUIManager.ReviveCoinButtonPressed\nframe\n" + State + "\nget Player_Health._currentHealth"));
                // A second death goes straight to End, with no Dead state for another revive.
                Assert.Equal(new[] { "End" }, game.Values("call CheatManager.KillPlayer\nframe\n" + State));
            }
        }
    
        [Fact]
        public void ReviveWithinTheCountdownByVideoOrCoinsElseTheRunEnds()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Kill the tank a second into the run, then wait 1.5 s.
                game.Do("wait 1\ncall CheatManager.KillPlayer\nwait 1.5");
                // The game-over screen with the video revive button is up, and the countdown shows
                // 5.
                Assert.Equal(new[] { "Dead", "True", "True", "5" }, game.Values(State + "\nget GameUIManager.GameOverScreen.activeSelf\nget GameUIManager.reviveAdsButton.activeSelf\nget GameUIManager.gameOverCountdown.text"));
                // A tap followed by 0.6 s leaves the countdown at 3.
                Assert.Equal(new[] { "3" }, game.Values("tap\nwait 0.6\nget GameUIManager.gameOverCountdown.text"));
                // The run's 88 coins minus 80 leave 8, too few for a coin revive.
                game.Do("call GameplayEventsManager.ChangeCoin -80\ncall GameUIManager.ReviveCoinButtonPressed\nframe");
                // The refused revive keeps the state Dead, leaves coins at 8, and runs the
                // not-enough-coins tween.
                Assert.Equal(new[] { "Dead", "8", "True" }, game.Values(State + "\nget GameData.Coin\nget GameUIManager.NotEnoughCoinTween.enabled"));
                // The video revive is not instant: the state is still Dead on the same line and
                // reaches Play 0.1 s later with the tank shown.
                Assert.Equal(new[] { "Dead", "Play", "True" }, game.Values("call GameUIManager.ReviveAdsButtonPressed\n" + State + "\nwait 0.1\n" + State + "\nget GameController.player.gameObject.activeSelf"));
            }
            using (GameRun game = GameRun.Playing())
            {
                // With no revive, the state is still Dead after 6 s and has become End by 7.2 s.
                Assert.Equal(new[] { "Dead", "End" }, game.Values("wait 1\ncall CheatManager.KillPlayer\nwait 6\n" + State + "\nwait 1.2\n" + State));
            }
        }
    
        [Fact]
        public void PickUpsPayCoinsAndArmTheBulletButtonAndTheNukeDestroysEnemiesNear()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The nuclear power-up shows its button on the next frame.
                Assert.Equal(new[] { "True" }, game.Values("call GameplayEventsManager.PlayerGetPowerUp Nuclear\nframe\nget PowerUpButtonManager.NuclearButton.activeSelf"));
                Assert.Equal(new[] { "EnemyWeak" }, game.Values("wait 2.2\nget Enemy_Health.tag"));
                // Clicking the nuke hides its button, plays the nuclear effect and scores 50 for
                // the weak enemy present at 2.2 s.
                Assert.Equal(new[] { "False", "True", "50" },
                    game.Values("call UIEventListener@NuclearButton.OnClick\nframe\nget PowerUpButtonManager.NuclearButton.activeSelf\nget FX_NuclearSpriteAnimation.NuclearFX.activeSelf\nget GameData.Score"));
                // That enemy no longer exists after the nuke.
                Assert.StartsWith("Exception", game.Values("get Enemy_Health.tag")[0]);
            }
            using (GameRun game = GameRun.Playing())
            {
                // The pick-up prefabs are read from the collision manager's field and spawned
                // directly ahead of the tank.
                Array pickUps = (Array)GameRun.Field(game.Find("GameCollisionManager"), "PowerUpPrefabs");
                // Prefab 3 takes the coins from 88 to 98, in both the data and the in-game label.
                game.SpawnAhead(pickUps.GetValue(3), 4f, 0f);
                Assert.Equal(new[] { "98", "98" }, game.Values("wait 1\nget GameData.Coin\nget GameUIManager.inGameCoin.text"));
                // Prefab 0 arms the bullet button with the spread sprite.
                game.SpawnAhead(pickUps.GetValue(0), 4f, 0f);
                Assert.Equal(new[] { "True", "Button_Spread" }, game.Values("wait 1\nget PowerUpButtonManager.PowerUpBulletButton.activeSelf\nget PowerUpButtonManager.PowerUpButtonSprite.spriteName"));
                // Holding the armed button for half a second fires a spread shell and then hides
                // the button.
                Assert.Equal(new[] { "Bullet_Spread", "False" }, game.Values("call UIEventListener@PowerUpBulletButton.OnPress true\nwait 0.5\ncall UIEventListener@PowerUpBulletButton.OnPress false\nframe\nget Bullet_Spread.name\nget PowerUpButtonManager.PowerUpBulletButton.activeSelf"));
                // 1.2 s later the spread shell has produced its child shells.
                Assert.Equal(new[] { "Bullet_SpreadChild" }, game.Values("wait 1.2\nget Bullet@Bullet_SpreadChild.name"));
            }
            using (GameRun game = GameRun.Playing())
            {
                Array pickUps = (Array)GameRun.Field(game.Find("GameCollisionManager"), "PowerUpPrefabs");
                // Prefab 1 arms the shotgun; below, a normal shot is fired and the bullet button
                // is tapped for a single frame.
                game.SpawnAhead(pickUps.GetValue(1), 4f, 0f);
                game.Do("wait 1\npress\nwait 0.3\nrelease\nframe\ncall UIEventListener@PowerUpBulletButton.OnPress true\nframe\ncall UIEventListener@PowerUpBulletButton.OnPress false\nwait 2");
                // Two seconds later the tank is no longer aiming and is back at speed 5.
                Assert.Equal(new[] { "False", "5" }, game.Values("get PlayerInputController.isAim\nget CharMovement.CurrentMoveSpeed"));
                // The button still shows the shotgun, and a 0.3 s hold fires a shotgun shell.
                Assert.Equal(new[] { "Button_Shotgun", "Bullet_Shotgun" }, game.Values("wait 1\nget PowerUpButtonManager.PowerUpButtonSprite.spriteName\ncall UIEventListener@PowerUpBulletButton.OnPress true\nwait 0.3\ncall UIEventListener@PowerUpBulletButton.OnPress false\nframe\nget Bullet_Shotgun.name"));
                Assert.DoesNotContain("Exception: NullReference", game.Log);
            }
            using (GameRun game = GameRun.Playing())
            {
                // A coin power-up starts the damage HUD text, which by 2.2 s is partly faded.
                game.Do("call GameplayEventsManager.PlayerGetPowerUp Coin\nwait 2.2");
                Assert.InRange(game.Number("FX_DamageHUDAnimation.DamageText.color.a"), 0.1f, 0.9f);
                // 0.4 s later the HUD object has been removed.
                Assert.StartsWith("Exception", game.Values("wait 0.4\nget FX_DamageHUDAnimation.name")[0]);
            }
        }
    
        [Fact]
        public void TheLoadoutOffersAnAffordablePowerUpThatCanBeBoughtOrClosesIntoPlay()
        {
            using (GameRun game = GameRun.InGame())
            {
                // 888888888 minus 888888638 leaves 250 coins, enough for the 200 nuclear strike
                // the loadout then offers.
                game.Do("call GameplayEventsManager.ChangeCoin -888888638\ncall GameUIManager.MainMenuPressed\nframe");
                Assert.Equal(new[] { "LoadOut", "NUCLEAR STRIKE", "200", "icon_nuclear" },
                    game.Values(State + "\nget LoadOutManager.WeaponTitleText.text\nget LoadOutManager.WeaponPriceText.text\nget LoadOutManager.WeaponIcon.spriteName"));
                // Buying starts play with 250 − 200 = 50 coins and the nuke button shown.
                Assert.Equal(new[] { "Play", "50", "True" }, game.Values("call LoadOutManager.BuyLoadoutButtonPressed\nframe\n" + State + "\nget GameData.Coin\nget PowerUpButtonManager.NuclearButton.activeSelf"));
            }
            using (GameRun game = GameRun.InGame())
            {
                // Opening the loadout and waiting 2 s without choosing.
                game.Do("call GameUIManager.MainMenuPressed\nwait 2");
                // The loadout countdown reads 3 by then.
                Assert.Equal(new[] { "LoadOut", "3" }, game.Values(State + "\nget GameUIManager.loadoutCountDown.text"));
                // After 2.5 s more it closes into Play with the coins unspent.
                Assert.Equal(new[] { "Play", "888888888" }, game.Values("wait 2.5\n" + State + "\nget GameData.Coin"));
            }
            using (GameRun game = GameRun.InGame())
            {
                // Escape closes the loadout into Play.
                Assert.Equal(new[] { "LoadOut", "Play" }, game.Values("call GameUIManager.MainMenuPressed\nframe\n" + State + "\nkey Escape\nframe 2\n" + State));
            }
        }
    
        [Fact]
        public void CheckpointsPayTheirCoinsAndTheLastRunsWreckWaitsAtItsDistance()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The first checkpoint shows 100 M at 3.8 s, while coins are still 88.
                Assert.Equal(new[] { "100 M", "88" }, game.Values("wait 3.8\nget Checkpoint.DistanceText.text\nget GameData.Coin"));
                // Two seconds later it has paid 100 coins, and the next checkpoint to show is 200.
                Assert.Equal(new[] { "188", "200" }, game.Values("wait 2\nget GameData.Coin\nget Checkpoint.DistanceToShow"));
                // Ending the run; by 7.5 s after the kill the state is End.
                game.Do("call CheatManager.KillPlayer\nwait 7.5");
                string distance = game.Values("get GameData.Distance")[0];
                // The run's distance was saved as the last saved distance.
                Assert.Equal(new[] { "End", distance }, game.Values(State + "\nget GameData.LastSavedDistance"));
                // Retries and starts the next run without a loadout choice.
                game.Do("wait 2.5\ncall GameUIManager.OnRetryButtonPressed\nwait 2\ncall GameUIManager.MainMenuPressed\ncall GameUIManager.CloseLoadOut\nwait 0.5");
                // The new run shows the last run's wreck labelled with that saved distance.
                Assert.Equal(new[] { "Play", distance + " M" }, game.Values(State + "\nget LastPosition.DistanceText.text"));
                // Six seconds on, the wreck object is gone.
                Assert.StartsWith("Exception", game.Values("wait 6\nget LastPosition.name")[0]);
            }
        }
    
        [Fact]
        public void ChangingTankSwapsInThePrefabOfThatIdAndTheCameraFollowsIt()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The default tank is instantiated from Tank00.
                Assert.Equal(new[] { "Tank00(Clone)" }, game.Values("get GameController.player.name"));
                // Changing to 01 swaps in a Tank01 clone after two frames, records 00 as the last
                // id, and points the follow camera at the new tank.
                Assert.Equal(new[] { "Tank01(Clone)", "01", "00", "Tank01(Clone)" },
                    game.Values("call GameplayEventsManager.ChangeTank 01\nframe 2\nget GameController.player.name\nget GameData.currentTankId\nget GameData.lastTankId\nget FollowCamera.currentTarget.name"));
                // An id with no prefab, 99, brings back Tank00 while currentTankId still records
                // 99.
                Assert.Equal(new[] { "Tank00(Clone)", "99" }, game.Values("call GameplayEventsManager.ChangeTank 99\nframe 2\nget GameController.player.name\nget GameData.currentTankId"));
                float x = game.Number("Camera.main.transform.position.x");
                game.Do("wait 1");
                // The camera still follows the swapped tank and moves forward.
                Assert.True(game.Number("Camera.main.transform.position.x") > x);
            }
        }

        [Fact]
        public void TheStageThemesArtTerrainWeatherEnemiesAndMusicAndTheParallaxScrolls()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The default stage is Scifi. Background, random sprite, checkpoint, terrain
                // material, weather effect and enemy bullet sprite all come from its set. A number
                // in a path, as in BackgroundSpriteLayer0.0, indexes an array.
                Assert.Equal(new[] { "Stage/Scifi_0", "Stage/Scifi_4", "Stage/Scifi_2", "Terrain/Scifi", "Particle_Scifi(Clone)", "Enemy/Enemy_Scifi_12" }, game.Values(@"
get EnvironmentChangeManager.BackgroundSpriteLayer0.0.sprite.name
get EnvironmentChangeManager.Random0.sprite.name
get EnvironmentChangeManager.CheckpointSprite.name
get Ferr2DT_PathTerrain.TerrainMaterial.name
get WeatherEffect.currentEnvFX.name
get EnemySpriteChangeManager.EnemyBulletSprite.name"));
                Assert.Contains("BGM/ScifiBGM", game.Values("get DarkTonic.MasterAudio.MasterAudio.PlayedSounds")[0]);
                // Changing to Stage2 swaps the first background sprite and records the
                // environment.
                Assert.Equal(new[] { "Stage/Stage2_0", "Stage2" }, game.Values("call GameplayEventsManager.ChangeEnvironment Stage2\nget EnvironmentChangeManager.BackgroundSpriteLayer0.0.sprite.name\nget GameData.currentEnvironment"));
                Assert.Contains("BGM/Stage2BGM", game.Values("get DarkTonic.MasterAudio.MasterAudio.PlayedSounds")[0]);
                // Coins are dropped to 88 so the play button skips the loadout and the run starts
                // at once.
                game.Do("call GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed\nframe");
                float x = game.Number("EnvironmentChangeManager.BackgroundSpriteLayer1.0.transform.position.x");
                game.Do("wait 1");
                // The second parallax layer moves about 2.5 units in one second of play.
                Assert.InRange(game.Number("EnvironmentChangeManager.BackgroundSpriteLayer1.0.transform.position.x") - x, 2.4f, 2.6f);
            }
        }

        [Fact]
        public void EachEndedWaveRaisesTheNextRunsHillsWhichTheTankRidesAndShellsHit()
        {
            using (GameRun game = GameRun.Playing())
            {
                // One line reads the terrain's height variance; the other ends a run and waits
                // through its end.
                const string variance = "get InfiniteTerrainSystem.heightVariance", end = "call CheatManager.KillPlayer\nwait 10\n";
                // The first run has no variance; ending it raises the variance to 1 for the next
                // run.
                Assert.Equal(new[] { "0", "1" }, game.Values(variance + "\n" + end + variance));
                // Starts the next run and fires a shell held for 0.35 s, which lands on the ground
                // during the checks below.
                game.Do("call GameUIManager.OnRetryButtonPressed\nwait 2\ncall GameUIManager.MainMenuPressed\npress\nwait 0.35\nrelease");
                // The ground's line in the world: the terrain's points rise from its height, -2.
                Func<(float x, float y)[]> line = () =>
                {
                    object edge = game.Find("UnityEngine.EdgeCollider2D");
                    Func<object, string, float> get = (p, axis) => (float)p.GetType().GetField(axis).GetValue(p);
                    return ((Array)edge.GetType().GetProperty("points").GetValue(edge)).Cast<object>().Select(p => (get(p, "x"), get(p, "y") - 2f)).ToArray();
                };
                // The ground's height at x, and its normal there.
                Func<float, float[]> ground = x =>
                {
                    var l = line();
                    // The first point past x and the one before it bound x's segment, so x must
                    // lie between the first and last point.
                    int i = Array.FindIndex(l, p => p.x > x);
                    float dx = l[i].x - l[i - 1].x, dy = l[i].y - l[i - 1].y, n = MathF.Sqrt(dx * dx + dy * dy);
                    // The height is interpolated linearly, and the normal is (-dy, dx)/length.
                    // From (0,-2) to (1,-1) at x = 0.5 this gives height -1.5 and normal (-0.707,
                    // 0.707).
                    return new[] { l[i - 1].y + dy * (x - l[i - 1].x) / dx, -dy / n, dx / n };
                };
                float camera = game.Number("Camera.main.transform.position.x");
                // Heights of the line ahead of the camera.
                float[] ahead = line().Where(p => p.x > camera).Select(p => p.y).ToArray();
                // The lowest point ahead sits near -2.75 and the highest near -1.25, so the ground
                // has hills.
                Assert.InRange(ahead.Min(), -3f, -2.5f);
                Assert.InRange(ahead.Max(), -1.5f, -1f);
                foreach (string wait in new[] { "frame", "wait 0.5" })
                {
                    game.Do(wait);
                    float[] under = ground(game.Number("GameController.player.position.x"));
                    // On the next frame and again after half a second, the tank rides 0.5 above
                    // the ground under it.
                    Assert.Equal(under[0] + 0.5f, game.Number("GameController.player.position.y"), 3);
                    // The motor's ground normal matches the slope under the tank, to three
                    // decimals.
                    Assert.Equal(under[1], game.Number("PlatformerMotor2D.groundNormalAngle.x"), 3);
                    Assert.Equal(under[2], game.Number("PlatformerMotor2D.groundNormalAngle.y"), 3);
                }
                game.Do("wait 1.2");
                // The ground explosion's position is where the shell struck.
                float hit = game.Number("CullByTime@FX_GroundExplosion.transform.position.y");
                // The strike point lies on the ground line and within the hills' height range.
                Assert.Equal(ground(game.Number("CullByTime@FX_GroundExplosion.transform.position.x"))[0], hit, 3);
                Assert.InRange(hit, -1.8f, -1f);
                // Ending this run raises the variance again, to 2.
                Assert.Equal(new[] { "2" }, game.Values(end + variance));
            }
        }

        [Fact]
        public void TheEndStopsTheWavesCountsThePlayKeepsTheDistanceAndOpensTheResultScreen()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Kill the tank at 2 s, then wait 7.2 s.
                game.Do("wait 2\ncall CheatManager.KillPlayer\nwait 7.2");
                string distance = game.Values("get GameData.Distance")[0];
                // The end also stops the waves, counts one play, saves the distance, shows the
                // result screen, hides the game-over screen and tank, and keeps time at 1. It also
                // sets the flag to spawn a destroyed tank.
                Assert.Equal(new[] { "End", "True", "1", distance, "True", "False", "False", "1", "True" }, game.Values(State + @"
get DarkTonic.CoreGameKit.LevelSettings.IsGameOver
get GameData.PlayCount
get GameData.LastSavedDistance
get GameUIManager.ResultScreen.activeSelf
get GameUIManager.GameOverScreen.activeSelf
get GameController.player.gameObject.activeSelf
get Time.timeScale
get GameData.isSpawnDestroyedTank"));
            }
        }

        [Fact]
        public void CheatButtonsChangeCoinsScoreAndDistanceAndKillThePlayer()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The cheats add 500 coins to the run's 88, set the score and its label to 1000,
                // and show a distance value of 500.
                Assert.Equal(new[] { "588", "1000", "1000", "500" }, game.Values(@"
call CheatManager.AddMoney
call CheatManager.AddScore
call CheatManager.AddDistance
get GameData.Coin
get GameData.Score
get GameUIManager.inGameScore.text
get CheatManager.lastDistanceValue.text"));
                // The kill cheat leaves the state Dead on the next frame.
                Assert.Equal(new[] { "Dead" }, game.Values("call CheatManager.KillPlayer\nframe\n" + State));
            }
        }
    
        [Fact]
        public void LifetimeDistanceAndPlayTimeAddUpOverRuns()
        {
            using (GameRun game = GameRun.Playing())
            {
                game.Do("wait 2.05");
                // After 2.05 s the lifetime totals are 20 distance and 2 seconds.
                Assert.Equal(new[] { "20", "2" }, game.Values("get GameData.TotalDistance\nget GameData.TotalPlayTime"));
                // Ends the run, retries and plays about one more second.
                game.Do("call CheatManager.KillPlayer\nwait 10\ncall GameUIManager.OnRetryButtonPressed\nwait 2\ncall GameUIManager.MainMenuPressed\ncall GameUIManager.CloseLoadOut\nwait 1.05");
                // The totals carry over between runs: 30 distance and 3 seconds.
                Assert.Equal(new[] { "30", "3" }, game.Values("get GameData.TotalDistance\nget GameData.TotalPlayTime"));
            }
        }
    }
}

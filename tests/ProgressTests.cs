using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>Saved game, periodic bonus, achievements, analytics, notifications, persistent objects, demos.</summary>
    public class ProgressTests
    {
        /// <summary>Booted, with the free-gem offer closed so the menu is free.</summary>
        static GameRun Menu()
        {
            GameRun game = GameRun.Booted();
            game.Do("call PeriodicView.PeriodicCloseButton\nwait 1");
            return game;
        }

        /// <summary>
        /// Enum fields take the member name as a string. Where the field type has an implicit
        /// conversion from the value's runtime type, that conversion is applied, so plain ints and
        /// strings can be given.
        /// </summary>
        static void SetData(GameRun game, string type, string field, object value)
        {
            FieldInfo f = game.Game.GetType(type).GetField(field, BindingFlags.Static | BindingFlags.Public);
            object v = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, (string)value) : value;
            MethodInfo cast = f.FieldType.GetMethods().FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == f.FieldType && m.GetParameters()[0].ParameterType == value.GetType());
            f.SetValue(null, cast != null ? cast.Invoke(null, new[] { value }) : v);
        }

        /// <summary>
        /// Calls the one-type-argument AddData&lt;T&gt; with T taken from the value's runtime type,
        /// so 7 is stored as int, 100f as float and a DateTime as DateTime.
        /// </summary>
        static void Store(GameRun game, string key, object value)
        {
            object prefs = game.Find("TouchTankPreferences");
            prefs.GetType().GetMethods().First(m => m.Name == "AddData" && m.GetGenericArguments().Length == 1)
                .MakeGenericMethod(value.GetType()).Invoke(prefs, new[] { key, value });
        }

        static object Component(object gameObject, string type)
        {
            // The type is looked up by name in the assembly that defines the object's own type.
            return gameObject.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(gameObject, new object[] { ((Assembly)gameObject.GetType().Assembly).GetType(type) });
        }

        /// <summary>
        /// Eleven reads: the first eight are the fields set below, index 8 is FirstPlay (never
        /// compared), and the last two are the periodic id and done flag.
        /// </summary>
        const string Restored = "get GameData.Coin\nget GameData.HighScore\nget GameData.LongestDistance\nget GameData.currentTankId\nget GameData.currentRentedTankLives\nget GameData.CurrentGameLanguage\nget GameData.currentEnvironment\nget GameData.scoreIteration\nget GameData.FirstPlay\nget PeriodicController.periodicProcess.getId\nget PeriodicController.IsPeriodicDone";

        [Fact]
        public void PauseSavesTheGameAndTheNextStartRestoresIt()
        {
            string save = GameRun.NewSave();
            string[] saved;
            using (GameRun game = GameRun.Booted(null, save))
            {
                Assert.Equal(new[] { "True", "True", "True" }, game.Values("call TouchTankPreferences.IsDataExist com.fentaza.touchtankgame.-1\ncall TouchTankPreferences.IsDataExist com.fentaza.touchtankgame.00\nget GameData.isFirstPlay"));
                SetData(game, "GameData", "HighScore", 1234);
                SetData(game, "GameData", "LongestDistance", 321);
                SetData(game, "GameData", "currentTankId", "10");
                SetData(game, "GameData", "currentRentedTankLives", 2);
                SetData(game, "GameData", "CurrentGameLanguage", "JAPANESE");
                SetData(game, "GameData", "currentEnvironment", "Stage3");
                SetData(game, "GameData", "scoreIteration", 2);
                // Coins after the first 100-gem claim are 888888888 + 100 = 888888988, and taking
                // 888888000 leaves the 988 checked below.
                game.Do("call PeriodicView.PeriodicClaimButton\nwait 3\ncall GameplayEventsManager.ChangeCoin -888888000");
                saved = game.Values(Restored);
                Assert.Equal(new[] { "988", "1234", "321", "10", "2", "JAPANESE", "Stage3", "2" }, saved.Take(8));
                Assert.Equal(new[] { "1", "False" }, saved.Skip(9));
                // Pausing is what writes the save that the second run reads.
                game.Do("pause true");
            }
            using (GameRun game = GameRun.Booted(null, save))
            {
                Assert.Equal(saved, game.Values(Restored));
                // The periodic timer is restored from the save, a few seconds under its wait,
                // rather than started again.
                Assert.InRange(game.Number("PeriodicBonusSystem.getRemainingTime"), 290f, 299f);
                // After a change of 5 and unpausing, Coin still reads 988.
                Assert.Equal(new[] { "988" }, game.Values("call GameplayEventsManager.ChangeCoin 5\npause false\nget GameData.Coin"));
            }
        }

        [Fact]
        public void TheReadyTierIsOfferedClaimedIntoCoinsAndTheLastTierRepeatsAfterTimeAway()
        {
            using (GameRun game = GameRun.Booted())
            {
                // A fresh boot opens with the first tier of 100 gems.
                Assert.Equal(new[] { "Periodic", "You received 100 gems!" }, game.Values("get StateManager.currentState\nget PeriodicView.periodicText.text"));
                Assert.Equal(new[] { "None", "True" }, game.Values("call PeriodicView.PeriodicCloseButton\nwait 1\nget StateManager.currentState\nget PeriodicController.IsPeriodicDone"));

                // Tier 7 with 100 s left, last stamped 400 s ago: the wait ran out while away, so
                // tier 7 is offered again at the next load, for 800 gems.
                Store(game, "periodicModelId", 7);
                Store(game, "periodicModelRemainingTime", 100f);
                Store(game, "periodicModelDate", DateTime.Now.AddSeconds(-400));
                Assert.Equal(new[] { "Periodic", "You received 800 gems!" }, game.Values("load GameScene\nwait 1\nget StateManager.currentState\nget PeriodicView.periodicText.text"));
                // After 1.3 s the animated text already shows 888888888 + 800 = 888889688, while
                // GameData.Coin stays unchanged until the animation ends.
                Assert.Equal(new[] { "888889688", "888888888" }, game.Values("call PeriodicView.PeriodicClaimButton\nwait 1.3\nget PeriodicAnimationHandler.playerCoinText.text\nget GameData.Coin"));
                Assert.Equal(new[] { "888889688", "888889688", "7", "False", "None" }, game.Values("wait 2\nget GameData.Coin\nget GameUIManager.inGameCoin.text\nget PeriodicController.periodicProcess.getId\nget PeriodicController.IsPeriodicDone\nget StateManager.currentState"));
                // The repeated last tier keeps id 7 and waits about 21600 s again.
                Assert.InRange(game.Number("PeriodicBonusSystem.getRemainingTime"), 21590f, 21600f);
            }
        }

        /// <summary>
        /// Prefix for the fields of row 8 of the incremental achievement list.
        /// </summary>
        const string Row = "IncrementAchievementController.incrementAchievementObj.8.";

        [Fact]
        public void CountersClearTiersThatPopUpLightTheBadgeAndPayWhenClaimed()
        {
            using (GameRun game = Menu())
            {
                // Destroying one helicopter raises counters 0 and 2 to 1 and leaves counter 1 at
                // 0.
                game.SpawnAhead("SpawnHeli", 5f, 3f);
                game.Call("GameplayEventsManager", "EnemyDestroyed", game.Find("Enemy_Health").GetType().GetProperty("transform").GetValue(game.Find("Enemy_Health")));
                Assert.Equal(new[] { "1", "1", "0" }, game.Values("get IncrementAchievementController.incrementAchievementModel.0.currentValue\nget IncrementAchievementController.incrementAchievementModel.2.currentValue\nget IncrementAchievementController.incrementAchievementModel.1.currentValue"));

                // Adding 100 coins completes tier 1 of the coin collector, which shows both
                // popups.
                Assert.Equal(new[] { "True", "Collector", "Collect 100 coins", "True", "False" }, game.Values(
                    "call GameplayEventsManager.ChangeCoin 100\nframe\nget InGameAchievementNotif.notifObj.gameObject.activeSelf\nget InGameAchievementNotif.achievementTitle.text\nget InGameAchievementNotif.achievementDescription.text\nget AchievementNotif.notifObj.activeSelf\nget " + Row + "blockerButton.activeSelf"));
                Assert.Contains("[TTAnalytics] achievementLog {", game.Log);
                Assert.Contains("achievementName:collect_coin, achievementTier:1", game.Log);
                Assert.Equal(new[] { "Collector", "( 100 / 100 )" }, game.Values("get " + Row + "textAchievementTitle.text"));

                // The claim pays 50: 888888988 + 50 = 888889038. The counter's 150 equals the 100
                // earned plus the 50 paid.
                Assert.Equal(new[] { "888889038", "True", "False", "True", "150" }, game.Values(
                    "call " + Row + "buttonCollect.onClick.Invoke\nframe\nget GameData.Coin\ncall TouchTankPreferences.IsDataExist collect_coin_1_isclaim\nget AchievementNotif.notifObj.activeSelf\nget " + Row + "blockerButton.activeSelf\nget IncrementAchievementController.incrementAchievementModel.8.currentValue"));
                // The next tier's target is 1000.
                Assert.Equal(new[] { "Collector", "( 150 / 1000 )" }, game.Values("get " + Row + "textAchievementTitle.text"));
                object row = ((System.Collections.IList)GameRun.Field(game.Find("IncrementAchievementController"), "incrementAchievementObj"))[8];
                object star = Component(((System.Collections.IList)GameRun.Field(row, "starList"))[0], "UnityEngine.UI.Image");
                // Reference check: the first star holds the row's own onStar sprite.
                Assert.Same(GameRun.Field(row, "onStar"), star.GetType().GetProperty("sprite").GetValue(star));
            }
        }
        [Fact]
        public void LegacyRowsAreDrawnAndTheirCollectButtonSignsInAndClaimsThroughTheGameService()
        {
            using (GameRun game = Menu())
            {
                Assert.Equal(new[] { "8", "Register an account_", "False", "False" }, game.Values("get AchievementGenerator.objList.Count\nget AchievementObj.textAchievement.text\nget AsyncCallManager.isRunningAsyncCall\nget AchievementAdapter.IsLogin"));
                // Collect while signed out signs in first and then claims; four frames let both
                // calls finish.
                Assert.Equal(new[] { "True", "Achievement reward claimed", "False" }, game.Values("call Button@AchievementCollectButton.onClick.Invoke\nframe 4\nget AchievementAdapter.IsLogin\nget NotificationViewComponent.notificationText.text\nget AsyncCallManager.isRunningAsyncCall"));
                // Login while signed in shows "Processing..." first and "Signed in" two frames
                // later.
                Assert.Equal(new[] { "Processing...", "Signed in", "Notification" }, game.Values("call NotificationViewComponent.HideView\nframe 2\ncall AchievementManager.OnLoginClick\nget NotificationViewComponent.notificationText.text\nframe 2\nget NotificationViewComponent.notificationText.text\nget StateManager.currentState"));
            }
            using (GameRun game = Menu())
            {
                // With the service failing, sign-in stays false and only the failure message
                // appears.
                GameRun.SetStatic(game.Game, "Fentaza.GameService.TTGameService+Achievement", "succeeds", false);
                Assert.Equal(new[] { "False", "Could not claim the reward" }, game.Values("call Button@AchievementCollectButton.onClick.Invoke\nframe 4\nget AchievementAdapter.IsLogin\nget NotificationViewComponent.notificationText.text"));
                Assert.DoesNotContain("Achievement reward claimed", game.Log);
                // Signed in, a trigger that the service never answers ends by the queue's timeout as a failed claim.
                GameRun.SetStatic(game.Game, "Fentaza.GameService.TTGameService+Achievement", "succeeds", true);
                GameRun.SetStatic(game.Game, "Fentaza.GameService.TTGameService+Achievement", "answers", false);
                // The failure text appears within 11 s, after "Signed in" had shown.
                Assert.Equal(new[] { "True", "Signed in", "Could not claim the reward" }, game.Values("call NotificationViewComponent.HideView\ncall AchievementManager.OnLoginClick\nframe 2\ncall Button@AchievementCollectButton.onClick.Invoke\nframe 2\nget AchievementAdapter.IsLogin\nget NotificationViewComponent.notificationText.text\nwait 11\nget NotificationViewComponent.notificationText.text"));
            }
        }

        [Fact]
        public void AnalyticsSendsTheSessionAndPlayEventsAndKeepsItsCountersAcrossStarts()
        {
            string save = GameRun.NewSave();
            using (GameRun game = GameRun.Booted(null, save))
            {
                // One play that ends in death, then pause, produces the startPlay and endPlay
                // events and stores the counters.
                game.Do("call PeriodicView.PeriodicCloseButton\ncall Button@UIPlayButton.onClick.Invoke\nwait 7\ncall CheatManager.KillPlayer\nwait 12\npause true");
                Assert.Contains("[TTAnalytics] userIdentifier {UTC:0, logTime:", game.Log);
                Assert.Contains("sessionID:1, sessionCount:1, dayCount:1, eventCounter:1}", game.Log);
                Assert.Contains("[TTAnalytics] startPlay {", game.Log);
                Assert.Contains("environment:Scifi, tankUsed:00, startCoin:888888888, startCounter:1", game.Log);
                Assert.Contains("[TTAnalytics] endPlay {", game.Log);
                Assert.Contains("loadOutUsed:None, highestCombo:1, enemyDestroyed:0", game.Log);
            }
            using (GameRun game = GameRun.Booted(null, save))
            {
                // On the second start the session id and count go to 2, while dayCount stays 1 and
                // eventCounter starts again at 1.
                Assert.Contains("sessionID:2, sessionCount:2, dayCount:1, eventCounter:1}", game.Log);
            }
        }

        [Fact]
        public void TheNotificationShowsEachTypeOnceOnTheStackAndHides()
        {
            using (GameRun game = Menu())
            {
                // Each ShowView replaces the text and sets the Notification state.
                Assert.Equal(new[] { "Sign-in failed", "True", "Could not claim the reward", "Notification", "Purchases restored" },
                    game.Values("call NotificationViewComponent.ShowView LoginFailed\nget NotificationViewComponent.notificationText.text\nget NotificationViewComponent.viewObj.activeSelf\ncall NotificationViewComponent.ShowView AchievementClaimFailed False\nget NotificationViewComponent.notificationText.text\nget StateManager.currentState\ncall NotificationViewComponent.ShowView RestoreSuccess\nget NotificationViewComponent.notificationText.text"));
                // A single HideView closes all shown types and returns the state to None.
                Assert.Equal(new[] { "None", "False" }, game.Values("call NotificationViewComponent.HideView\nframe\nget StateManager.currentState\nget NotificationViewComponent.viewObj.activeSelf"));
            }
        }

        [Fact]
        public void TheEssentialsRootIsMadeOnceAndACopyIsRemovedAfterALoad()
        {
            using (GameRun game = GameRun.Booted())
            {
                Type gameObject = game.Game.GetType("UnityEngine.GameObject");
                // A second root under the same name, kept across loads, is destroyed by the next
                // scene load. One preferences object remains, under "Essentials Game".
                object copy = Activator.CreateInstance(gameObject, "Essentials Game");
                game.Call("UnityEngine.Object", "DontDestroyOnLoad", copy);
                game.Do("load GameScene\nwait 1");
                Assert.True((bool)GameRun.Field(copy, "destroyed"));
                Array preferences = (Array)game.Game.GetType("UnityEngine.Object").GetMethod("FindObjectsOfType", new[] { typeof(Type) }).Invoke(null, new object[] { game.Game.GetType("TouchTankPreferences") });
                Assert.Single(preferences);
                Assert.Equal(new[] { "Essentials Game" }, game.Values("get TouchTankPreferences.transform.parent.name"));
            }
        }

        [Fact]
        public void ThePreferencesDemoStoresEachValueUnderTheTypedKeyAndReadsItBack()
        {
            using (GameRun game = new GameRun())
            {
                const string Press = "call DemoPreferences.menuButtons.{0}.components.1.onClick.Invoke\n";
                Assert.Equal(new[] { "{\"key 01\":10,\"key 02\":20}" }, game.Values("load DemoPreferences\nframe 2\ncall Text@Key.set_text mykey\n" + string.Format(Press, 8) + "get DemoPreferences.result.text"));
                // After the load tab opens, the menu holds 18 buttons.
                Assert.Equal(new[] { "18", "52" }, game.Values(string.Format(Press, 1) + "call Button@LoadTab.onClick.Invoke\nframe\nget DemoPreferences.menuButtons.Count\n" + string.Format(Press, 10) + "get DemoPreferences.result.text"));
            }
        }

        [Fact]
        public void TheAchievementTestSceneStartsTheSdkAndItsButtonsLog()
        {
            using (GameRun game = new GameRun())
            {
                game.Do("load TestAchievement\nframe 3\ncall TestAchievement.Login\ncall TestAchievement.TriggerAcheivement");
                // Loading this scene alone initialises TTCore.
                Assert.True((bool)game.Static("Fentaza.Core.TTCore", "initialized"));
                Assert.Contains("Trying to Login.", game.Log);
                Assert.Contains("Trying to Trigger Acheivement", game.Log);
            }
        }
    }
}

/*
 * Drives the game through GameRun scripts to check its service hooks: rewarded, interstitial,
 * banner and in-house ads; the distance and daily reward events; result sharing and its
 * screenshot; game-service sign-in; background reminders; package checks; and the test scenes. The
 * helpers do four jobs: write and read ES2 save entries directly as files, collect the sent
 * analytics events, close auto-opened views and script a run from the menu to the result screen.
 * Tests assert on the answers game.Values returns in script order, on the log and on statics read
 * by reflection. Each test owns its GameRun in a using block, and tests that need a prepared save
 * write its entries before constructing the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Ads, KadoSaku rewards, sharing, the result screenshot, sign-in, reminders, app checks, SDK test scenes.</summary>
    public class ServicesTests
    {
        /// <summary>Writes an ES2 value into a save folder, as the game's ES2.Save would.</summary>
        static void Es2(string save, string key, string json)
        {
            // The key is percent-escaped so any character it holds gives a valid file name; the
            // reading overload escapes the same way, so both agree on the path.
            Directory.CreateDirectory(Path.Combine(save, "ES2"));
            File.WriteAllText(Path.Combine(save, "ES2", Uri.EscapeDataString(key) + ".json"), json);
        }

        /// <summary>
        /// Returns the raw JSON stored for a key, so a test can check what the game persisted;
        /// File.ReadAllText throws if the key was never written.
        /// </summary>
        static string Es2(string save, string key)
        {
            return File.ReadAllText(Path.Combine(save, "ES2", Uri.EscapeDataString(key) + ".json"));
        }

        /// <summary>The "kadosaku" analytics events sent so far: source/state/feedback.</summary>
        static string[] KadosakuEvents(GameRun game)
        {
            List<string> found = new List<string>();
            // SentEvents is taken through reflection as a plain IList, so the loop needs no
            // reference to the game's event type; each entry's Name and Data come through
            // GameRun.Field.
            foreach (object e in (IList)game.Static("Fentaza.Analytics.TTAnalytics", "SentEvents"))
            {
                if ((string)GameRun.Field(e, "Name") != "kadosaku") continue;
                IDictionary data = (IDictionary)GameRun.Field(e, "Data");
                // Joins source, state and feedback with slashes, e.g. a distance request gives
                // distance120/KS_REQUEST/ON_REQUEST, so a whole sequence compares as one string
                // array.
                found.Add(data["sourceKS"] + "/" + data["stateKS"] + "/" + data["feedbackKS"]);
            }
            return found.ToArray();
        }

        /// <summary>Closes the views the menu or the result opened on their own (a prize to claim...).</summary>
        static void CloseViews(GameRun game)
        {
            // Pops at most three views, rechecking IsActiveUI before each, so a view that opens
            // another still ends closed while one that never closes cannot loop forever; each pop
            // waits a second to finish.
            for (int i = 0; i < 3 && game.Values("get StateManager.IsActiveUI")[0] == "True"; i++) game.Do("call StateManager.ForcePopActiveUI\nwait 1");
        }

        static void Play(GameRun game)
        {
            // A view left open would sit over the menu, so views are closed before the press.
            CloseViews(game);
            // Lowers the coin balance by a fixed amount so coin asserts start from a known figure:
            // the result test then reads 88, and the remote-config test reads 58 after a revive
            // priced at 30, since 88 - 30 = 58.
            game.Do("call GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed\nwait 1");
        }

        /// <summary>A run of 520 m from the menu to its result screen, the progress bar filled.</summary>
        static void RunToResult(GameRun game)
        {
            Play(game);
            // AddDistance runs 1.05 s into play and the player dies at once; the waits of 7.1 and
            // 10 s let the death sequence and the result screen, with its progress bar, finish
            // before its views are closed.
            game.Do("wait 1.05\ncall CheatManager.AddDistance\ncall CheatManager.KillPlayer\nwait 7.1\nwait 10");
            CloseViews(game);
        }

        /// <summary>How the ads stand-in's next rewarded video ends: watched to the end, or skipped.</summary>
        static void VideoEnds(GameRun game, bool watched)
        {
            // Writes endState on the nested RewardedVideo type by reflection, mapping watched to
            // enum value 1 and skipped to 0.
            GameRun.SetStatic(game.Game, "Fentaza.Ads.TTAds+RewardedVideo", "endState", Enum.ToObject(game.Game.GetType("Fentaza.Ads.Sandbox.VideoEndState"), watched ? 1 : 0));
        }

        [Fact]
        public void ARewardedVideoRevivesAndPaysOnlyWhenWatchedAndTheNextIsCachedAfterItCloses()
        {
            // Each State line in a script adds one answer, so the asserts below match answers to
            // lines by order.
            const string State = "get GameController.currentGameState";
            using (GameRun game = GameRun.InGame())
            {
                Play(game);
                game.Do("call CheatManager.KillPlayer\nwait 1.5");
                VideoEnds(game, false);
                // Skipped: the state is still Dead two frames after the tap and again 1.1 s later,
                // and IsVideoReady reads False while the video is out, so no revive is given.
                Assert.Equal(new[] { "Dead", "False", "Dead" }, game.Values("call GameUIManager.ReviveAdsButtonPressed\nframe 2\n" + State + "\nget AdsManager.IsVideoReady\nwait 1.1\n" + State));
                // Back from the video, the button takes a tap again; the next video was cached a second after the close.
                VideoEnds(game, true);
                // focus true brings the app back from the video; the next video is ready by then,
                // and a watched one revives the player, putting the state at Play two frames
                // later.
                Assert.Equal(new[] { "True", "Play" }, game.Values("focus true\nget AdsManager.IsVideoReady\ncall GameUIManager.ReviveAdsButtonPressed\nframe 2\n" + State));
            }
            using (GameRun game = GameRun.InGame())
            {
                RunToResult(game);
                VideoEnds(game, false);
                // A skipped video on the result screen pays nothing, so coins stay at 88, and its
                // button stays shown for another try.
                Assert.Equal(new[] { "88", "True" }, game.Values("call ResultManager.OnResultAdsButtonPressed\nwait 3\nget GameData.Coin\nget ResultManager.VideoAdsButton.activeSelf"));
            }
        }

        [Fact]
        public void AVideoIsCachedAtStartInterstitialAndBannerUseTheSameAds()
        {
            using (GameRun game = GameRun.InGame())
            {
                // Read straight after boot with no cache call, so the rewarded video must have
                // been cached by startup alone.
                Assert.Equal(new[] { "True" }, game.Values("get AdsManager.IsVideoReady"));

                // No interstitial is cached at start; after CacheAds it is ready two frames later.
                Assert.Equal(new[] { "False", "True" }, game.Values("get AdsManager.IsInterstitiaReady\ncall AdsManager.CacheAds Interstitial\nframe 2\nget AdsManager.IsInterstitiaReady"));
                // Showing uses up the cached ad, so readiness drops at once and reads True again
                // three frames later, by which time the log records the close.
                Assert.Equal(new[] { "False", "True" }, game.Values("call AdsManager.ShowInterstitialAds\nget AdsManager.IsInterstitiaReady\nframe 3\nget AdsManager.IsInterstitiaReady"));
                Assert.Contains("[TTAds] interstitial closed", game.Log);
                // A caller's close callback is told when the ad closes.
                bool closed = false;
                game.Do("call AdsManager.CacheAds Interstitial\nframe 2");
                // Passes a close callback and a null second argument through reflection, which a
                // text script line cannot carry.
                game.Call("AdsManager", "ShowInterstitialAds", (Action)(() => closed = true), null);
                game.Do("frame 3");
                Assert.True(closed);

                // A shown banner is ready two frames later, and DestroyBannerAds clears readiness
                // at once.
                Assert.Equal(new[] { "True", "False" }, game.Values("call AdsManager.ShowBannerAds\nframe 2\nget AdsManager.isBannerReady\ncall AdsManager.DestroyBannerAds\nget AdsManager.isBannerReady"));
                // A banner that finishes loading after a destroy request is destroyed again.
                Assert.Equal(new[] { "False" }, game.Values("call AdsManager.ShowBannerAds\ncall AdsManager.DestroyBannerAds\nframe 2\nget AdsManager.isBannerReady"));
            }
        }

        [Fact]
        public void TheHouseBannerChangesEveryFiveRealSecondsWhileShownAndOpensItsOwnLink()
        {
            using (GameRun game = GameRun.InGame())
            {
                Play(game);
                // Paused, time stands still, but the banner keeps its pace of real time.
                game.Do("call GameUIManager.PauseButtonPressed\nwait 2.5");
                HashSet<string> shown = new HashSet<string>();
                for (int i = 0; i < 6; i++)
                {
                    // The sprite name and the index are read together so the assert ties the shown
                    // sprite to bannerIndex.
                    string[] now = game.Values("get LocalBannerAdsManager.BannerSprite.sprite2D.name\nget LocalBannerAdsManager.bannerIndex");
                    Assert.Equal("LocalAds/banner_" + now[1], now[0]);
                    // Two seconds on both must be unchanged; the 3 s wait after completes a
                    // five-second step before the next pair.
                    Assert.Equal(now, game.Values("wait 2\nget LocalBannerAdsManager.BannerSprite.sprite2D.name\nget LocalBannerAdsManager.bannerIndex"));
                    shown.Add(now[0]);
                    game.Do("wait 3");
                }
                // Six reads five seconds apart, all while paused, must see more than one banner.
                Assert.True(shown.Count > 1);
                string index = game.Values("get LocalBannerAdsManager.bannerIndex")[0];
                game.Do("call LocalBannerAdsManager.OpenImageURL");
                // The opened link ends with the current index, so each banner opens its own page.
                Assert.Contains("OpenURL https://example.com/games/" + index, game.Log);
            }
        }

        [Fact]
        public void ARunOf120MetresShowsTheDistanceRewardAtMostThreeTimesADayAndThePointsShowIt()
        {
            string save = GameRun.NewSave();
            // The claim counter starts at 2 and the last trigger at now, so one more reward
            // reaches three on the same day.
            Es2(save, "last_daily_claim", "2");
            // The date goes in as a JSON string in the invariant culture's format.
            Es2(save, "date_last_trigger_kadosaku", Newtonsoft.Json.JsonConvert.SerializeObject(DateTime.Now.ToString(CultureInfo.InvariantCulture)));
            using (GameRun game = new GameRun(null, save))
            {
                // Lets the menu finish loading before the run starts.
                game.Do("wait 7");
                RunToResult(game);
                // The 520 m run passes 120 m, so one request and one successful reward are sent.
                Assert.Equal(new[] { "distance120/KS_REQUEST/ON_REQUEST", "distance120/KS_FEEDBACK/SUCCESS_GIVEREWARD" }, KadosakuEvents(game));
                // The counter went from 2 to 3.
                Assert.Equal("3", Es2(save, "last_daily_claim"));
                // Refreshes achievements so the points label is current before it is read.
                game.Call("DummyEvent+Achievement", "RefreshAchievement");
                Assert.Equal(new[] { "10" }, game.Values("get KadoSakuPointComponent.kadoSakuPoint.text"));
                // KadoPointList gives 10 for Distance 120, the same figure the label shows.
                Assert.Equal("10", game.Call("KadoPointList", "GetKadoSakuPoint", "Distance 120"));

                game.Do("call GameUIManager.OnRetryButtonPressed\nwait 2");
                RunToResult(game);
                // With the counter now at 3, the second 520 m run sends no new events, so the
                // total stays at the first run's two.
                Assert.Equal(2, KadosakuEvents(game).Length);
            }
        }

        [Fact]
        public void TheDailyRewardButtonIsOnWhenAFreshRewardIsReadyAndShowsADayLeftOnceClaimed()
        {
            string save = GameRun.NewSave();
            // The daily reward keeps its own prefixed counter and date; 53 hours back is over two
            // days, so a fresh reward is due.
            Es2(save, "kadosaku_daily_reward_last_daily_claim", "1");
            Es2(save, "kadosaku_daily_reward_date_last_trigger_kadosaku", Newtonsoft.Json.JsonConvert.SerializeObject(DateTime.Now.AddHours(-53).ToString(CultureInfo.InvariantCulture)));
            // CultureInfo.CurrentCulture is per thread and the test changes it, so the old value
            // is saved and restored in finally.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // The date was written in invariant format; running once under en-GB and once
                // under en-US checks it reads the same in both.
                CultureInfo.CurrentCulture = new CultureInfo("en-GB");
                using (GameRun game = new GameRun(null, save))
                {
                    // After boot the menu button is tappable and both exclamation marks show.
                    Assert.Equal(new[] { "True", "True", "True" }, game.Values("wait 7\nget KadoSakuDailyReward.menuDailyRewardButton.interactable\nget KadoSakuDailyReward.menuDailyRewardExclamation.activeSelf\nget KadoSakuRewardButton.exclamation.activeSelf"));
                    // Claiming disables the button, shows 23:59 left until the next reward and
                    // hides the menu mark within three frames.
                    Assert.Equal(new[] { "False", "23:59", "False" }, game.Values("call KadoSakuDailyReward.ShowDailyReward\nframe 3\nget KadoSakuDailyReward.menuDailyRewardButton.interactable\nget KadoSakuDailyReward.menuDailyRewardText.text\nget KadoSakuDailyReward.menuDailyRewardExclamation.activeSelf"));
                    Assert.Equal(new[] { "dailyReward/KS_REQUEST/ON_REQUEST", "dailyReward/KS_FEEDBACK/SUCCESS_GIVEREWARD" }, KadosakuEvents(game));
                    // The stored daily counter reads 1 after the claim.
                    Assert.Equal("1", Es2(save, "kadosaku_daily_reward_last_daily_claim"));

                    // Opening the reward panel clears both its mark and the saved flag.
                    Assert.Equal(new[] { "False", "False" }, game.Values("call KadoSakuRewardButton.RewardButtonClick\nget KadoSakuRewardButton.exclamation.activeSelf\nget GameData.isKadoSakuExclamationActive"));
                }
                // The next start, on a device set to another region, reads the claim's date the same.
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                using (GameRun game = new GameRun(null, save))
                {
                    // Under en-US the same saved claim still gives a disabled button with 23:59
                    // shown.
                    Assert.Equal(new[] { "False", "True", "23:59" }, game.Values("wait 7\nget KadoSakuDailyReward.menuDailyRewardButton.interactable\nget KadoSakuDailyReward.menuDailyRewardText.gameObject.activeSelf\nget KadoSakuDailyReward.menuDailyRewardText.text"));
                }
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void TheResultSharesItsScreenshotWithNoticesInstagramNeedsItsAppAndAnOpenViewBlocksSharing()
        {
            using (GameRun game = GameRun.InGame())
            {
                RunToResult(game);
                // Sharing shows Processing... at once and the success notice two frames later.
                Assert.Equal(new[] { "Processing...", "Shared successfully" }, game.Values("call ResultManager.OnFacebookSharePressed\nget NotificationViewComponent.notificationText.text\nframe 2\nget NotificationViewComponent.notificationText.text"));
                // The success notice is still open, so the next share does nothing.
                Assert.Equal(new[] { "Shared successfully" }, game.Values("call ResultManager.OnTwitterSharePressed\nget NotificationViewComponent.notificationText.text"));

                // HideView and a frame clear the earlier notice so this share is not blocked;
                // without Instagram installed it stops with a notice.
                Assert.Equal(new[] { "The app to share with is not installed" }, game.Values("call NotificationViewComponent.HideView\nframe\ncall ResultManager.OnInstagramSharePressed\nget NotificationViewComponent.notificationText.text"));
                ((HashSet<string>)game.Static("UnityEngine.AndroidJavaObject", "installedPackages")).Add("com.instagram.android");
                Assert.Equal(new[] { "Processing...", "Shared successfully" }, game.Values("call NotificationViewComponent.HideView\nframe\ncall ResultManager.OnInstagramSharePressed\nget NotificationViewComponent.notificationText.text\nframe 2\nget NotificationViewComponent.notificationText.text"));
            }
        }

        [Fact]
        public void TwoSecondsAfterTheEndTheScreenshotHoldsTheHighScoreAndTheBadge()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The badge sprite is set at boot, before any run.
                Assert.Equal(new[] { "Badge/badge_google" }, game.Values("get ScreenShotSystem.Badge.sprite.name"));
                Play(game);
                game.Do("call CheatManager.AddScore\ncall CheatManager.KillPlayer\nwait 7.1");
                // 7.1 s after death no screenshot exists yet.
                Assert.Null(game.Static("ScreenShotSystem", "PostImage"));
                // 2.1 s later the image is 600 by 400, the text holds the score of 1000 from
                // AddScore, and the frame used to draw it is hidden again.
                Assert.Equal(new[] { "600", "400", "1000", "False" }, game.Values("wait 2.1\nget ScreenShotSystem.PostImage.width\nget ScreenShotSystem.PostImage.height\nget ScreenShotSystem.resultTextToShare.text\nget ScreenShotSystem.ScreenshotFrame.activeSelf"));
                // The next end's screenshot replaces the last one, which is released.
                object first = game.Static("ScreenShotSystem", "PostImage");
                game.Do("call GameUIManager.OnRetryButtonPressed\nwait 2");
                Play(game);
                game.Do("call CheatManager.KillPlayer\nwait 7.1\nwait 2.1");
                Assert.NotSame(first, game.Static("ScreenShotSystem", "PostImage"));
                // The old image's destroyed flag is read by reflection to confirm it was released.
                Assert.True((bool)GameRun.Field(first, "destroyed"));
            }
        }

        [Fact]
        public void ThePlayGamesButtonShowsOnlyWhileSignedOutAndTheLeaderboardOpensOnceSignedIn()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The button is found before sign-in so its visibility can be read after it.
                object button = game.Find("GameServiceComponent");
                // Before sign-in the leaderboard refuses to show.
                game.Do("call LeaderboardAdapter.ShowView board\nframe 2");
                Assert.Contains("[TTLeaderboard] board not shown", game.Log);
                // The press shows Processing... at once; two frames later the success notice
                // appears and the local user is authenticated.
                Assert.Equal(new[] { "Processing..." }, game.Values("call GameServiceComponent.ButtonPressed\nget NotificationViewComponent.notificationText.text"));
                Assert.Equal(new[] { "Success Login Goggle Play Service", "True" }, game.Values("frame 2\nget NotificationViewComponent.notificationText.text\nget UnityEngine.Social.localUser.authenticated"));
                // gameObject and activeSelf are read by reflection since the test holds the button
                // only as an object.
                object go = button.GetType().GetProperty("gameObject").GetValue(button);
                Assert.False((bool)go.GetType().GetProperty("activeSelf").GetValue(go));
                game.Do("call LeaderboardAdapter.ShowView board\nframe 2");
                Assert.Contains("[TTLeaderboard] board shown", game.Log);
            }
        }

        [Fact]
        public void GoingToTheBackgroundSchedulesTheRemindersAndComingBackClearsThem()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The dictionary is keyed by reminder id; the same object is asserted empty after
                // resume, so it is cleared in place.
                IDictionary scheduled = (IDictionary)game.Static("Fentaza.NativeNotification.TTNativeNotification", "scheduled");
                // Going to the background schedules the reminders.
                game.Do("pause true");
                DateTime lastPlay = (DateTime)game.Static("GameData", "LastPlay");
                object comeBack = scheduled[1];
                // Reminder 1 fires exactly one day after the last play time.
                Assert.Equal(lastPlay.AddDays(1), comeBack.GetType().GetProperty("FireDate").GetValue(comeBack));
                Assert.True(scheduled.Contains(2));
                Assert.Contains("[TTNativeNotification] 1 at ", game.Log);
                game.Do("pause false");
                // Coming back clears every scheduled reminder.
                Assert.Empty(scheduled);
            }
        }

        [Fact]
        public void ThePackageCheckerAnswersFromThisPlatformAndMoreGamesOpensTheDeveloperPage()
        {
            using (GameRun game = GameRun.InGame())
            {
                // The answer comes from the installed-package set, so the same call reads True
                // once the name is added.
                Assert.Equal(new[] { "False" }, game.Values("call PackageChecker.isPackageInstalled com.example.app example"));
                ((HashSet<string>)game.Static("UnityEngine.AndroidJavaObject", "installedPackages")).Add("com.example.app");
                Assert.Equal(new[] { "True" }, game.Values("call PackageChecker.isPackageInstalled com.example.app example"));
                game.Do("call ButtonMoreGames.ButtonClick");
                // More Games opens the developer's page on the Google Play store.
                Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", game.Log);
            }
        }

        [Fact]
        public void TheTestScenesShowAVideoInitTheCoreSendAnEventAndTellIfAnAppIsInstalled()
        {
            // A plain GameRun is used because each test scene is loaded by its own load line.
            using (GameRun game = new GameRun())
            {
                // Caches, waits two frames, then plays a video; the log shows it finished and
                // closed.
                game.Do("load TestAdsScene\nframe\ncall TestAdsScene.CacheAds\nframe 2\ncall TestAdsScene.CallAdsByPlatform\nframe 2");
                Assert.Contains("[TTAds] rewarded video FinishedAndClosed", game.Log);
                // Init runs two frames before the analytics event is triggered.
                game.Do("load TestTTP\nframe\ncall TestTTP.InitTTP\nframe 2\ncall TestTTP.TriggerAnalytic");
                Assert.Contains("init TT  done", game.Log);
                Assert.Contains("[TTAnalytics] testAnalytic {logTime:", game.Log);
                // No package was added, so the test scene reports the app as not installed.
                Assert.Equal(new[] { "Dagelan Cermat in not installed" }, game.Values("load TestPackageChecker\nframe\nget test.DisplayText.text"));
            }
        }
    }
}

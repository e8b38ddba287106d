/*
 * Tests for the screens layered over the game: the view stack in StateManager, the result screen
 * and missions, the transition frames, language and sound settings, tips and hints, credits and
 * the rate-us offer. Like the run tests, each test drives a GameRun with newline-separated
 * commands and compares the returned strings. Tests that check kept settings call GameRun.NewSave
 * first and open two hosts in turn on the same save. The second host must show the choice made in
 * the first.
 */
using System;
using Xunit;

namespace Tests
{
    /// <summary>The view stack, the result screen, transitions, rate-us, language, sound, hints, credits.</summary>
    public class ScreensTests
    {
        /// <summary>
        /// Script line that reads the game state.
        /// </summary>
        const string State = "get GameController.currentGameState";

        [Fact]
        public void ViewsStackUpBlockPlayAndBackClosesTheTopOrOffersToQuit()
        {
            using (GameRun game = GameRun.InGame())
            {
                // An open notification marks the UI as active and blocks the play button, leaving
                // the game at MainMenu.
                Assert.Equal(new[] { "True", "Notification", "MainMenu" }, game.Values("call NotificationViewComponent.ShowView Hello True\nget StateManager.IsActiveUI\nget StateManager.currentState\ncall GameUIManager.MainMenuPressed\n" + State));
                // Escape closes a notification opened with True.
                Assert.Equal(new[] { "False", "False" }, game.Values("key Escape\nframe 2\nget StateManager.IsActiveUI\nget NotificationViewComponent.viewObj.activeSelf"));

                object selection = game.Find("SelectionView");
                int answered = 0;
                // This overload takes two callbacks, so it is invoked directly rather than through
                // a script line.
                selection.GetType().GetMethod("ShowView", new[] { typeof(string), typeof(Action), typeof(Action) })
                    .Invoke(selection, new object[] { "Sure?", (Action)(() => answered = 1), (Action)(() => answered = 2) });
                Assert.Equal(new[] { "SelectionView", "Sure?" }, game.Values("get StateManager.currentState\nget SelectionView.textSelection.text"));
                // Yes runs the first callback and empties the view stack.
                Assert.Equal(new[] { "None" }, game.Values("call SelectionView.ButtonYes\nget StateManager.currentState"));
                Assert.Equal(1, answered);

                // A notification opened with False stays open through Escape.
                Assert.Equal(new[] { "Notification" }, game.Values("call NotificationViewComponent.ShowView Wait False\nkey Escape\nframe 2\nget StateManager.currentState"));
                // It closes only through HideView.
                Assert.Equal(new[] { "None" }, game.Values("call NotificationViewComponent.HideView\nframe\nget StateManager.currentState"));

                // Back with no view open offers the exit view.
                Assert.Equal(new[] { "Exit", "True" }, game.Values("call BackButtonComponent.OnBackButtonClick\nget StateManager.currentState\nget ExitView.viewObj.activeSelf"));
                Assert.Equal(new[] { "None" }, game.Values("call ExitView.ButtonNo\nget StateManager.currentState"));
                // Escape then Yes quits the application, and the log shows no load of the game
                // scene.
                game.Do("key Escape\nframe 2\ncall ExitView.ButtonYes\nscene");
                Assert.Contains("Application.Quit", game.Log);
                Assert.DoesNotContain("GameScene", game.Log);
            }
        }
    
        [Fact]
        public void TheResultKeepsRecordsFillsTheMissionsAndUnlocksTheNextStage()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Adds score and distance, ends the run, and waits until the result screen
                // appears.
                game.Do("wait 2.05\ncall CheatManager.AddScore\ncall CheatManager.AddDistance\ncall CheatManager.KillPlayer\nwait 7.1");
                // The distance is 20 from play plus 500 from the cheat, giving 520. That becomes
                // the longest distance, and 1000 becomes a new high score.
                Assert.Equal(new[] { "True", "1000", "True", "520", "520 M" },
                    game.Values("get GameUIManager.ResultScreen.activeSelf\nget GameData.HighScore\nget ResultManager.NewHighScoreNotification.activeSelf\nget GameData.LongestDistance\nget ResultManager.resultDistance.text"));
                // Ten seconds on, the result has filled a mission, advanced the environment to
                // Stage2, and offers continue and video buttons.
                Assert.Equal(new[] { "1", "Stage2", "20", "1980 M", "True", "True" }, game.Values(@"wait 10
get GameData.scoreIteration
get GameData.currentEnvironment
get GameData.lastProgress
get ResultManager.progressionScore.text
get ResultManager.ContinueButton.activeSelf
get ResultManager.VideoAdsButton.activeSelf"));
                // The video reward takes coins from 88 to 288 and hides its button.
                Assert.Equal(new[] { "288", "False" }, game.Values("call ResultManager.OnResultAdsButtonPressed\nwait 3\nget GameData.Coin\nget ResultManager.VideoAdsButton.activeSelf"));
                // Retry reloads the game scene at the main menu with the coins kept.
                Assert.Equal(new[] { "GameScene", "MainMenu", "288" }, game.Values("call GameUIManager.OnRetryButtonPressed\nwait 2\nscene\n" + State + "\nget GameData.Coin"));
            }
        }

        [Fact]
        public void PastTheLastMissionTheResultPaysItsPrizeAndTheGachaButtonOpensTheGacha()
        {
            using (GameRun game = GameRun.Playing())
            {
                // 141 distance cheats before the kill carry progress past the last mission. The
                // long wait lets the result screen step through all of them.
                game.Do("wait 1\n" + string.Concat(System.Linq.Enumerable.Repeat("call CheatManager.AddDistance\n", 141)) + "call CheatManager.KillPlayer\nwait 7.1\nwait 45");
                // Six iterations, Stage7, and coins at 288 after the prize is paid.
                Assert.Equal(new[] { "6", "Stage7", "288", "True" }, game.Values("get GameData.scoreIteration\nget GameData.currentEnvironment\nget GameData.Coin\nget ResultManager.ContinueButton.activeSelf"));
                // With 288 coins the gacha button leaves the game scene loaded.
                Assert.Equal(new[] { "GameScene" }, game.Values("call ResultManager.OnResultGachaButtonPressed\nwait 2\nscene"));
                // With 1000 more coins the same button loads the gacha scene.
                Assert.Equal(new[] { "GachaScene" }, game.Values("call GameplayEventsManager.ChangeCoin 1000\ncall ResultManager.OnResultGachaButtonPressed\nwait 2\nscene"));
            }
        }
    
        [Fact]
        public void TransitionsCloseTheFramesWithTheirSoundsAndReopenThemWithOrWithoutALoad()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The upper frame rests at 720 while open; the home button enters the Transition
                // state.
                Assert.Equal(new[] { "720", "Transition" }, game.Values("get TransitionManager.FrameUp.transform.localPosition.y\ncall GameUIManager.HomeButtonPressed\nframe\n" + State));
                // By 0.4 s the frame has closed to 0 and the state is MainMenu.
                Assert.Equal(new[] { "0", "MainMenu" }, game.Values("wait 0.4\nget TransitionManager.FrameUp.transform.localPosition.y\n" + State));
                // 1.5 s later the frame is back at 720.
                Assert.Equal(new[] { "720" }, game.Values("wait 1.5\nget TransitionManager.FrameUp.transform.localPosition.y"));
                string sounds = game.Values("get DarkTonic.MasterAudio.MasterAudio.PlayedSounds")[0];
                // The close sound played before the last open sound.
                Assert.True(sounds.IndexOf("SFX/SFX_CloseFrame") < sounds.LastIndexOf("SFX/SFX_OpenFrame"));

                // A timed transition closes the frames for about 0.5 s without loading a scene,
                // then reopens them.
                Assert.Equal(new[] { "0", "GameScene", "720" }, game.Values("call TransitionManager.TimeTransition 0.5\nwait 0.9\nget TransitionManager.FrameUp.transform.localPosition.y\nscene\nwait 1.5\nget TransitionManager.FrameUp.transform.localPosition.y"));
            }
        }

        [Fact]
        public void TheLanguageToggleSwitchesTermsTitleAndButtonAndTheSavedLanguageComesBack()
        {
            // The save is shared by both hosts below.
            string save = GameRun.NewSave();
            using (GameRun game = new GameRun(null, save))
            {
                // The host starts from the splash, so seven seconds pass before reading.
                game.Do("wait 7");
                Assert.Equal(new[] { "ENGLISH", "ENGLISH", "False", "Tip 1" }, game.Values("get I2.Loc.LocalizationManager.CurrentLanguage\nget LocalizeButtonEvent.localizeButtonText.text\nget GameUIManager.JapanTitle.activeSelf\ncall I2.Loc.ScriptLocalization.Get TIPS1"));
                // The toggle switches to Japanese in the data, the button text and the title art,
                // and the tip term changes with it.
                Assert.Equal(new[] { "JAPANESE", "JAPANESE", "True", "ヒント1" }, game.Values("call LocalizeButtonEvent.OnLocalizeToggleButtonPressed\nframe\nget GameData.CurrentGameLanguage\nget LocalizeButtonEvent.localizeButtonText.text\nget GameUIManager.JapanTitle.activeSelf\ncall I2.Loc.ScriptLocalization.Get TIPS1"));
                // A pause is sent before this host closes.
                game.Do("pause true");
            }
            using (GameRun game = new GameRun(null, save))
            {
                // The second host, on the same save, comes back in Japanese.
                Assert.Equal(new[] { "JAPANESE", "JAPANESE" }, game.Values("wait 7\nget I2.Loc.LocalizationManager.CurrentLanguage\nget LocalizeButtonEvent.localizeButtonText.text"));
            }
        }
    
        [Fact]
        public void SoundTogglesMuteTheirGroupsShowTheirIndicatorsAndAreKeptAndGameEventsPlaySounds()
        {
            string save = GameRun.NewSave();
            using (GameRun game = new GameRun(null, save))
            {
                game.Do("wait 7");
                // GrabGroup returns the group name with " (muted)" appended once the group is
                // muted.
                Assert.Equal(new[] { "BGM", "False" }, game.Values("call DarkTonic.MasterAudio.MasterAudio.GrabGroup BGM\nget AudioManager.BGMDisabledObj.activeSelf"));
                // The BGM button mutes the group, shows its disabled marker, clears the active
                // flag and shows its own image.
                Assert.Equal(new[] { "BGM (muted)", "True", "False", "True" }, game.Values("call SoundObj@BGMButton.OnChangeSoundClick\ncall DarkTonic.MasterAudio.MasterAudio.GrabGroup BGM\nget AudioManager.BGMDisabledObj.activeSelf\nget AudioManager.isBgmActive\nget SoundObj@BGMButton.imageSprite.gameObject.activeSelf"));
                // Unmuting after a stage change is followed by the Stage2 music playing. The
                // button is then toggled again, leaving BGM muted.
                Assert.Contains("BGM/Stage2BGM", game.Values("call GameplayEventsManager.ChangeEnvironment Stage2\ncall SoundObj@BGMButton.OnChangeSoundClick\nget DarkTonic.MasterAudio.MasterAudio.PlayingSounds\ncall SoundObj@BGMButton.OnChangeSoundClick")[0]);
                // SFX toggles separately: muted once, then unmuted below.
                Assert.Equal(new[] { "SFX (muted)", "True" }, game.Values("call SoundObj@SFXButton.OnChangeSoundClick\ncall DarkTonic.MasterAudio.MasterAudio.GrabGroup SFX\nget AudioManager.SFXDisabledObj.activeSelf"));
                Assert.Equal(new[] { "SFX", "False" }, game.Values("call SoundObj@SFXButton.OnChangeSoundClick\ncall DarkTonic.MasterAudio.MasterAudio.GrabGroup SFX\nget AudioManager.SFXDisabledObj.activeSelf"));
                // Coin and spread pick-ups play their sounds with SFX on.
                game.Do("call GameplayEventsManager.PlayerGetPowerUp Coin\ncall GameplayEventsManager.PlayerGetPowerUp Spread");
                string sounds = game.Values("get DarkTonic.MasterAudio.MasterAudio.PlayedSounds")[0];
                Assert.Contains("SFX/SFX_Coin", sounds);
                Assert.Contains("SFX/PickUp_PowerUp", sounds);
                // A pause is sent before this host closes.
                game.Do("pause true");
            }
            using (GameRun game = new GameRun(null, save))
            {
                // The second host keeps BGM muted and SFX on.
                Assert.Equal(new[] { "BGM (muted)", "SFX", "True" }, game.Values("wait 7\ncall DarkTonic.MasterAudio.MasterAudio.GrabGroup BGM\ncall DarkTonic.MasterAudio.MasterAudio.GrabGroup SFX\nget AudioManager.BGMDisabledObj.activeSelf"));
            }
        }

        [Fact]
        public void ChatterTipsAndTutorialHintsAppearWhenTheirCodeSays()
        {
            using (GameRun game = GameRun.Playing())
            {
                // A spread pick-up in the first frame sets a tip label.
                Assert.StartsWith("Tip ", game.Values("frame\ncall GameplayEventsManager.PlayerGetPowerUp Spread\nget TipsRandomize.tipsLabel.text")[0]);
                // At 4.5 s neither the dialog nor the shoot tutorial is shown.
                Assert.Equal(new[] { "False", "False" }, game.Values("wait 4.5\nget DialogManager.isShowDialog\nget TutorialManager.ShootTutorial.enabled"));
                // A second later a dialog line is showing, the shoot tutorial runs, and the
                // power-up tutorial is still off.
                string[] later = game.Values("wait 1\nget DialogManager.uiDialogText.text\nget DialogManager.dialogTween.enabled\nget TutorialManager.ShootTutorial.enabled\nget TutorialManager.PowerUpTutorial.enabled");
                Assert.StartsWith("Dialog ", later[0]);
                Assert.Equal(new[] { "True", "True", "False" }, new[] { later[1], later[2], later[3] });
                // Two seconds on, the power-up tutorial is running and play was never paused.
                Assert.Equal(new[] { "True", "Play" }, game.Values("wait 2\nget TutorialManager.PowerUpTutorial.enabled\n" + State));
            }
        }

        [Fact]
        public void TheCreditsScrollAtTheirSpeedVerticallyOrHorizontally()
        {
            using (GameRun game = GameRun.InGame())
            {
                float y = game.Number("AutoScrollComponent@CreditsVERTICAL.rectTransform.anchoredPosition.y");
                float x = game.Number("AutoScrollComponent@CreditsHORIZONTAL.rectTransform.anchoredPosition.x");
                // Ten frames move each scroller 20 units along its own axis.
                game.Do("frame 10");
                Assert.Equal(y + 20f, game.Number("AutoScrollComponent@CreditsVERTICAL.rectTransform.anchoredPosition.y"), 3);
                Assert.Equal(x + 20f, game.Number("AutoScrollComponent@CreditsHORIZONTAL.rectTransform.anchoredPosition.x"), 3);
                // The vertical scroller does not drift sideways.
                Assert.Equal(0f, game.Number("AutoScrollComponent@CreditsVERTICAL.rectTransform.anchoredPosition.x"), 3);
                game.Do("frame 1000");
                // After 1000 more frames, which at that rate is 2000 units, the horizontal
                // position is still within 0 to 2000.
                Assert.InRange(game.Number("AutoScrollComponent@CreditsHORIZONTAL.rectTransform.anchoredPosition.x"), 0f, 2000f);
            }
        }
    
        [Fact]
        public void EveryFifthPlayTheRateUsOfferShowsOverTheGarageAndRatingIsRemembered()
        {
            using (GameRun game = GameRun.InGame())
            {
                // Coins are dropped to 88 so every play skips the loadout.
                game.Do("call GameplayEventsManager.ChangeCoin -888888800");
                for (int run = 1; run <= 5; run++)
                {
                    // Each pass plays, dies, waits through the end, and opens the tank shop.
                    game.Do("call GameUIManager.MainMenuPressed\ncall CheatManager.KillPlayer\nwait 7.1\ncall CurrentTankShopView.ShowView\nwait 6");
                    if (run == 5) break;
                    // On the third play a starter-pack offer covers the shop. Escape then Yes
                    // dismisses it back to tank selection.
                    if (run == 3)
                        Assert.Equal(new[] { "StarterPack", "SelectTank" }, game.Values("get StateManager.currentState\nkey Escape\nframe 2\ncall SelectionView.ButtonYes\nframe\nget StateManager.currentState"));
                    Assert.Equal(new[] { "SelectTank" }, game.Values("get StateManager.currentState"));
                    // Closes the shop and retries for the next play.
                    game.Do("key Escape\nframe 2\ncall GameUIManager.OnRetryButtonPressed\nwait 2");
                }
                // On the fifth play the rate-us view is on top.
                Assert.Equal(new[] { "5", "RateUs", "True" }, game.Values("get GameData.PlayCount\nget StateManager.currentState\nget RateUsView.gameObject.activeSelf"));
                // Rating opens the store link, marks the player as rated, and shows a thank-you
                // notification.
                game.Do("call RateUsView.ButtonRateUs");
                Assert.Contains("OpenURL https://go.onelink.me/YOUR_ONELINK_ID?pid=rateus_android", game.Log);
                Assert.Equal(new[] { "True", "Notification", "Thank you for your rating." }, game.Values("get GameData.isPlayerRateUs\nget StateManager.currentState\nget NotificationViewComponent.notificationText.text"));
            }
        }
    }
}

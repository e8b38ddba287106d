using System;
using Xunit;

namespace Tests
{
    /// <summary>The view stack, the result screen, transitions, rate-us, language, sound, hints, credits.</summary>
    public class ScreensTests
    {
        const string State = "get GameController.currentGameState";

        [Fact]
        public void ViewsStackUpBlockPlayAndBackClosesTheTopOrOffersToQuit()
        {
            using (GameRun game = GameRun.InGame())
            {
                Assert.Equal(new[] { "True", "Notification", "MainMenu" }, game.Values("call NotificationViewComponent.ShowView Hello True\nget StateManager.IsActiveUI\nget StateManager.currentState\ncall GameUIManager.MainMenuPressed\n" + State));
                Assert.Equal(new[] { "False", "False" }, game.Values("key Escape\nframe 2\nget StateManager.IsActiveUI\nget NotificationViewComponent.viewObj.activeSelf"));

                object selection = game.Find("SelectionView");
                int answered = 0;
                selection.GetType().GetMethod("ShowView", new[] { typeof(string), typeof(Action), typeof(Action) })
                    .Invoke(selection, new object[] { "Sure?", (Action)(() => answered = 1), (Action)(() => answered = 2) });
                Assert.Equal(new[] { "SelectionView", "Sure?" }, game.Values("get StateManager.currentState\nget SelectionView.textSelection.text"));
                Assert.Equal(new[] { "None" }, game.Values("call SelectionView.ButtonYes\nget StateManager.currentState"));
                Assert.Equal(1, answered);

                Assert.Equal(new[] { "Notification" }, game.Values("call NotificationViewComponent.ShowView Wait False\nkey Escape\nframe 2\nget StateManager.currentState"));
                Assert.Equal(new[] { "None" }, game.Values("call NotificationViewComponent.HideView\nframe\nget StateManager.currentState"));

                Assert.Equal(new[] { "Exit", "True" }, game.Values("call BackButtonComponent.OnBackButtonClick\nget StateManager.currentState\nget ExitView.viewObj.activeSelf"));
                Assert.Equal(new[] { "None" }, game.Values("call ExitView.ButtonNo\nget StateManager.currentState"));
                game.Do("key Escape\nframe 2\ncall ExitView.ButtonYes\nscene");
                Assert.Contains("Application.Quit", game.Log);
                Assert.DoesNotContain("GameScene", game.Log);
            }
        }
    
        static GameRun Playing()
        {
            GameRun game = GameRun.InGame();
            game.Do("call GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed");
            return game;
        }

        [Fact]
        public void TheResultKeepsRecordsFillsTheMissionsAndUnlocksTheNextStage()
        {
            using (GameRun game = Playing())
            {
                game.Do("wait 2.05\ncall CheatManager.AddScore\ncall CheatManager.AddDistance\ncall CheatManager.KillPlayer\nwait 7.1");
                Assert.Equal(new[] { "True", "1000", "True", "520", "520 M" },
                    game.Values("get GameUIManager.ResultScreen.activeSelf\nget GameData.HighScore\nget ResultManager.NewHighScoreNotification.activeSelf\nget GameData.LongestDistance\nget ResultManager.resultDistance.text"));
                Assert.Equal(new[] { "1", "Stage2", "20", "1980 M", "True", "True" }, game.Values(@"wait 10
get GameData.scoreIteration
get GameData.currentEnvironment
get GameData.lastProgress
get ResultManager.progressionScore.text
get ResultManager.ContinueButton.activeSelf
get ResultManager.VideoAdsButton.activeSelf"));
                Assert.Equal(new[] { "288", "False" }, game.Values("call ResultManager.OnResultAdsButtonPressed\nwait 3\nget GameData.Coin\nget ResultManager.VideoAdsButton.activeSelf"));
                Assert.Equal(new[] { "GameScene", "MainMenu", "288" }, game.Values("call GameUIManager.OnRetryButtonPressed\nwait 2\nscene\n" + State + "\nget GameData.Coin"));
            }
        }

        [Fact]
        public void PastTheLastMissionTheResultPaysItsPrizeAndTheGachaButtonOpensTheGacha()
        {
            using (GameRun game = Playing())
            {
                game.Do("wait 1\n" + string.Concat(System.Linq.Enumerable.Repeat("call CheatManager.AddDistance\n", 141)) + "call CheatManager.KillPlayer\nwait 7.1\nwait 45");
                Assert.Equal(new[] { "6", "Stage7", "288", "True" }, game.Values("get GameData.scoreIteration\nget GameData.currentEnvironment\nget GameData.Coin\nget ResultManager.ContinueButton.activeSelf"));
                Assert.Equal(new[] { "GameScene" }, game.Values("call ResultManager.OnResultGachaButtonPressed\nwait 2\nscene"));
                Assert.Equal(new[] { "GachaScene" }, game.Values("call GameplayEventsManager.ChangeCoin 1000\ncall ResultManager.OnResultGachaButtonPressed\nwait 2\nscene"));
            }
        }
    }
}

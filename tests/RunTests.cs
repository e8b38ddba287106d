using Xunit;

namespace Tests
{
    /// <summary>The game scene's run, driven as a player would through the host.</summary>
    public class RunTests
    {
        const string State = "get GameController.currentGameState";

        [Fact]
        public void PlayButtonOffersTheLoadoutWhenCoinsAllowAndPauseFollowsButtonsEscapeAndFocus()
        {
            using (GameRun game = GameRun.InGame())
            {
                Assert.Equal(new[] { "MainMenu" }, game.Values(State));
                Assert.Equal(new[] { "LoadOut", "True" }, game.Values("call GameUIManager.MainMenuPressed\nframe\n" + State + "\nget GameUIManager.LoadOutBox.gameObject.activeSelf"));
                Assert.Equal(new[] { "Play", "1" }, game.Values("wait 6\n" + State + "\nget Time.timeScale"));
                Assert.Equal(new[] { "Pause", "0", "True" }, game.Values("call GameUIManager.PauseButtonPressed\n" + State + "\nget Time.timeScale\nget GameUIManager.PauseFrame.gameObject.activeSelf"));
                Assert.Equal(new[] { "Play", "1", "False" }, game.Values("call GameUIManager.ResumeButtonPressed\nwait 1\n" + State + "\nget Time.timeScale\nget GameUIManager.PauseFrame.gameObject.activeSelf"));
                Assert.Equal(new[] { "Pause", "Play" }, game.Values("key Escape\nframe 2\n" + State + "\nkey Escape\nframe 2\n" + State));
                Assert.Equal(new[] { "Pause" }, game.Values("focus false\n" + State));
                Assert.DoesNotContain("Exception", game.Log);
            }
            using (GameRun game = GameRun.InGame())
            {
                Assert.Equal(new[] { "Play", "False" }, game.Values("call GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed\nframe\n" + State + "\nget GameUIManager.LoadOutBox.gameObject.activeSelf"));
            }
        }
    }
}

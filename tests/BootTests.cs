using Xunit;

namespace Tests
{
    public class BootTests
    {
        [Fact]
        public void BootGoesFromSplashThroughLoadingAndNewsToTheGameScene()
        {
            using (GameRun game = new GameRun())
            {
                string[] values = game.Values(@"
get PreSplashManager.SplashImage.color.a
wait 1.6
get PreSplashManager.SplashImage.color.a
wait 2.0
scene
wait 1.4
get LoadingManager.currentTask
get LoadingManager.textProgress.text
wait 0.6
get NewsView.newsGameobjectList.Count
get NewsView.objNoNews.activeSelf
get StateManager.currentState
wait 6
scene
");
                Assert.DoesNotContain("Exception", game.Log);
                Assert.Contains("[TTAnalytics] initKadosaku", game.Log);
                // Splash alpha goes from 0 to 1 within 1.6 s. Loading ends on task 4 at 100%, one
                // news item shows, and 6 s later the game scene loads.
                Assert.Equal(new[] { "0", "1", "SplashScene", "4", "100%", "1", "False", "News", "GameScene" }, values);
            }
        }

        [Fact]
        public void AStartUpStepThatNeverAnswersEndsThroughTheQueueTimeout()
        {
            using (GameRun game = new GameRun(g => GameRun.SetStatic(g, "Fentaza.Core.TTCore", "answers", false)))
            {
                // With TTCore never answering, no task has finished after 10 s, yet the game scene
                // still loads.
                string[] values = game.Values("wait 10\nget LoadingManager.currentTask\nwait 6\nscene");
                Assert.DoesNotContain("Exception", game.Log);
                Assert.Equal(new[] { "0", "GameScene" }, values);
            }
        }
    }
}

using System;
using Xunit;

namespace Tests
{
    public class BootTests
    {
        static string[] Lines(string output)
        {
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void BootGoesFromSplashThroughLoadingAndNewsToTheGameScene()
        {
            string output = new GameRun().Run(@"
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
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("[TTAnalytics] initKadosaku", output);
            string[] lines = Lines(output);
            string[] expected = { "0", "1", "SplashScene", "4", "100%", "1", "False", "News", "GameScene" };
            Assert.Equal(expected, Array.FindAll(lines, l => !l.StartsWith("[")));
        }

        [Fact]
        public void AStartUpStepThatNeverAnswersEndsThroughTheQueueTimeout()
        {
            string output = new GameRun().Run(@"
wait 10
get LoadingManager.currentTask
wait 6
scene
", game => GameRun.SetStatic(game, "Fentaza.Core.TTCore", "answers", false));
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[] { "0", "GameScene" }, Array.FindAll(Lines(output), l => !l.StartsWith("[")));
        }
    }
}

/*
 * Drives a game run through GameRun scripts, with one command per line (press, wait, call, get,
 * load, frame), and checks the strings, numbers or log it returns. Each test opens its own run in
 * a using block, so the run is disposed once the asserts finish.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The run as the stand-ins and the host's game scene give it: pooled shells, contacts, pool items, particles.</summary>
    public class StandInTests
    {
        [Fact]
        public void AReusedShellFliesAsFastAsTheFirstAtTheSameBarrelAngle()
        {
            using (GameRun game = GameRun.Playing())
            {
                // The shot is charged for half a second, then released, and one frame passes
                // before the shell's speed is read.
                const string shot = "press\nwait 0.5\nrelease\nframe\nget Bullet@Bullet_Player.thisRigidbody.velocity.magnitude";
                string[] first = game.Values(shot);
                // A three-second wait comes before the same shot is fired again, and that second
                // shell's speed must equal the first.
                Assert.Equal(first, game.Values("wait 3\n" + shot));
            }
        }

        [Fact]
        public void AShotgunShellThatHitsATankDestroysItOnce()
        {
            using (GameRun game = GameRun.Playing())
            {
                // Grants the shotgun power-up, then presses and releases the power-up bullet
                // button 0.19 seconds apart.
                game.Do("call GameplayEventsManager.PlayerGetPowerUp Shotgun\nwait 2.6\ncall UIEventListener@PowerUpBulletButton.OnPress true\nwait 0.19\ncall UIEventListener@PowerUpBulletButton.OnPress false\nwait 1");
                // After the hit, the multiplier label must read 2 and the log must hold no
                // exception.
                Assert.Equal(new[] { "2" }, game.Values("get GameCollisionManager.MultiplierLabel.text"));
                Assert.DoesNotContain("Exception", game.Log);
            }
        }

        [Fact]
        public void InALaterStageSpawnedEnemiesTheirShellsAndCheckpointsWearItsSprites()
        {
            using (GameRun game = GameRun.InGame())
            {
                game.Do("call GameplayEventsManager.ChangeEnvironment Stage2\nload GameScene\nwait 1\ncall GameplayEventsManager.ChangeCoin -888888800\ncall GameUIManager.MainMenuPressed\nwait 3.1");
                Assert.Equal(new[] { "Enemy/Enemy_Stage2_0", "Enemy/Enemy_Stage2_12" }, game.Values("get EnemySpriteChanger.BodySprite.0.sprite.name\nget BulletSpriteChanger.BodySprite.sprite.name"));
                // The checkpoint sprite is read only after a further 0.7 seconds.
                Assert.Equal(new[] { "Stage/Stage2_2" }, game.Values("wait 0.7\nget SpriteChanger.thisSpriteRenderer.sprite.name"));
            }
        }

        [Fact]
        public void TheFloatingParticlesMoveAheadOnceTheCameraHasPassedThem()
        {
            using (GameRun game = GameRun.Playing())
            {
                const string sprite = "EnvironmentChangeManager.Random1.transform.position.x";
                float x = game.Number(sprite);
                // Enumerable.Repeat joins fifteen shield calls, each followed by a one-second
                // wait, so about fifteen seconds pass.
                game.Do(string.Concat(Enumerable.Repeat("call GameplayEventsManager.PlayerGetPowerUp Shield\nwait 1\n", 15)));
                float camera = game.Number("Camera.main.transform.position.x");
                // Passes only if the camera is more than 10 units past the particle's first x and
                // the particle now lies ahead of the camera. The message shows both numbers.
                Assert.True(camera > x + 10f && game.Number(sprite) > camera, x + " " + camera);
            }
        }
    }
}

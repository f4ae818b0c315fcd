/*
 * Plays the arcade level on the shared game. The first test sweeps the camera across the whole
 * level at each difficulty, checks which entities came to life, then kills the boss and waits for
 * the end screen; the second holds the camera still during the boss warning.
 */
using Microsoft.Xna.Framework;
using Shmup_GL;
using Xunit;

namespace Hawkwing.Tests
{
    public class LevelTests
    {
        [Theory]
        [InlineData(GameManager.DiffMode.Easy)]
        [InlineData(GameManager.DiffMode.Kaiju)]
        public void EveryEntityOfTheLevelWakesAndTheBossDeathEndsIt(GameManager.DiffMode _difficulty)
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                GameManager.Players[0].HasMoved = false;
                GameManager.Difficulty = _difficulty;
                Level level = GameManager.Level;
                // The last scroll position: 16 times the level width, less the screen width.
                int end = 16 * level.Width - RenderingManager.ScreenSize.X;

                //Jump the camera a screen at a time, a second of play on each
                for (int scroll = 0; scroll < end; scroll += 320)
                {
                    level.CamScrollPosition = scroll;
                    _game.Updates(60);
                    _game.Frames(1);
                }
                level.CamScrollPosition = end;
                // Up to 30 more seconds for the boss to appear, BossID being -1 while there is
                // none.
                for (int i = 0; i < 30 && level.BossID == -1; i++)
                {
                    _game.Updates(60);
                }
                _game.Frames(1);

                foreach (Entity entity in level.Entities)
                {
                    // An entity belongs to the difficulty if its Difficulty is at or below it;
                    // values above Hard also accept every difficulty up to Difficulty - 3, e.g. 3
                    // accepts 0 through the second clause.
                    bool forThisDifficulty = _difficulty >= (GameManager.DiffMode)entity.Difficulty
                        || (entity.Difficulty > (int)GameManager.DiffMode.Hard && _difficulty <= (GameManager.DiffMode)(entity.Difficulty - 3));
                    Assert.Equal(forThisDifficulty, entity.HasLived);
                }
                Assert.Equal(EntityType.BossCyberStrugg, level.Entities[level.BossID].Type);

                // Takes all the boss's life in one hit.
                level.Entities[level.BossID].Hurt(level.Entities[level.BossID].Life);
                for (int i = 0; i < 30 && GameManager.GameState == GameManager.GState.GameArcade; i++)
                {
                    _game.Updates(60);
                    _game.Frames(1);
                }
                Assert.Equal(GameManager.GState.EndArcade, GameManager.GameState);
            });
        }

        [Fact]
        public void DuringTheBossWarningNothingFollowsTheStillCamera()
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                //The ship only moves once its intro is over
                _game.Updates(180);
                Level level = GameManager.Level;
                // Without the warning's hold, a scroll of 1 a frame would move the camera.
                level.CameraScrollFrameValue = 1;
                GameManager.SubMode = GameManager.SMode.Speech_WarningBoss;
                GameManager.SubModeTimer = 0;
                int camera = level.CamScrollPosition;
                float shipX = GameManager.Players[0].Position.X;

                _game.Updates(60);

                Assert.Equal(camera, level.CamScrollPosition);
                Assert.Equal(shipX, GameManager.Players[0].Position.X);
            });
        }
    }
}

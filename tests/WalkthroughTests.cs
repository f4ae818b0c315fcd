/*
 * Plays each part of the game with the keyboard on the running game from Harness, asserting
 * GameManager.GameState after the presses: boot to the title, the attract loop of intro, demo and
 * credits, the main menu and its rows, arcade start, play, pause, game over, level end with score
 * entry, story mode and options. Long timed screens are crossed with WaitFor, which moves
 * StateTimer close to its limit and checks that the state changes only once the limit is passed.
 * One test calls Game.Draw through reflection to compare a normal and a half-turned frame, and
 * another reads a private field of the credits screen. GameManager and SaveManager are static, so
 * tests that change the ranking, brightness, difficulty or player colour set them back at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shmup_GL;
using Xunit;
using GState = Shmup_GL.GameManager.GState;

namespace Hawkwing.Tests
{
    /// <summary>Each part of the game played through with the keyboard, as a player does; long waits skip the clock</summary>
    public class WalkthroughTests
    {
        /// <summary>
        /// Read back to check that leaving Options wrote the brightness to disk.
        /// </summary>
        private static readonly string SaveFile = Path.Combine(Harness.SaveFolder, "Hawkwing", "Savegame.gre");

        /// <summary>Skips the clock to just before _seconds: the state stays, then _next comes</summary>
        private static void WaitFor(TestGame _game, float _seconds, GState _next)
        {
            // Example for 11 s: StateTimer becomes 10.75, six frames must stay short of the limit
            // with the state unchanged, then 0.3 s carries the timer past 11 s and _next must have
            // taken over.
            GState state = GameManager.GameState;
            GameManager.StateTimer = _seconds - 0.25f;
            _game.Frames(6);
            Assert.Equal(state, GameManager.GameState);
            _game.Seconds(0.3f);
            Assert.Equal(_next, GameManager.GameState);
        }

        [Fact]
        public void WindowShowsTheSmallTargetScaledUp()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.PressStart, _game);

                // The back buffer is 1280 by 720, four times the 320 by 180 render target in each
                // direction, so the small target is scaled up to fill the window.
                Color[] pixels = new Color[1280 * 720];
                _game.GraphicsDevice.GetBackBufferData(pixels);

                Assert.Equal("HAWKWING BUILD 1.0", _game.Window.Title);
                Assert.Equal(1280, _game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(720, _game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal(new Rectangle(0, 0, 320, 180), RenderingManager.RTScreen1.Bounds);
                // More than ten distinct colours shows that a picture was drawn rather than one
                // flat fill.
                Assert.True(new HashSet<Color>(pixels).Count > 10);

                //A half turn shows the same picture upside down around the window's centre
                MethodInfo draw = typeof(Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance);
                draw.Invoke(_game, new object[] { new GameTime() });
                _game.GraphicsDevice.GetBackBufferData(pixels);
                // Rotation 2 is the half turn; it goes back to 0 right after the draw so later
                // frames are upright.
                SaveManager.Data.Rotation = 2;
                draw.Invoke(_game, new object[] { new GameTime() });
                SaveManager.Data.Rotation = 0;
                Color[] turned = new Color[1280 * 720];
                _game.GraphicsDevice.GetBackBufferData(turned);
                int same = 0;
                for (int i = 0; i < pixels.Length; i++)
                {
                    // A half turn maps pixel i to the one at the other end of the buffer, index
                    // Length - 1 - i: pixel 0 at the top left pairs with 921599 at the bottom
                    // right.
                    Color other = turned[pixels.Length - 1 - i];
                    // A pair counts as the same when its summed channel difference is under 24,
                    // and more than 95% of pixels must match, which leaves room for small
                    // differences between the two draws.
                    same += Math.Abs(pixels[i].R - other.R) + Math.Abs(pixels[i].G - other.G) + Math.Abs(pixels[i].B - other.B) < 24 ? 1 : 0;
                }
                Assert.True(same > pixels.Length * 0.95, same + " pixels match");
            });
        }

        [Fact]
        public void BootGoesFromRomCheckThroughLanguageAndIntroToTheTitle()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.RomCheck, _game);

                // The rom check lasts 11 s before Language; Space picks the language and moves to
                // Intro, and after a second of intro Space skips to the title, where Space again
                // opens the menu with the keyboard as player one.
                WaitFor(_game, 11f, GState.Language);
                _game.Press(Keys.Space);
                Assert.Equal(GState.Intro, GameManager.GameState);
                _game.Seconds(1f);
                _game.Press(Keys.Space);
                Assert.Equal(GState.PressStart, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
                Assert.Equal(-1, InputManager.P1PadId);
            });
        }

        [Fact]
        public void TitleCyclesIntroDemoIntroCreditsEveryThirtyOneSeconds()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.PressStart, _game);

                // Attract loop: 31 s on the title, 26 s of intro and back to the title, which the
                // second time leads to the demo; after 30 s of demo and another intro round the
                // title leads to the credits, which run 166.5 s back to the title.
                WaitFor(_game, 31f, GState.Intro);
                WaitFor(_game, 26f, GState.PressStart);
                WaitFor(_game, 31f, GState.Demo);
                // The camera must move over 20 frames, showing the demo really plays the level.
                int camera = GameManager.Level.CamScrollPosition;
                _game.Frames(20);
                Assert.True(GameManager.Level.CamScrollPosition > camera);
                WaitFor(_game, 30f, GState.PressStart);
                WaitFor(_game, 31f, GState.Intro);
                WaitFor(_game, 26f, GState.PressStart);
                WaitFor(_game, 31f, GState.Credits);
                WaitFor(_game, 166.5f, GState.PressStart);
            });
        }

        [Fact]
        public void MainMenuOpensTheChosenRowAndBackReturnsToTheTitle()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.MainMenu, _game);

                // Fire on row 2 leaves the menu where it is; two more Down presses reach row 4,
                // Options, and Escape steps back to the menu and then the title.
                _game.Press(Keys.Down, 2);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
                _game.Press(Keys.Down, 2);
                _game.Press(Keys.Space);
                Assert.Equal(GState.Options, GameManager.GameState);
                _game.Press(Keys.Escape);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
                _game.Press(Keys.Escape);
                Assert.Equal(GState.PressStart, GameManager.GameState);
            });
        }

        [Fact]
        public void ArcadeGoesThroughHowToPlayAndPlayerSelectIntoTheGame()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.MainMenu, _game);

                // Row 0 selects arcade and shows HowToPlay; three fire presses keep that screen
                // and the fourth moves on to PlayerSelect.
                _game.Press(Keys.Space);
                Assert.Equal(GState.HowToPlay, GameManager.GameState);
                Assert.Equal(GameManager.GMode.Arcade, GameManager.GameMode);
                _game.Press(Keys.Space, 3);
                Assert.Equal(GState.HowToPlay, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.PlayerSelect, GameManager.GameState);
                // Right at PlayerSelect picks colour 1, which is set back to 0 at the end since
                // GameManager keeps it for later tests.
                _game.Press(Keys.Right);
                Assert.Equal(1, GameManager.P1ColorId);
                _game.Press(Keys.Space);
                Assert.Equal(GState.GameArcade, GameManager.GameState);
                GameManager.P1ColorId = 0;
            });
        }

        [Fact]
        public void ShipFliesInThenMovesFiresBombsAndDodges()
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                Player ship = GameManager.Players[0];

                // After 1.2 s the level has scrolled; the ship's X is taken relative to the
                // camera, and half a second of Right must move it more than 30 pixels on screen.
                _game.Seconds(1.2f);
                Assert.True(GameManager.Level.CamScrollPosition > 0);
                float x = ship.Position.X - GameManager.Level.CamScrollPosition;
                _game.Seconds(0.5f, Keys.Right);
                Assert.True(ship.Position.X - GameManager.Level.CamScrollPosition > x + 30);
                // Space fires a bullet owned by player 0, LeftAlt spends one POW capsule and
                // LeftControl starts a dodge.
                _game.Frames(6, Keys.Space);
                Assert.Contains(GameManager.Bullets, _bullet => _bullet.IsAlive && _bullet.OwnerID == 0);
                int capsules = ship.POWCapsules;
                _game.Frames(2, Keys.LeftAlt);
                Assert.Equal(capsules - 1, ship.POWCapsules);
                _game.Frames(2, Keys.LeftControl);
                Assert.True(ship.IsDodging);
            });
        }

        [Fact]
        public void LevelEndTalliesThenRecordsInitialsThenCreditsThenRanking()
        {
            Harness.Run(_game =>
            {
                SaveManager.SetDefaultScores();
                Harness.StartArcade(_game);
                // ExitLevel ends the level at once; the recorded score ends above 60000 and lands
                // in row 1, and the presses below enter CAA with the last Space leaving entry for
                // the credits.
                GameManager.Players[0].Score = 60000;

                GameManager.Level.ExitLevel();
                _game.Frames(2);
                Assert.Equal(GState.EndArcade, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.ScoreRecord, GameManager.GameState);
                _game.Press(Keys.Right, 2);
                _game.Press(Keys.Space);
                _game.Press(Keys.Right);
                _game.Press(Keys.Space);
                _game.Press(Keys.Right);
                _game.Press(Keys.Space, 2);
                Assert.Equal(GState.Credits, GameManager.GameState);
                Assert.Equal("CAA", SaveManager.Data.Scores[1].Name);
                Assert.True(SaveManager.Data.Scores[1].Points > 60000);
                // From the credits, fire opens the ranking and fire again returns to the main
                // menu.
                _game.Press(Keys.Space);
                Assert.Equal(GState.Scores, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);

                // The ranking is reset and saved so the CAA entry does not stay for later tests.
                SaveManager.SetDefaultScores();
                SaveManager.Save();
            });
        }

        [Fact]
        public void StoryBriefsThenTheShipChoosesHardThenDebriefsToCredits()
        {
            Harness.Run(_game =>
            {
                GameManager.GameMode = GameManager.GMode.Story;
                Harness.Enter(GState.StoryBriefing, _game);

                // Two fire presses get through the briefing into GameStory with no level loaded;
                // 1.1 s later the difficulty chooser speech has started.
                _game.Press(Keys.Space, 2);
                Assert.Equal(GState.GameStory, GameManager.GameState);
                Assert.Equal(GameManager.SMode.NoLevel, GameManager.SubMode);
                _game.Seconds(1.1f);
                Assert.Equal(GameManager.SMode.Speech_DifficlutyChooser, GameManager.SubMode);
                // SubModeTimer at 3.9 lets 0.2 s end the speech; holding Down for 0.5 s moves the
                // choice to Hard, and TimeLapsed at 9.9 s lets 0.2 s close the chooser into the
                // level fade-in.
                GameManager.SubModeTimer = 3.9f;
                _game.Seconds(0.2f);
                Assert.Equal(GameManager.SMode.DifficultyChooser, GameManager.SubMode);
                _game.Seconds(0.5f, Keys.Down);
                GameManager.Level.TimeLapsed = TimeSpan.FromSeconds(9.9);
                _game.Seconds(0.2f);
                Assert.Equal(GameManager.SMode.LevelFadeIn, GameManager.SubMode);
                Assert.Equal(GameManager.DiffMode.Hard, GameManager.Difficulty);

                // After the level ends, six fire presses and 3.1 s go through the debrief to the
                // credits, which carry the hard ending as their sub mode; fire then returns to the
                // title.
                GameManager.Level.ExitLevel();
                _game.Frames(2);
                Assert.Equal(GState.EndStory, GameManager.GameState);
                _game.Press(Keys.Space, 6);
                _game.Seconds(3.1f);
                Assert.Equal(GState.Credits, GameManager.GameState);
                Assert.Equal(GameManager.SMode.EndLevelHard, GameManager.SubMode);
                _game.Press(Keys.Space);
                Assert.Equal(GState.PressStart, GameManager.GameState);

                // Set back to 0 after this run chose Hard.
                SaveManager.Data.ArcadeDifficulty = 0;
            });
        }

        [Fact]
        public void EscapePausesThenResumeRestartAndQuitWork()
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                _game.Seconds(0.5f);

                // Ten frames in the pause must leave TimeLapsed unchanged; Space on the pause
                // menu's first row resumes and time moves on again.
                _game.Press(Keys.Escape);
                Assert.Equal(GState.Pause, GameManager.GameState);
                TimeSpan frozen = GameManager.Level.TimeLapsed;
                _game.Frames(10);
                Assert.Equal(frozen, GameManager.Level.TimeLapsed);
                _game.Press(Keys.Space);
                Assert.Equal(GState.GameArcade, GameManager.GameState);
                Assert.True(GameManager.Level.TimeLapsed > frozen);

                // Down then fire restarts the level, shown by TimeLapsed falling below the frozen
                // value; on the next pause, Up then fire quits to the main menu.
                _game.Press(Keys.Escape);
                _game.Press(Keys.Down);
                _game.Press(Keys.Space);
                Assert.Equal(GState.GameArcade, GameManager.GameState);
                Assert.True(GameManager.Level.TimeLapsed < frozen);

                _game.Press(Keys.Escape);
                _game.Press(Keys.Up);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
            });
        }

        [Fact]
        public void LastLifeLostGivesGameOverAndRetryRestartsTheLevel()
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                Player ship = GameManager.Players[0];
                _game.Seconds(2.1f);
                SpriteAnimation shot = new SpriteAnimation("Default", true, 0.1f, "bullet00_0");
                ship.Lives = 0;

                // Lives at 0 makes this the last life; a bullet with zero velocity is created at
                // the ship's position so the next frame registers the hit.
                GameManager.FireBullet(ship.Position.ToPoint(), Vector2.Zero, 0, 0, false, false, shot, shot, 0, BulletType.Classic, false, 2f, new Rectangle(0, 0, 8, 8), 1);
                _game.Frames(1);
                Assert.True(ship.IsDying);
                // The death runs 2.1 s before GameOver; fire retries the level with the ship alive
                // and the full number of arcade lives.
                _game.Seconds(2.1f);
                Assert.Equal(GState.GameOver, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.GameArcade, GameManager.GameState);
                Assert.True(ship.IsAlive);
                Assert.Equal(GameManager.DifficultyConstants.PlayerArcadeLives, ship.Lives);
            });
        }

        [Fact]
        public void ScoresRowShowsTheRankingAndFireReturnsToTheMenu()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.MainMenu, _game);

                // Row 3 of the main menu opens the ranking.
                _game.Press(Keys.Down, 3);
                _game.Press(Keys.Space);
                Assert.Equal(GState.Scores, GameManager.GameState);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
            });
        }

        [Fact]
        public void OptionsRowsChangeTheirSettingAndBackSaves()
        {
            Harness.Run(_game =>
            {
                // Saving first makes the file match memory; ZZZ is then put into row 0 in memory
                // only, so the reset row can be seen replacing it.
                SaveManager.Save();
                int brightness = SaveManager.Data.Brightness;
                SaveManager.Data.Scores[0].Name = "ZZZ";
                Harness.Enter(GState.Options, _game);

                // Row 1 sets the window size: Right changes the back buffer to 1024 wide and Left
                // brings back 1280.
                _game.Press(Keys.Down);
                _game.Press(Keys.Right);
                Assert.Equal(1024, _game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                _game.Press(Keys.Left);
                Assert.Equal(1280, _game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                // Four more rows reach row 5, brightness, which Left lowers by one.
                _game.Press(Keys.Down, 4);
                _game.Press(Keys.Left);
                Assert.Equal(brightness - 1, SaveManager.Data.Brightness);
                // Row 11 resets the ranking: the first fire leaves ZZZ in place and the second
                // brings back AAA; row 12 returns to the menu and writes the lowered brightness to
                // the save file.
                _game.Press(Keys.Down, 6);
                _game.Press(Keys.Space);
                Assert.Equal("ZZZ", SaveManager.Data.Scores[0].Name);
                _game.Press(Keys.Space);
                Assert.Equal("AAA", SaveManager.Data.Scores[0].Name);
                _game.Press(Keys.Down);
                _game.Press(Keys.Space);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
                Assert.Contains("<Brightness>" + (brightness - 1) + "</Brightness>", File.ReadAllText(SaveFile));

                //Leaving with back saves as well
                Harness.Enter(GState.Options, _game);
                // Options opens again on the first row, so Down five times reaches brightness;
                // Right undoes the earlier Left and Escape saves it too.
                _game.Press(Keys.Down, 5);
                _game.Press(Keys.Right);
                _game.Press(Keys.Escape);
                Assert.Equal(GState.MainMenu, GameManager.GameState);
                Assert.Contains("<Brightness>" + brightness + "</Brightness>", File.ReadAllText(SaveFile));

                // Restores the brightness read at the start and saves it, keeping the file as it
                // was for later tests.
                SaveManager.Data.Brightness = brightness;
                SaveManager.Save();
            });
        }

        [Fact]
        public void CreditsScrollThenReturnToTheTitle()
        {
            Harness.Run(_game =>
            {
                Harness.Enter(GState.MainMenu, _game);

                _game.Press(Keys.Down, 5);
                _game.Press(Keys.Space);
                Assert.Equal(GState.Credits, GameManager.GameState);
                // scroll is a private field of ScreenCredits, read by reflection from the screen
                // instance that Harness.Screens() returns under the key Credits.
                FieldInfo scroll = typeof(ScreenCredits).GetField("scroll", BindingFlags.NonPublic | BindingFlags.Instance);
                // With StateTimer at 10 s and 12 more frames, the scroll must lie between 76 and
                // 79, a range that allows for frame timing; WaitFor then checks the credits last
                // 166.5 s.
                GameManager.StateTimer = 10f;
                _game.Frames(12);
                Assert.InRange((int)scroll.GetValue(Harness.Screens()["Credits"]), 76, 79);
                WaitFor(_game, 166.5f, GState.PressStart);
            });
        }
    }
}

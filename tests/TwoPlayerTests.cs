/*
 * Plays two-player sessions where one player is on a game pad: the pad is a virtual joystick
 * attached through SDL2 functions imported from the native library, and the game sees it once
 * PumpEvents runs. The first test joins the pad as player two, moves that ship, sends both players
 * through score entry and then unplugs the pad; the second checks that fire pressed while player
 * two dies, in arcade or story mode, leaves the death running and the life count as it was. Both
 * tests write InputManager's pad ids and the shared players, and their cleanup returns player two
 * to its fly-in and sets P2PadId to -2 before the next test runs.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shmup_GL;
using Xunit;
using GState = Shmup_GL.GameManager.GState;

namespace Hawkwing.Tests
{
    /// <summary>
    /// Player 2 on a game pad: an SDL virtual controller attached in the SDL the game loaded, opened by MonoGame's GamePad
    /// when its events are pumped. Its buttons follow SDL_GameControllerButton: A 0, Back 4, Start 6, DPad up/down/left/right 11-14.
    /// </summary>
    public class TwoPlayerTests
    {
        /// <summary>
        /// A Linux shared library name, so these imports bind to SDL2 on that platform.
        /// </summary>
        private const string Sdl = "libSDL2-2.0.so.0";
        private const int A = 0, Right = 14;
        /// <summary>
        /// Static so Pad can reach the joystick opened inside the test's lambda; the handle stays
        /// open until the finally block closes it.
        /// </summary>
        private static IntPtr pad;

        [DllImport(Sdl)]
        private static extern int SDL_SetHint(string _name, string _value);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickAttachVirtual(int _type, int _axes, int _buttons, int _hats);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickDetachVirtual(int _index);

        [DllImport(Sdl)]
        private static extern IntPtr SDL_JoystickOpen(int _index);

        [DllImport(Sdl)]
        private static extern void SDL_JoystickClose(IntPtr _joystick);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickSetVirtualButton(IntPtr _joystick, int _button, byte _value);

        /// <summary>Holds a pad button for _frames, then releases it</summary>
        private static void Pad(TestGame _game, int _button, int _frames = 2)
        {
            // PumpEvents after the press and after the release lets the game's GamePad polling see
            // each new button state before frames run; the two frames with the button up keep
            // back-to-back Pad calls apart as separate presses.
            SDL_JoystickSetVirtualButton(pad, _button, 1);
            _game.PumpEvents();
            _game.Frames(_frames);
            SDL_JoystickSetVirtualButton(pad, _button, 0);
            _game.PumpEvents();
            _game.Frames(2);
        }

        [Fact]
        public void PadJoinsAsPlayerTwoThenBothRecordTheirInitials()
        {
            Harness.Run(_game =>
            {
                SaveManager.SetDefaultScores();
                // Lets SDL deliver joystick events while the test window lacks focus.
                SDL_SetHint("SDL_JOYSTICK_ALLOW_BACKGROUND_EVENTS", "1");
                // Type 1 is SDL_JOYSTICK_TYPE_GAMECONTROLLER, with 6 axes, 15 buttons so the DPad
                // indices up to 14 exist, and no hats; the returned device index is used both to
                // open and later to detach it.
                int index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
                pad = SDL_JoystickOpen(index);
                _game.PumpEvents();
                // MonoGame lists the first pad it opens as PlayerIndex.One, although in the game
                // it plays as player two.
                Assert.True(GamePad.GetState(PlayerIndex.One).IsConnected);
                try
                {
                    Harness.Enter(GState.PressStart, _game);

                    // The first Space takes player one on the keyboard, shown by P1PadId -1; five
                    // more Space presses reach PlayerSelect.
                    _game.Press(Keys.Space);
                    Assert.Equal(-1, InputManager.P1PadId);
                    _game.Press(Keys.Space, 5);
                    Assert.Equal(GState.PlayerSelect, GameManager.GameState);
                    // Pressing A on the pad at PlayerSelect joins it as player two with pad id 0
                    // without leaving the screen; the next Space starts the game with both ships.
                    Pad(_game, A);
                    Assert.Equal(0, InputManager.P2PadId);
                    Assert.Equal(GState.PlayerSelect, GameManager.GameState);
                    _game.Press(Keys.Space);
                    Assert.Equal(GState.GameArcade, GameManager.GameState);
                    Assert.True(GameManager.Players[0].HasMoved && GameManager.Players[1].HasMoved);
                    _game.Updates(60);
                    // Measured against CamScrollPosition because the camera scrolls while Right is
                    // held for 15 frames, so only the ship's own movement counts.
                    float x = GameManager.Players[1].Position.X - GameManager.Level.CamScrollPosition;
                    Pad(_game, Right, 15);
                    Assert.True(GameManager.Players[1].Position.X - GameManager.Level.CamScrollPosition > x + 10);

                    // ExitLevel ends the level with these scores; the final asserts expect each
                    // player's recorded score to come out above the value set here.
                    GameManager.Players[0].Score = 60000;
                    GameManager.Players[1].Score = 50000;
                    GameManager.Level.ExitLevel();
                    _game.Frames(2);
                    _game.Press(Keys.Space);
                    Assert.Equal(GState.ScoreRecord, GameManager.GameState);
                    //P1 on the keyboard: CAA, ready; then P2 on the pad, still free to choose: BAA, ready, fire leaves
                    _game.Press(Keys.Right, 2);
                    _game.Press(Keys.Space);
                    _game.Press(Keys.Right);
                    _game.Press(Keys.Space);
                    _game.Press(Keys.Right);
                    _game.Press(Keys.Space);
                    // The last A after the three Right-and-A rounds is the fire that leaves score
                    // entry for the credits.
                    for (int i = 0; i < 3; i++)
                    {
                        Pad(_game, Right);
                        Pad(_game, A);
                    }
                    Pad(_game, A);
                    Assert.Equal(GState.Credits, GameManager.GameState);
                    Assert.Contains(SaveManager.Data.Scores, _score => _score.Name == "CAA" && _score.Points > 60000);
                    Assert.Contains(SaveManager.Data.Scores, _score => _score.Name == "BAA" && _score.Points > 50000);
                }
                finally
                {
                    //Player 2 leaves (back in its fly-in, where it reads no device), the pad is unplugged
                    GameManager.Level.StartNewLife(1, true);
                    // Both tests end with P2PadId at -2, and the ranking is reset and saved so the
                    // initials entered here do not stay on disk.
                    InputManager.P2PadId = -2;
                    SaveManager.SetDefaultScores();
                    SaveManager.Save();
                    // The handle is closed before the device is detached, and a last PumpEvents
                    // lets MonoGame notice the removal that the assert after the block checks.
                    SDL_JoystickClose(pad);
                    SDL_JoystickDetachVirtual(index);
                    _game.PumpEvents();
                }
                Assert.False(GamePad.GetState(PlayerIndex.One).IsConnected);
            });
        }

        [Theory]
        [InlineData(GameManager.GMode.Arcade, GState.GameArcade)]
        [InlineData(GameManager.GMode.Story, GState.GameStory)]
        public void FireWhilePlayerTwoDiesDoesNotCutTheDeathShort(GameManager.GMode _mode, GState _state)
        {
            Harness.Run(_game =>
            {
                // The mode is set before Enter so the game state is entered in the mode under
                // test.
                GameManager.GameMode = _mode;
                Harness.Enter(_state, _game);
                GameManager.ReloadCurrentLevel(true);
                //Player 1 on a pad, the keyboard joins as player 2
                InputManager.P1PadId = 0;
                // With player one on pad 0, this keyboard Space joins as player two, shown by
                // P2PadId -1.
                _game.Press(Keys.Space);
                Assert.Equal(-1, InputManager.P2PadId);
                Player two = GameManager.Players[1];
                int lives = two.Lives;
                // Player two is made vulnerable and killed, then Space, its fire button, is
                // pressed during the death.
                two.IsInvincible = false;
                two.KilledBy(true);

                _game.Press(Keys.Space);
                bool dying = two.IsDying && !two.IsAlive;

                // The dying flag is taken right after the press but asserted only after the
                // cleanup, so the players and pad ids are restored even when a check fails.
                GameManager.Level.StartNewLife(1, true);
                two.HasMoved = false;
                InputManager.P1PadId = -1;
                InputManager.P2PadId = -2;
                Assert.True(dying);
                Assert.Equal(lives, two.Lives);
            });
        }
    }
}

/*
 * Runs the attract-mode demo: the level draws behind a blinking INSERT COIN line, and the screen
 * hands over to the press-start state either on a fresh A, Start or Back press from any polled pad
 * or once the state timer passes 30 seconds. Update requests a one-second fade at 29 seconds and
 * switches on a later frame. Each ChangeGameState also advances LoopNumber and moves the level
 * camera, so successive demo runs start from different scroll positions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    public class ScreenDemo : GameScreen
    {
        /// <summary>
        /// Set when the fade-out starts so FadeOut is requested once per run; ChangeGameState
        /// clears it again.
        /// </summary>
        private bool fadeToOther;
        public int LoopNumber;


        public ScreenDemo()
        {
        }


        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            if (!_gotFocus) { return; }

            // Keep the demo at 30 seconds.
            if (GameManager.StateTimer >= 29)
            {
                if (!fadeToOther)
                {
                    ScreenManager.FadeOut(1f);
                    fadeToOther = true;
                }
                else
                {
                    if (GameManager.StateTimer > 30)
                    {
                        ChangeGameState(GameManager.GState.PressStart);
                    }
                }
            }

            start1Pressed = false;
            escPressed = false;

            // Pad ids -1 through 3 are all polled, so a press on any of them can end the demo.
            for (int padid = -1; padid < 4; padid++)
            {
                if (InputManager.IsPressingA(padid, true) || InputManager.IsPressingStart(padid, true))
                {
                    start1Pressed = true;
                }
            }
            for (int padid = -1; padid < 4; padid++)
            {
                if (InputManager.IsPressingBack(padid, true))
                {
                    escPressed = true;
                }
            }

            // Only a rising edge counts; ResetState and ChangeGameState arm the was flags, so a
            // button already held on arrival does nothing until it is released and pressed again.
            if (!wasStart1Pressed && start1Pressed || !wasEscPressed && escPressed)
            {
                ChangeGameState(GameManager.GState.PressStart);
            }

            // Keep these Down buttons in memory.
            wasStart1Pressed = start1Pressed;
            wasEscPressed = escPressed;
        }


        public override void Draw(GameTime _gameTime)
        {
            GameManager.Level.Draw(_gameTime);

            // Shown for the last 1 s of each 1.5 s cycle: a timer of 2.0 leaves a remainder of 0.5
            // (hidden), while 2.3 leaves 0.8 (shown).
            if (GameManager.StateTimer % 1.5f > 0.5f)
            {
                hudStringSize = RenderingManager.HudFont.MeasureString("INSERT COIN");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "INSERT COIN", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 148), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
        }


        public override void ResetState()
        {
            // Prevent weird carry states.
            wasStart1Pressed = true;
            wasEscPressed = true;
        }


        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(1f);
            ShmupGame.AudioManager.Play(Sounds.SoundTitleImpact);
            fadeToOther = false;

            // Looping.
            LoopNumber = (LoopNumber + 1) % 4;
            // LoopNumber cycles 1, 2, 3, 0, giving scroll positions 2560, 4608, 6656 and then back
            // to 512.
            GameManager.Level.CamScrollPosition = 512 + 2048 * LoopNumber;

            // Prevent weird carry states.
            wasStart1Pressed = true;
            wasEscPressed = true;
        }
    }
}

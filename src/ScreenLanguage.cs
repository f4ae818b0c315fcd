/*
 * Shows a five-entry language list with flags behind a highlight bar, and moves to the Intro state
 * on a fresh A or Start press from any polled pad. Up and down presses from any pad play the
 * menu-move sound, using the same hold-to-repeat timing as the game-over menu. ChangeGameState
 * fades in over 0.2 s, plays the back sound and calls ResetState. ResetState returns choice to 0
 * and arms the press flags, so a button still held from the previous screen does not confirm.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    public class ScreenLanguage : GameScreen
    {
        private int choice;
        private double holdButtonTimer;
        /// <summary>
        /// Seconds between repeated move sounds while a direction stays held.
        /// </summary>
        private static double holdButtonLimit = 0.15;

        public ScreenLanguage()
        {
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            if (!_gotFocus) { return; }

            float elt = (float)_gameTime.ElapsedGameTime.TotalSeconds;

            start1Pressed = false;
            escPressed = false;
            padPressed = false;

            // Pads -1 through 3 share one hold timer, one padPressed flag and one confirm flag, so
            // input from any of them counts.
            for (int padid = -1; padid < 4; padid++)
            {
                if (InputManager.IsPressingDown(padid, true))
                {
                    padPressed = true;
                    holdButtonTimer += elt;

                    // The move sound plays on the first frame of a press, then again each time the
                    // hold timer reaches 0.15 s.
                    if (!InputManager.WasPressingDown(padid))
                    {
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else
                    {
                        if (holdButtonTimer >= holdButtonLimit)
                        {
                            holdButtonTimer = 0;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }
                }
                else if (InputManager.IsPressingUp(padid, true))
                {
                    padPressed = true;
                    holdButtonTimer += elt;

                    if (!InputManager.WasPressingUp(padid))
                    {
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        
                    }
                    else
                    {
                        if (holdButtonTimer >= holdButtonLimit)
                        {
                            holdButtonTimer = 0;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }
                }

                if (InputManager.IsPressingA(padid, true) || InputManager.IsPressingStart(padid, true))
                {
                    start1Pressed = true;
                }
            }

            // Only when no pad holds a direction is the timer set to -0.3, so a new hold waits
            // 0.45 s before its first repeat.
            if (!padPressed)
            {
                holdButtonTimer = -holdButtonLimit * 2;
            }

            // Rising edge only; ResetState sets wasStart1Pressed to true, so a press must begin on
            // this screen to count.
            if (!wasStart1Pressed && start1Pressed)
            {
                ChangeGameState(GameManager.GState.Intro);
            }

            // Keep these Down buttons in memory.
            wasStart1Pressed = start1Pressed;
            wasEscPressed = escPressed;
        }


        public override void Draw(GameTime _gameTime)
        {
            // The background is dimmed with 65 percent black rather than fully covered, then 30 px
            // bands are drawn at the top and at y 150.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1 * 0.65f);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

            // The highlight colour cycles every 0.3 s through three colours, 0.1 s each.
            if (GameManager.StateTimer % 0.3f < 0.1f)
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 18, 51 + choice * 8, 80, 10), RenderingManager.ColorHud4 * 0.7f);
            else if (GameManager.StateTimer % 0.3f < 0.2f)
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 18, 51 + choice * 8, 80, 10), RenderingManager.ColorHud5 * 0.7f);
            else
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 18, 51 + choice * 8, 80, 10), RenderingManager.ColorHud1 * 0.8f);

            hudStringSize = RenderingManager.HudFont.MeasureString("ENGLISH");
            // Rows start at y 50 and sit 16 px apart; each flag is drawn 16 px left of its label
            // and 6 px lower. ENGLISH uses ColorHud1 while the other labels use ColorHud3.
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ENGLISH", new Vector2(RenderingManager.ScreenCenter.X - 16, 50), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            RenderingManager.GameSheets[0].DrawSprite("eng", new Vector2(RenderingManager.ScreenCenter.X - 22 - 10, 56), RenderingManager.ColorHud1);
            hudStringSize = RenderingManager.HudFont.MeasureString("SPANISH");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SPANISH", new Vector2(RenderingManager.ScreenCenter.X - 16, 66), RenderingManager.ColorHud3, RenderingManager.ColorHudShadow1);
            RenderingManager.GameSheets[0].DrawSprite("spa", new Vector2(RenderingManager.ScreenCenter.X - 22 - 10, 72), RenderingManager.ColorHud1);
            hudStringSize = RenderingManager.HudFont.MeasureString("PORTUGUESE");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PORTUGUESE", new Vector2(RenderingManager.ScreenCenter.X - 16, 82), RenderingManager.ColorHud3, RenderingManager.ColorHudShadow1);
            RenderingManager.GameSheets[0].DrawSprite("por", new Vector2(RenderingManager.ScreenCenter.X - 22 - 10, 88), RenderingManager.ColorHud1);
            hudStringSize = RenderingManager.HudFont.MeasureString("FRENCH");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FRENCH", new Vector2(RenderingManager.ScreenCenter.X - 16, 98), RenderingManager.ColorHud3, RenderingManager.ColorHudShadow1);
            RenderingManager.GameSheets[0].DrawSprite("fra", new Vector2(RenderingManager.ScreenCenter.X - 22 - 10, 104), RenderingManager.ColorHud1);
            hudStringSize = RenderingManager.HudFont.MeasureString("GERMAN");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GERMAN", new Vector2(RenderingManager.ScreenCenter.X - 16, 114), RenderingManager.ColorHud3, RenderingManager.ColorHudShadow1);
            RenderingManager.GameSheets[0].DrawSprite("ger", new Vector2(RenderingManager.ScreenCenter.X - 22 - 10, 120), RenderingManager.ColorHud1);
        }


        /// <summary>
        /// Called from ChangeGameState on leaving, so the next visit starts on the first entry with
        /// the press flags armed.
        /// </summary>
        public override void ResetState()
        {
            choice = 0;

            // Prevent weird carry states.
            wasStart1Pressed = true;
            wasEscPressed = true;
        }
    
        
        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(0.2f);
            ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
            ResetState();
        }
    }
}

/*
 * Runs the game-over menu with RETRY and QUIT, reading only player 1's pad. Update starts the
 * game-over music once per visit and moves a two-item cursor with up and down, auto-repeating
 * while a direction is held. On a fresh A or Start press it either restarts the current level in
 * the state matching the game mode or goes to the main menu. ChangeGameState stops the music,
 * fades in and calls ResetState, which puts the cursor back on RETRY, clears the music flag and
 * arms the press flags so a held button cannot confirm at once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    public class ScreenGameOver : GameScreen
    {
        /// <summary>
        /// 0 is RETRY and 1 is QUIT; Draw places the highlight at y 90 + choice * 8, behind the
        /// matching text at y 88 or 96.
        /// </summary>
        private int choice;
        private double holdButtonTimer;
        /// <summary>
        /// Seconds between auto-repeat steps while a direction is held.
        /// </summary>
        private static double holdButtonLimit = 0.15;

        /// <summary>
        /// Set once the music starts so Play is called only once per visit; ResetState clears it.
        /// </summary>
        private bool music;

        public ScreenGameOver()
        {
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            if (!_gotFocus) { return; }

            float elt = (float)_gameTime.ElapsedGameTime.TotalSeconds;

            if (!music)
            {
                ShmupGame.AudioManager.Play(Sounds.MusicGameOver);
                music = true;
            }

            start1Pressed = false;
            escPressed = false;
            padPressed = false;

            // We only care for the player 1 here anyway.
            if (InputManager.P1PadId >= -1)
            {
                // When P1PadId is below -1, no input is read and the menu only animates.
                if (InputManager.IsPressingDown(InputManager.P1PadId, true))
                {
                    padPressed = true;
                    holdButtonTimer += elt;

                    if (!InputManager.WasPressingDown(InputManager.P1PadId))
                    {
                        // The first frame of a press steps at once; with two items, down wraps 1
                        // to 0 and up wraps 0 to 1.
                        choice = (choice + 1) % 2;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else
                    {
                        // While the direction stays held, a step repeats each time the timer
                        // reaches 0.15 s, and the timer then restarts from zero.
                        if (holdButtonTimer >= holdButtonLimit)
                        {
                            choice = (choice + 1) % 2;
                            holdButtonTimer = 0;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }
                }
                else if (InputManager.IsPressingUp(InputManager.P1PadId, true))
                {
                    padPressed = true;
                    holdButtonTimer += elt;

                    if (!InputManager.WasPressingUp(InputManager.P1PadId))
                    {
                        choice -= 1;
                        if (choice < 0)
                            choice = 1;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else
                    {
                        if (holdButtonTimer >= holdButtonLimit)
                        {
                            choice -= 1;
                            if (choice < 0)
                                choice = 1;
                            holdButtonTimer = 0;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }
                }
                else
                {
                    // Releasing sets the timer to -0.3, so a new hold steps once immediately and
                    // first repeats after 0.45 s.
                    holdButtonTimer = -holdButtonLimit * 2;
                }

                if (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
                {
                    start1Pressed = true;
                }
            }


            if (!wasStart1Pressed && start1Pressed)
            {
                if (choice == 0)
                {
                    // Survival mode also restarts through the GameArcade state.
                    if (GameManager.GameMode == GameManager.GMode.Arcade)
                        ChangeGameState(GameManager.GState.GameArcade);
                    else if (GameManager.GameMode == GameManager.GMode.Story)
                        ChangeGameState(GameManager.GState.GameStory);
                    else if (GameManager.GameMode == GameManager.GMode.Survival)
                        ChangeGameState(GameManager.GState.GameArcade);
                    // The level is reloaded after the state changes, and every player whose pad id
                    // is above -2 is marked as moved so the arcade HUD treats them as joined.
                    GameManager.ReloadCurrentLevel(false);
                    if (InputManager.P1PadId > -2)
                        GameManager.Players[0].HasMoved = true;
                    if (InputManager.P2PadId > -2)
                        GameManager.Players[1].HasMoved = true;
                }
                else if (choice == 1)
                    ChangeGameState(GameManager.GState.MainMenu);
            }

            // Keep these Down buttons in memory.
            wasStart1Pressed = start1Pressed;
            wasEscPressed = escPressed;
        }


        public override void Draw(GameTime _gameTime)
        {
            // A full black backdrop, plus two 30 px bands across 320 px at the top and at y 150.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);
            // The title's colour scale swings between 0.7 and 1.1 as sin(5t) runs over -1..1.
            RenderingManager.GameSheets[0].DrawSprite("GameOver", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - 20), RenderingManager.ColorHud0 * (0.9f + 0.2f * (float)Math.Sin(GameManager.StateTimer * 5)));
            
            // The highlight colour cycles every 0.3 s, spending 0.1 s on each of three colours.
            if (GameManager.StateTimer % 0.3f < 0.1f)
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 32, 90 + choice * 8, 64, 8), RenderingManager.ColorHud4 * 0.7f);
            else if (GameManager.StateTimer % 0.3f < 0.2f)
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 32, 90 + choice * 8, 64, 8), RenderingManager.ColorHud5 * 0.7f);
            else
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 32, 90 + choice * 8, 64, 8), RenderingManager.ColorHud1 * 0.8f);

            hudStringSize = RenderingManager.HudFont.MeasureString("RETRY");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RETRY", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 88), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            hudStringSize = RenderingManager.HudFont.MeasureString("QUIT");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "QUIT", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 96), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
        }


        public override void ResetState()
        {
            choice = 0;

            // Prevent weird carry states.
            wasStart1Pressed = true;
            wasEscPressed = true;
            music = false;
        }


        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(0.4f);
            ShmupGame.AudioManager.StopMusic();
            ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
            ResetState();
        }
    }
}

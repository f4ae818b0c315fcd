/*
 * Displays the saved score table as a read-only ranking over a scrolling star backdrop, and
 * returns to the main menu when player one presses fire or back. Update moves the stars every
 * frame but reads input only while the screen has focus. It acts on fresh presses, detected by
 * comparing against the previous frame's flags. Draw lists each entry's rank, name, points and
 * difficulty, followed by a sweeping scan line and a blinking prompt. ChangeGameState resets the
 * held-button flags so the next visit ignores a button still down.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Shmup_GL
{
    public class ScreenScores : GameScreen
    {
        /// <summary>
        /// Backdrop stars with positions relative to the screen centre. Draw doubles X when placing
        /// them.
        /// </summary>
        private StarInfo[] stars;

        /// <summary>
        /// PopulateSkyfield uses the 20 and 40 set here, and Update then raises the respawn range
        /// to 40 to 80.
        /// </summary>
        private int minStarSpeed = 20;
        private int maxStarSpeed = 40;

        public ScreenScores()
        {
            PopulateSkyfield();
        }

        #region Game State update
        /// <summary>
        /// Allows the screen to run logic, such as updating the transition position.
        /// Unlike HandleInput, this method is called regardless of whether the screen
        /// is active, hidden, or in the middle of a transition.
        /// </summary>
        public override void Update(GameTime _gameTime, Boolean _gotFocus)
        {
            float dt = (float)_gameTime.ElapsedGameTime.TotalSeconds;

            float timeFactor = 1f;

            maxStarSpeed = 80;
            minStarSpeed = 40;

            // A star leaving the band from -(ScreenCenter.X + 10) to ScreenSize.X respawns near
            // the right edge. Its X offset is -10 to -(ScreenSize.X / 8 - 1) plus ScreenCenter.X,
            // it lands on rows 3 to 175 once Draw adds the centre back, and it moves left at 40 to
            // 79.
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].Position += stars[i].Velocity * timeFactor * dt;

                if (stars[i].Position.X < -10 - RenderingManager.ScreenCenter.X || stars[i].Position.X > RenderingManager.ScreenSize.X)
                {

                    Vector2 pos = new Vector2((float)GameManager.Randomizer.NextDouble() * -2, 0);
                    pos.Normalize();
                    pos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                    stars[i] = new StarInfo(new Vector2(pos.X + RenderingManager.ScreenCenter.X, GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y), new Vector2(-GameManager.Randomizer.Next(minStarSpeed, maxStarSpeed), 0));
                }
            }

            // The stars move regardless of focus, but input is read only while focused.
            if (!_gotFocus)
                return;

            start1Pressed = false;
            escPressed = false;

            // A pad id of -2 or lower means player one's fire is never read.
            if (InputManager.P1PadId >= -1)
            {
                if(InputManager.IsPressingA(InputManager.P1PadId, true) || 
                    InputManager.IsPressingStart(InputManager.P1PadId, true))
                    start1Pressed = true;
            }

            // Leaves only on a fresh press. Because ResetState marks fire as held, a press carried
            // over from the previous screen must be released first.
            if (!wasStart1Pressed && start1Pressed)
            {
                ChangeGameState(GameManager.GState.MainMenu);
            }

            // escPressed stays set while back is held, so only the first frame of a press changes
            // state.
            if (InputManager.IsPressingBack(InputManager.P1PadId, true))
            {
                if (!wasEscPressed)
                    ChangeGameState(GameManager.GState.MainMenu);

                escPressed = true;
            }

            wasStart1Pressed = start1Pressed;
            wasEscPressed = escPressed;
        }
        #endregion

        #region Game State Drawing
        /// <summary>
        /// Draws the screen. This can be overriden to not draw .
        /// </summary>
        public override void Draw(GameTime _gameTime)
        {
            // Each star is one pixel drawn at 2 * X + centre with alpha (|vx| - 25) / 80. For
            // example, a speed of 60 gives 0.4375.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);

            for (int i = 0; i < stars.Length; i++)
            {
                float starAlpha = 1f;

                starAlpha = stars[i].Velocity.Length();

                starAlpha = (Math.Abs(stars[i].Velocity.X) - 25) / 80f;

                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2 * stars[i].Position.X + RenderingManager.ScreenCenter.X, stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * starAlpha);
            }

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

            int vertOffset = 2;

            // The table here sits 8 pixels higher than on the record screen, with rows starting 34
            // pixels above centre.
            RenderingManager.GameSheets[(int)RenderingManager.GSheet.GUI].DrawSprite("speech1", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - vertOffset), RenderingManager.ColorHud0 * 0.85f);
            
            hudStringSize = RenderingManager.HudFont.MeasureString("RANKING");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RANKING", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y - vertOffset - 52), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            
            Color diffColor = RenderingManager.ColorHud2;

            // Draws one row per stored score, 8 pixels apart: a one-based rank, the name, points
            // right-aligned to end 23 pixels right of centre, and the difficulty (2 KAIJU, 1 HARD,
            // otherwise EASY).
            for (int i = 0; i < SaveManager.Data.Scores.Length; i++)
            {

                diffColor = RenderingManager.ColorHud7;
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, (i + 1).ToString(), new Vector2(RenderingManager.ScreenCenter.X - 72, RenderingManager.ScreenCenter.Y - vertOffset - 34 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);


                RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 34 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);


                hudStringSize = RenderingManager.HudFont.MeasureString(SaveManager.Data.Scores[i].Points.ToString());
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Points.ToString(), new Vector2(RenderingManager.ScreenCenter.X + 23 - hudStringSize.X, RenderingManager.ScreenCenter.Y - vertOffset - 34 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);

                if (SaveManager.Data.Scores[i].Difficulty == 2)
                {
                    hudString = "KAIJU";
                }
                else if (SaveManager.Data.Scores[i].Difficulty == 1)
                {
                    hudString = "HARD";
                }
                else
                {
                    hudString = "EASY";
                }

                RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(RenderingManager.ScreenCenter.X + 40, RenderingManager.ScreenCenter.Y - vertOffset - 34 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);
            }

            //Loader Bar
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
                RenderingManager.ScreenCenter.X - 81,
                RenderingManager.ScreenCenter.Y - vertOffset - 33 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50 % 64,
                161,
                1), RenderingManager.ColorHud7 * 0.2f);

            // Together with the neighbouring draws, this forms three one-pixel lines that sweep 64
            // rows at one row per 50 ms. They loop every 3.2 seconds with alphas 0.2, 0.3 and 0.4.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
               RenderingManager.ScreenCenter.X - 81,
               RenderingManager.ScreenCenter.Y - vertOffset - 33 + (1 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64,
               161,
               1), RenderingManager.ColorHud7 * 0.3f);

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
               RenderingManager.ScreenCenter.X - 81,
               RenderingManager.ScreenCenter.Y - vertOffset - 33 + (2 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64,
               161,
               1), RenderingManager.ColorHud7 * 0.4f);
            
            hudStringSize = RenderingManager.HudFont.MeasureString("BUILD 1.0");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BUILD 1.0", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 122), RenderingManager.ColorHud1 *0.3f, RenderingManager.ColorHudShadow1 * 0.2f);

            // The prompt is visible when StateTimer modulo 1.5 exceeds 0.5.
            if (GameManager.StateTimer % 1.5f > 0.5f)
            {
                hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESS FIRE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 134), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
        }
        #endregion

        /// <summary>
        /// Marks fire and back as held so the next visit needs a fresh press.
        /// </summary>
        public override void ResetState()
        {
            wasStart1Pressed = true;
            wasEscPressed = true;
        }

        /// <summary>
        /// Switches the state, zeroes the state timer, fades in, plays the back sound and resets
        /// the press flags.
        /// </summary>
        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(0.2f);
            ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
            ResetState();
        }

        /// <summary>
        /// Seeds 128 stars in random directions at 10 to ScreenSize.X / 8 - 1 pixels from centre,
        /// each moving outward at a speed between the current minimum and maximum.
        /// </summary>
        private void PopulateSkyfield()
        {
            stars = new StarInfo[128];

            for (int i = 0; i < stars.Length; i++)
            {
                Vector2 pos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2 - 1), (float)(GameManager.Randomizer.NextDouble() * 2 - 1));
                pos.Normalize();
                pos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                stars[i] = new StarInfo(new Vector2(pos.X, pos.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(pos.X, pos.Y)), (float)(GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed)));

            }

        }


        public override void Dispose()
        {
        }

        /// <summary>
        /// Holds one star's position and velocity. Update changes it in place through the array
        /// index.
        /// </summary>
        private struct StarInfo
        {
            public Vector2 Position;
            public Vector2 Velocity;

            public StarInfo(Vector2 pos, Vector2 vel)
            {
                Position = pos;
                Velocity = vel;
            }
        }
    }
}

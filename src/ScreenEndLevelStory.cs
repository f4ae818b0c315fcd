/*
 * Plays a short scripted debriefing after a level over a drifting starfield, then hands control to
 * the credits state. Update moves the stars, advances the dialogue stage `speech` on each fresh
 * press of A or Start, and leaves for credits either on the back button or three seconds after the
 * last stage. Draw and DrawText read the same `speech` value to choose portraits, dialogue lines
 * and the blinking cursor. `speechTimer` is zeroed on every stage change and drives both the
 * automatic exit and the short "speaking" animations. ChangeGameState always ends with ResetState,
 * so the next visit starts again at stage zero.
 */
namespace Shmup_GL
{
    using Microsoft.Xna.Framework;
    using System;

    /// <summary>
    /// The press flags (`start1Pressed`, `escPressed`, `wasStart1Pressed`, `wasEscPressed`) and
    /// `hudStringSize` are not declared in this class. They are inherited state that Update and
    /// DrawText read and write.
    /// </summary>
    public class ScreenEndLevelStory : GameScreen
    {
        /// <summary>
        /// One star of the background field. Position is kept relative to the screen centre, and
        /// Draw doubles X and adds the centre when plotting it. Velocity is in pixels per second,
        /// because Update scales it by elapsed seconds.
        /// </summary>
        private struct StarInfo
        {
            public Vector2 Position;
            public Vector2 Velocity;

            public StarInfo(Vector2 pos, Vector2 vel)
            {
                this.Position = pos;
                this.Velocity = vel;
            }
        }

        /// <summary>
        /// Filled once with 128 stars by PopulateSkyfield from the constructor; Update then
        /// recycles entries in place rather than reallocating.
        /// </summary>
        private StarInfo[] stars;
        /// <summary>
        /// Dialogue stage: 0 to 5 each show one page, and 6 shows the closing congratulations and
        /// waits for the automatic exit. Only Update increments it, and only ResetState sets it
        /// back to 0.
        /// </summary>
        private int speech;
        /// <summary>
        /// Seconds since the last stage change. It only accumulates while the screen has focus.
        /// </summary>
        private float speechTimer;

        /// <summary>
        /// Set once the dialogue music and voice have started, so they are not replayed during the
        /// same visit; ResetState clears it.
        /// </summary>
        private bool music;

        /// <summary>
        /// These initial bounds (20 to 40) only affect the first spread built by the constructor.
        /// Update overwrites both values before any star is respawned.
        /// </summary>
        private int minStarSpeed = 20;
        private int maxStarSpeed = 40;

        /// <summary>
        /// The starfield must exist before the first Update or Draw, because both index `stars`
        /// without a null check.
        /// </summary>
        public ScreenEndLevelStory()
        {
            this.PopulateSkyfield();
        }

        /// <summary>
        /// Runs every frame whether or not the screen has focus, so the stars keep drifting.
        /// Timing, input and state changes only happen with focus.
        /// </summary>
        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            // Frame time in seconds; scaling velocities by it keeps star motion independent of
            // frame rate.
            float elapsed = (float)_gameTime.ElapsedGameTime.TotalSeconds;

            float mult = 1f;

            // Reassigned every frame, so every respawned star gets a speed of 40 to 79, while the
            // initial field used 20 to 39.
            maxStarSpeed = 80;
            minStarSpeed = 40;

            for (int i = 0; i < this.stars.Length; ++i)
            {
                // Simple per-frame Euler step: position += velocity × seconds. For example, a
                // velocity of -60 over a 1/60 s frame moves the star 1 unit left.
                this.stars[i].Position += this.stars[i].Velocity * mult * elapsed;

                // Stars are only recycled when they leave horizontally. In stored coordinates the
                // left limit is -10-ScreenCenter.X. For example, with a centre X of 160 that is
                // -170, which Draw plots at 2×(-170)+160 = -180, fully off screen.
                if ((this.stars[i].Position.X < -10-RenderingManager.ScreenCenter.X) || (this.stars[i].Position.X > RenderingManager.ScreenSize.X))
                {
                    // NextDouble × -2 gives an X in (-2, 0] with Y of zero. Normalizing leaves a
                    // leftward unit vector, which is then scaled to a random length.
                    Vector2 randPos = new Vector2((float)(GameManager.Randomizer.NextDouble() * -2.0), 0);
                    randPos.Normalize();
                    // Random.Next excludes its upper bound. With a screen width of 320 the
                    // distance is 10 to 39.
                    randPos *= GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);

                    // The respawn X is the centre minus that distance. For example, with centre
                    // 160 and width 320 the stored X is 121 to 150, plotted at 402 to 460, just
                    // past the right edge. Y is stored as 3..175 minus the centre, so it plots on
                    // rows 3 to 175. The velocity points left at a speed of 40 to 79.
                    this.stars[i] = new StarInfo(new Vector2(randPos.X + RenderingManager.ScreenCenter.X, GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y), new Vector2(-GameManager.Randomizer.Next(this.minStarSpeed, this.maxStarSpeed), 0));
                }
            }

            // Timer, input and transitions are frozen while another screen has focus.
            if (_gotFocus)
            {
                speechTimer += elapsed;

                // Automatic exit: once the last page has been passed (speech 6), three seconds
                // later the screen switches to credits. This gives the fade started at the 5-to-6
                // transition its time to play.
                if (speech >= 6 && speechTimer >= 3)
                {
                    // Records which ending the credits should treat as reached. A difficulty other
                    // than these three leaves SubMode as it was.
                    if (GameManager.Difficulty == GameManager.DiffMode.Easy)
                    {
                        GameManager.SubMode = GameManager.SMode.EndLevelEasy;
                    }
                    else if (GameManager.Difficulty == GameManager.DiffMode.Hard)
                    {
                        GameManager.SubMode = GameManager.SMode.EndLevelHard;
                    }
                    else if (GameManager.Difficulty == GameManager.DiffMode.Kaiju)
                    {
                        GameManager.SubMode = GameManager.SMode.EndLevelKaiju;
                    }

                    // ChangeGameState also calls ResetState, so `speech` drops back to 0 and this
                    // branch does not fire again on the next frame.
                    ChangeGameState(GameManager.GState.Credits);
                }

                // The current-frame flags are cleared first and then set again only if the button
                // is held now. This makes them a true per-frame reading for the edge checks below.
                this.start1Pressed = false;
                this.escPressed = false;

                #region
                if (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
                {
                    this.start1Pressed = true;
                }
                // Acts only on the frame a press begins (held now, not held last frame). Holding
                // the button therefore advances one page, not one page per frame. Because
                // ResetState sets the "was" flags to true, a button still held when the screen
                // opens is ignored until it is released.
                if (!this.wasStart1Pressed && (this.start1Pressed))
                {
                    // The first advance also starts the dialogue music and voice, guarded by
                    // `music` so they play once per visit.
                    if (speech == 0)
                    {
                        if (!music)
                        {
                            ShmupGame.AudioManager.Play(Sounds.MusicDialogVillain);
                            ShmupGame.AudioManager.Play(Sounds.SoundVoiceVillain);
                            music = true;
                        }

                        // Each stage advance follows the same pattern: bump the stage, zero
                        // `speechTimer` so the speaking animations and flash restart, and play the
                        // move sound.
                        ++speech;
                        speechTimer = 0;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else if (speech == 1)
                    {
                        ++speech;
                        speechTimer = 0;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else if (speech == 2)
                    {
                        ++speech;
                        speechTimer = 0;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else if (speech == 3)
                    {
                        ++speech;
                        speechTimer = 0;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else if (speech == 4)
                    {
                        ++speech;
                        speechTimer = 0;
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                    else if (speech == 5)
                    {
                        // The final advance also starts a screen fade-out with an argument of 3,
                        // the same figure as the 3-second wait before credits. After this,
                        // `speech` is 6, no branch matches, and further presses do nothing.
                        ++speech;
                        speechTimer = 0;
                        ScreenManager.FadeOut(3);
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                    }
                }
                // Back skips the rest of the dialogue at any stage. It applies the same SubMode
                // choice as the automatic exit, plus a back sound. The `wasEscPressed` check makes
                // it fire once per press.
                if (InputManager.IsPressingBack(InputManager.P1PadId, true))
                {
                    if (!this.wasEscPressed)
                    {
                        if (GameManager.Difficulty == GameManager.DiffMode.Easy)
                        {
                            GameManager.SubMode = GameManager.SMode.EndLevelEasy;
                        }
                        else if (GameManager.Difficulty == GameManager.DiffMode.Hard)
                        {
                            GameManager.SubMode = GameManager.SMode.EndLevelHard;
                        }
                        else if (GameManager.Difficulty == GameManager.DiffMode.Kaiju)
                        {
                            GameManager.SubMode = GameManager.SMode.EndLevelKaiju;
                        }

                        ChangeGameState(GameManager.GState.Credits);
                        ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
                    }

                    // Kept true for as long as Back is held, so `wasEscPressed` stays true and the
                    // skip cannot repeat.
                    this.escPressed = true;
                }
                #endregion

                // Saved for the next frame's edge detection. This only runs while focused, so the
                // values stay frozen while another screen is on top.
                this.wasStart1Pressed = this.start1Pressed;
                this.wasEscPressed = this.escPressed;
            }
        }

        /// <summary>
        /// Draws the background, stars, bands and dialogue box first, then hands text to DrawText,
        /// then overlays the scan lines, and finally draws the portraits for the current stage.
        /// </summary>
        public override void Draw(GameTime _gameTime)
        {
            // Fills the render target's full area with the background colour. This clears the
            // previous frame before the stars are plotted.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);

            for (int i = 0; i < this.stars.Length; ++i)
            {
                float col = 1f;

                col = this.stars[i].Velocity.Length();
                // Brightness comes from horizontal speed alone: (|vx| - 25) / 80. For example, a
                // respawned star moving at 65 gets (65 - 25) / 80 = 0.5, and one at 79 gets 0.675,
                // so faster stars appear brighter.
                col = (Math.Abs(this.stars[i].Velocity.X) - 25) / 80;

                // The stored X is doubled before the centre is added, which stretches the field
                // horizontally. Y is only offset by the centre.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2f * this.stars[i].Position.X + RenderingManager.ScreenCenter.X, this.stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * col);
            }

            // Two 320×30 bands drawn over the stars, one at y 0 and one at y 150 (330-180).
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 330 - 180, 320, 30), RenderingManager.ColorBackBlack2);

            // Tint for the left "unknown" portrait and for the right player portrait at stage 0.
            // It defaults to a faint, mostly transparent colour and becomes ColorHud1 when
            // P1ColorId is 0 or when P2PadId is anything other than -2.
            Color col2P1 = new Color(RenderingManager.ColorHud3, 0.025f) * 0.65f;

            if (GameManager.P1ColorId == 0)
            {
                col2P1 = RenderingManager.ColorHud1;
            }
            if (InputManager.P2PadId != -2)
            {
                col2P1 = RenderingManager.ColorHud1; 
            }


            // Vertical offset shared with DrawText, so the box, text, scan lines and portraits
            // shift together.
            int yPos = 2;

            RenderingManager.GameSheets[0].DrawSprite("speech1", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0 * 0.85f);

            this.DrawText(yPos, _gameTime);

            // Three one-pixel scan lines sweep down the 64-row box area, moving one row every 50
            // ms and wrapping. The cast applies before the division, so the division is integer.
            // At 1,000 ms, 1000/50 = 20, giving rows 20, 21 and 22 below the top, at 0.2, 0.3 and
            // 0.4 alpha.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - yPos - 33 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50 % 64, 161, 1), RenderingManager.ColorHud7 * 0.2f);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - yPos - 33 + (1 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64, 161, 1), RenderingManager.ColorHud7 * 0.3f);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - yPos - 33 + (2 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64, 161, 1), RenderingManager.ColorHud7 * 0.4f);

            // Portraits are chosen per stage: speakers on the left sit at centre X - 112, and the
            // right side at centre X + 112. Stage 6 falls through every branch and draws no
            // portrait.
            if (speech == 0)
            {
                
                // "Speaking" mode runs for the first 3 seconds of a stage, and again whenever
                // StateTimer mod 30 is below 1.5. In that mode the frame alternates 03/00, showing
                // 03 for 0.3 of every 0.5. Otherwise the idle frames apply: 02 for 0.25 of every
                // 6, then 01 for 2 of every 25, and 00 the rest of the time.
                if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
                {
                    if (GameManager.StateTimer % 0.5f < 0.3f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_03", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                else
                {
                    if (GameManager.StateTimer % 6 < 0.25f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_02", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        if (GameManager.StateTimer % 25 < 2)
                        {
                            RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_01", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                        }
                        else
                        {
                            RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                        }
                    }
                }

                // The +2 offset and the 6.5 period keep this portrait's frame change from lining
                // up with the left portrait's 6-cycle.
                if ((GameManager.StateTimer + 2) % 6.5f < 0.25f)
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p1_01", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), col2P1);
                }
                else
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), col2P1);
                }

            }
            else if (speech == 1)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Vilain", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), col2P1);

                // A flash over the whole screen when the unknown speaker appears. Its alpha is
                // max(0, 0.35 - speechTimer), for example 0.25 at 0.1 s, and it has faded out by
                // 0.35 s.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorHudFlash1 * Math.Max(0, 0.35f - speechTimer));
            }
            else if (speech == 2)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Vilain", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), col2P1);

                // Same speaking/idle rule as stage 0, but the mouth cycle is faster: frame 02 for
                // 0.2 of every 0.35.
                if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
                {
                    if (GameManager.StateTimer % 0.35f < 0.2f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_02", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                else
                {
                    if (GameManager.StateTimer % 6 < 0.25f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_01", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                
            }
            else if (speech == 3)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Vilain", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), col2P1);

                // The right portrait shows only idle frames here, because it is not the speaker on
                // this page.
                if (GameManager.StateTimer % 6 < 0.25f)
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p2_01", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                }
                else
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                }
            }
            else if (speech == 4)
            {
                // The same left-portrait logic as stage 0, with no right portrait drawn.
                if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
                {
                    if (GameManager.StateTimer % 0.5f < 0.3f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_03", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                else
                {
                    if (GameManager.StateTimer % 6 < 0.25f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_02", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        if (GameManager.StateTimer % 25 < 2)
                        {
                            RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_01", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                        }
                        else
                        {
                            RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                        }
                    }
                }
            }
            else if (speech == 5)
            {
                // Both pilots speak on this page, so the left and right portraits each use the
                // speaking rule. They share the same timers and therefore animate in step.
                if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
                {
                    if (GameManager.StateTimer % 0.35f < 0.2f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p1_02", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                else
                {
                    if (GameManager.StateTimer % 6 < 0.25f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p1_01", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }

                if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
                {
                    if (GameManager.StateTimer % 0.35f < 0.2f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_02", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
                else
                {
                    if (GameManager.StateTimer % 6 < 0.25f)
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_01", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - yPos), RenderingManager.ColorHud0);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the fixed title and then the lines for the current stage. Page lines are
        /// left-aligned at centre X - 76, spaced 8 pixels apart, with the speaker name at -34 in
        /// ColorHud6. A blinking block cursor sits one line below the last text line.
        /// </summary>
        private void DrawText(int _yPos, GameTime _gameTime)
        {
            // Centred by measuring first: x = centre - width / 2. The result is kept in the shared
            // `hudStringSize`.
            hudStringSize = RenderingManager.HudFont.MeasureString("MISSION DEBRIEFING");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MISSION DEBRIEFING", new Vector2(RenderingManager.ScreenCenter.X - (hudStringSize.X / 2), RenderingManager.ScreenCenter.Y - _yPos - 50), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);

            if (speech == 0)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HEADQUARTER", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WELL DONE, THE MINE IS", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "NOW SECURED AGAIN, BUT", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WE STILL DON'T KNOW WHO", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ORDERED THIS ATTACK...", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                // The cursor shows only during the upper half of each StateTimer unit, so it
                // blinks. A 6-wide rectangle in the shadow colour sits under a 5-wide one in the
                // text colour, which leaves a one-pixel shadow on the right.
                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 5, 7), RenderingManager.ColorHud7);
                }
            }
            else if (speech == 1)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "UNKNOWN", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SO YOU THINK YOU'VE WON?", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "STUPID HUMANS!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ALL THIS WAS JUST A SIMPLE", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DIVERSION...", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 14), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 5, 7), RenderingManager.ColorHud7);
                }

            }
            else if (speech == 2)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "IGARASHI", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WHO THE HELL ARE YOU?", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    // This page has a single text line at -18, so the cursor moves up to -8
                    // instead of the usual +16 or +24.
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos - 8, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos - 8, 5, 7), RenderingManager.ColorHud7);
                }
            }
            else if (speech == 3)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "UNKNOWN", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CHIEF IGA... NO... NOT YET!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "I AM GALACTIC MASTER NOW!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MOUHAHAHAHAHA!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 5, 7), RenderingManager.ColorHud7);
                }
            }
            else if (speech == 4)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HEADQUARTER", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PILOTS, WE HAVE JUST", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECEIVED A NEW REPORT:", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                // The last two lines use ColorHud9 and ColorHudShadow3 instead of the normal text
                // colours, and the cursor below them uses the same pair.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "EARTH HAS JUST BEEN", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud9, RenderingManager.ColorHudShadow3);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ATTACKED!!!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 14), RenderingManager.ColorHud9, RenderingManager.ColorHudShadow3);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 6, 7), RenderingManager.ColorHudShadow3);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 5, 7), RenderingManager.ColorHud9);
                }
            }
            else if (speech == 5)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OCEANIA", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                // Two speakers share this page: each name is followed by one line, so the first
                // line sits at -26 rather than -18.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "LET'S GO BACK TO EARTH!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 26), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "IGARASHI", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "TIME FOR REVENGE!", new Vector2(RenderingManager.ScreenCenter.X - 76, RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 16, 5, 7), RenderingManager.ColorHud7);
                }
            }
            else
            {
                // Reached only at `speech` 6. The heading is centred, and the second line depends
                // on GameManager.SubMode; if SubMode matches none of the three end modes, only the
                // heading is shown.
                hudStringSize = RenderingManager.HudFont.MeasureString("CONGRATULATIONS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CONGRATULATIONS", new Vector2(RenderingManager.ScreenCenter.X - (hudStringSize.X / 2), RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if (GameManager.SubMode == GameManager.SMode.EndLevelEasy)
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("YOU SHOULD TRY HARDER!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU SHOULD TRY HARDER!", new Vector2(RenderingManager.ScreenCenter.X - (hudStringSize.X / 2), RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                }
                else if (GameManager.SubMode == GameManager.SMode.EndLevelHard)
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("HARDEST MODE UNLOCKED!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HARDEST MODE UNLOCKED!", new Vector2(RenderingManager.ScreenCenter.X - (hudStringSize.X / 2), RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                }
                else if (GameManager.SubMode == GameManager.SMode.EndLevelKaiju)
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("YOU MASTERED THE DEMO!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU MASTERED THE DEMO!", new Vector2(RenderingManager.ScreenCenter.X - (hudStringSize.X / 2), RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                }
            }
        }

        /// <summary>
        /// Returns the screen to its entry state. Setting both "was" flags to true means a button
        /// already held on arrival counts as old, so it cannot immediately advance or skip.
        /// </summary>
        public override void ResetState()
        {
            this.speech = 0;
            this.speechTimer = 0;

            this.music = false;

            this.wasStart1Pressed = true;
            this.wasEscPressed = true;
        }

        /// <summary>
        /// Switches the global state, zeroes the shared StateTimer (which restarts every
        /// StateTimer-based animation), starts a fade-in, stops the music, and then resets this
        /// screen. Both exit paths in Update go through here.
        /// </summary>
        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;

            ScreenManager.FadeIn(0.4f);
            ShmupGame.AudioManager.StopMusic();

            this.ResetState();
        }

        /// <summary>
        /// The initial field spreads outward from the centre. A random point in the square [-1,1]²
        /// is normalized to a direction and scaled to a radius of 10 up to ScreenSize.X/8 - 1. The
        /// velocity follows the same direction at a speed in [20, 40), because the constructor runs
        /// before Update raises the bounds. For example, direction (0.6, 0.8) at radius 25 gives
        /// position (15, 20), and a speed of 30 gives velocity (18, 24).
        /// </summary>
        private void PopulateSkyfield()
        {
            // The 128 stars are allocated once; Update reuses these slots and never resizes the
            // array.
            this.stars = new StarInfo[128];
            for (int i = 0; i < this.stars.Length; ++i)
            {
                Vector2 randPos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0), (float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0));
                randPos.Normalize();
                randPos *= GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);
                this.stars[i] = new StarInfo(new Vector2(randPos.X, randPos.Y), (Vector2.Multiply(Vector2.Normalize(new Vector2(randPos.X, randPos.Y)), (float)GameManager.Randomizer.NextDouble() * (this.maxStarSpeed - this.minStarSpeed) + this.minStarSpeed)));
            }
        }
    }
}

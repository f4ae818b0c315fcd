/*
 * Shows a two-page mission briefing over a leftward-drifting starfield, then starts the story
 * level. Update moves the stars even without focus. Only with focus does it start the dialog music
 * once, turn the page on a fresh A or Start press, and, on the second press, reload the level and
 * switch to GameStory. Back returns to MainMenu. Draw renders the stars, letterbox bars, panel,
 * text from DrawText, a moving scan band and two portraits timed by StateTimer. ChangeGameState
 * always ends in ResetState, so the next entry starts on page one with the music flag cleared.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL
{
    public class ScreenStoryBriefing : GameScreen
    {
        /// <summary>
        /// Stored by value in the stars array, so Update changes stars[i] through the index itself;
        /// edits to a local copy would not persist.
        /// </summary>
        struct StarInfo
        {
            public Vector2 Position;
            public Vector2 Velocity;

            public StarInfo(Vector2 pos, Vector2 vel)
            {
                Position = pos;
                Velocity = vel;
            }
        }

        /// <summary>
        /// Positions are relative to the screen center, and Draw doubles X.
        /// </summary>
        StarInfo[] stars;
        /// <summary>
        /// The constructor seeds the stars with 20 and 40. Update overwrites these with 40 and 80
        /// every frame, so only respawned stars use the faster range. speech is the page index, 0
        /// or 1.
        /// </summary>
        int minStarSpeed = 20,
            maxStarSpeed = 40,
            speech;
        /// <summary>
        /// Seconds since the current page began. It is reset on the page turn and in ResetState,
        /// and Draw animates the captain portrait while it is below 3.
        /// </summary>
        float speechTimer;
        /// <summary>
        /// Keeps Play from repeating every frame; ResetState clears it.
        /// </summary>
        bool music;

        public ScreenStoryBriefing()
        {
            PopulateSkyfield();
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            // Local variables
            float elapsedGameTime = (float)_gameTime.ElapsedGameTime.TotalSeconds,
                  speedMultiplier = 1f;
            maxStarSpeed = 80;
            minStarSpeed = 40;

            for (int i = 0; i < stars.Length; i++)
            {
                // speedMultiplier stays 1, so each star moves by velocity times frame seconds.
                stars[i].Position += stars[i].Velocity * speedMultiplier * elapsedGameTime;

                // Only X is tested. A star is recycled once it passes -10 - ScreenCenter.X on the
                // left or ScreenSize.X on the right.
                if (stars[i].Position.X < (-10 - RenderingManager.ScreenCenter.X) || stars[i].Position.X > RenderingManager.ScreenSize.X)
                {
                    // For any negative x with y of 0, normalizing gives (-1, 0). The scale then
                    // makes startPos (-r, 0), with r in [10, ScreenSize.X / 8).
                    Vector2 startPos = new Vector2((float)(GameManager.Randomizer.NextDouble() * -2d), 0);
                    startPos.Normalize();
                    startPos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                    // The new star sits at ScreenCenter.X - r, which Draw places at
                    // 3*ScreenCenter.X - 2r. Its Y maps to screen rows 3 through 175, and it moves
                    // left at a speed in [40, 80).
                    stars[i] = new StarInfo(new Vector2(startPos.X + RenderingManager.ScreenCenter.X, GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y),
                        new Vector2(-GameManager.Randomizer.Next(minStarSpeed, maxStarSpeed), 0));
                }
            }

            // Stars keep moving without focus; music and input below need focus.
            if (!_gotFocus)
                return;

            if (!music)
            {
                ShmupGame.AudioManager.Play(Sounds.MusicDialogVillain);
                music = true;
            }


            // Input
            speechTimer += elapsedGameTime;
            // Press flags are rebuilt every frame and compared with last frame's copies, so each
            // action fires only on the press edge.
            start1Pressed = false;
            escPressed = false;

            // Pad ids of -1 and above are read; the later > -2 checks cover the same ids.
            if (InputManager.P1PadId >= -1)
            {
                if (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
                    start1Pressed = true;
            }

            // The first fresh press turns to page two and restarts speechTimer. A fresh press on
            // page two starts the game.
            if (!wasStart1Pressed && start1Pressed)
            {
                if (speech == 0)
                {
                    speech = 1;
                    speechTimer = 0;

                    ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                }
                else
                {
                    // Init level

                    GC.Collect();
                    // Runs before the level reload and resets this screen's state, so a later
                    // visit to the briefing starts again from page one.
                    ChangeGameState(GameManager.GState.GameStory);

                    GameManager.ReloadCurrentLevel(true);

                    // P1ColorId is forced to 0 before each player applies its color again through
                    // SetColor.
                    GameManager.P1ColorId = 0;
                    for (int i = 0; i < GameManager.Players.Length; i++)
                    {
                        GameManager.Players[i].SetColor();
                    }

                    // Players whose pad id is above -2 are marked as having moved.
                    if (InputManager.P1PadId > -2)
                        GameManager.Players[0].HasMoved = true;

                    if (InputManager.P2PadId > -2)
                        GameManager.Players[1].HasMoved = true;
                }
            }

            // Back is read from P1's pad id directly. escPressed stays true while the button is
            // held, so MainMenu is chosen only on the first frame of a press.
            if (InputManager.IsPressingBack(InputManager.P1PadId, true))
            {
                if (!wasEscPressed)
                    ChangeGameState(GameManager.GState.MainMenu);

                escPressed = true;
            }


            // State update
            wasStart1Pressed = start1Pressed;
            // These copies run after any ChangeGameState call, so they replace the flags
            // ResetState just set: a button still held keeps its flag true.
            wasEscPressed = escPressed;
        }


        public override void Draw(GameTime _gameTime)
        {
            int border;

            // Draw background
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);

            for (int i = 0; i < stars.Length; i++)
            {
                float starRelSpeed = 1;
                starRelSpeed = stars[i].Velocity.Length();
                // Only this last assignment is used. A star with X speed 60 draws at (60 - 25) /
                // 80 ≈ 0.44 opacity, so faster stars look brighter.
                starRelSpeed = (Math.Abs(stars[i].Velocity.X) - 25) / 80;

                // X is doubled before the center offset, which spreads the field horizontally.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2 * stars[i].Position.X + RenderingManager.ScreenCenter.X, stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * starRelSpeed);
            }

            // Draw Black Video Bars & Fun
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            // Together with the bar at rows 0 to 30, this one at 150 to 180 letterboxes a
            // 320-pixel-wide view.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

            // Both portrait colors start as a faint ColorHud3. The player chosen by P1ColorId gets
            // full ColorHud1, and when P2PadId is not -2, P1 is lit in any case.
            Color p1Color = new Color(RenderingManager.ColorHud3, 0.025f) * 0.65f;
            Color p2Color = new Color(RenderingManager.ColorHud3, 0.025f) * 0.65f;

            if (GameManager.P1ColorId == 0)
                p1Color = RenderingManager.ColorHud1;
            else
                p2Color = RenderingManager.ColorHud1;

            if (InputManager.P2PadId != -2)
                p1Color = RenderingManager.ColorHud1;


            // My Lovely Sprite Sheets
            border = 2;

            // The panel is raised by border, and DrawText gets the same border so the text follows
            // the panel.
            RenderingManager.GameSheets[0].DrawSprite("speech1", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - border), RenderingManager.ColorHud0 * 0.85f);

            DrawText(border, _gameTime);


            // SCAN
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
                new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - border - 33 + ((int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64, 161, 1),
                RenderingManager.ColorHud7 * 0.2f);
            // With the row above and the row below, three adjacent 161-wide rows move down one
            // pixel every 50 ms and wrap after 64. At 1275 ms the offset is 25, so rows 25, 26 and
            // 27 get opacity 0.2, 0.3 and 0.4.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
                new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - border - 33 + (1 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64, 161, 1),
                RenderingManager.ColorHud7 * 0.3f);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
                new Rectangle(RenderingManager.ScreenCenter.X - 81, RenderingManager.ScreenCenter.Y - border - 33 + (2 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64, 161, 1),
                RenderingManager.ColorHud7 * 0.4f);
            

            // The talking frames run for the first 1.5 of every 30 of StateTimer, or while
            // speechTimer is under 3. They show _03 for 0.3 and _00 for 0.2 of each half unit.
            // Otherwise _02 shows for 0.25 of every 6, then _01 for the first 2 of every 25, else
            // _00. The 6-cycle test wins because it comes first.
            if (GameManager.StateTimer % 30 < 1.5f || speechTimer < 3)
            {
                if ((GameManager.StateTimer % 0.5f) < 0.3f)
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_03", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - border),
                    RenderingManager.ColorHud0);
                }
                else
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - border),
                    RenderingManager.ColorHud0);
                }
            }
            else if ((GameManager.StateTimer % 6) < 0.25f)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_02", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - border),
                    RenderingManager.ColorHud0);
            }
            else if (GameManager.StateTimer % 25 < 2f)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_01", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - border),
                    RenderingManager.ColorHud0);
            }
            else
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_Captain_00", new Vector2(RenderingManager.ScreenCenter.X - 112, RenderingManager.ScreenCenter.Y - border),
                    RenderingManager.ColorHud0);
            }

            // The +2 offsets this 6.5 cycle: at StateTimer 4.5 the sum is 6.5, so _01 shows from
            // 4.5 to 4.75 and again every 6.5 after that.
            if ((GameManager.StateTimer + 2) % 6.5f < 0.25f)
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_01", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - border), p1Color);
            }
            else
            {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00", new Vector2(RenderingManager.ScreenCenter.X + 112, RenderingManager.ScreenCenter.Y - border), p1Color);
            }
        }

        /// <summary>
        /// _yPos is subtracted from every y so the text moves with the panel. The title is centered
        /// by its measured width, and the body lines start at ScreenCenter.X - 76.
        /// </summary>
        void DrawText(int _yPos, GameTime _gameTime)
        {
            // Set up
            hudStringSize = RenderingManager.HudFont.MeasureString("MISSION BRIEFING");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MISSION BRIEFING", new Vector2((RenderingManager.ScreenCenter.X) - hudStringSize.X / 2f,
                RenderingManager.ScreenCenter.Y - _yPos - 50), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);

            // Show me da boss
            if (speech == 0)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HEADQUARTER", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SALUTATIONS PILOT,", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ONE OF OUR MINE HAS BEEN", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ATTACKED BY AN UNKNOWN", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "THREAT.  WE NEED YOU TO", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FIGHT BACK HOSTILES!", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos + 14), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                // The cursor shows in the second half of each StateTimer unit. A 6-wide shadow
                // block under a 5-wide colored block leaves one shadow column on the right.
                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75, RenderingManager.ScreenCenter.Y - _yPos + 24, 5, 7), RenderingManager.ColorHud7);
                }
            }
            else if (speech == 1)
            {
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HEADQUARTER", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 34), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "TO SUCCEED THIS TASK, YOU", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 18), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WILL PILOT THE HAWKWING ", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 10), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GR3 PROTOTYPE.  HUMANITY", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos - 2), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FINEST WEAPONRY.", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos + 6), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GOOD LUCK SOLDIER.", new Vector2(RenderingManager.ScreenCenter.X - 76,
                    RenderingManager.ScreenCenter.Y - _yPos + 22), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

                if ((GameManager.StateTimer % 1) > 0.5f)
                {
                    // On page two the cursor moves 108 pixels right, next to the last line.
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75 + 108, RenderingManager.ScreenCenter.Y - _yPos + 24, 6, 7), RenderingManager.ColorHudShadow2);
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 75 + 108, RenderingManager.ScreenCenter.Y - _yPos + 24, 5, 7), RenderingManager.ColorHud7);
                }
            }
        }

        /// <summary>
        /// Both press flags start true, so a button still held from the previous screen is not
        /// taken as a fresh press.
        /// </summary>
        public override void ResetState()
        {
            speech = 0;
            speechTimer = 0;
            music = false;

            wasStart1Pressed = true; wasEscPressed = true;
        }

        /// <summary>
        /// Switches state and zeroes StateTimer, fades in over 0.4, then stops the dialog music
        /// before playing the move sound. Finally it resets this screen for its next use.
        /// </summary>
        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(0.4f);

            ShmupGame.AudioManager.StopMusic();
            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
            ResetState();
        }

        void PopulateSkyfield()
        {
            // 128 stars, filled from the constructor while the 20 and 40 speed limits are still in
            // effect.
            stars = new StarInfo[128];
            for (int i = 0; i < stars.Length; i++)
            {
                // Each star takes a random direction from the center at radius [10, ScreenSize.X /
                // 8), with velocity along that direction at a speed in [20, 40), so the field
                // first spreads outward. Stars heading right are recycled past ScreenSize.X and
                // return moving left.
                Vector2 startPos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2d - 1d), (float)(GameManager.Randomizer.NextDouble() * 2d - 1d));
                startPos.Normalize();
                startPos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                stars[i] = new StarInfo(new Vector2(startPos.X, startPos.Y),
                    Vector2.Multiply(Vector2.Normalize(new Vector2(startPos.X, startPos.Y)), (float)GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed));
            }
        }
    }
}

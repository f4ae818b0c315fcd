/*
 * Shows the saved score table after a run and lets each player who has a row in it enter three
 * initials, then stores the names, saves and moves on to the credits. Update always scrolls a star
 * backdrop. Only while the screen has focus does it find each player's row, cycle the selected
 * letter with left and right, and on a fresh fire press advance, step back or finish the name. The
 * edited names are rebuilt at the end of every Update from a cursor slot and a letter index, and
 * Draw renders those strings alongside the shared score table. ChangeGameState calls ResetState,
 * which restores the row-lookup sentinel and marks the buttons as held for the next visit.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Shmup_GL
{
    /// <summary>
    /// Fields such as start1Pressed, wasStart1Pressed, escPressed, hudString and hudStringSize are
    /// not declared in this class, so they come from GameScreen.
    /// </summary>
    public class ScreenScoreRecord : GameScreen
    {
        /// <summary>
        /// Star particles for the backdrop. Positions are stored relative to the screen centre, and
        /// Draw doubles X when placing them.
        /// </summary>
        private StarInfo[] stars;

        /// <summary>
        /// PopulateSkyfield runs in the constructor while these are 20 and 40. Update raises them
        /// to 40 and 80 before any star is respawned.
        /// </summary>
        private int minStarSpeed = 20;
        private int maxStarSpeed = 40;

        /// <summary>
        /// Row index of each player in SaveManager.Data.Scores: -2 means not looked up yet, -1
        /// means no row was found, and 0 or more is the row being edited.
        /// </summary>
        private int p1ScorePos;
        private int p2ScorePos;
        /// <summary>
        /// Three-character initials being edited, rebuilt at the end of every Update. Slots after
        /// the cursor show underscores.
        /// </summary>
        private string p1Name;
        private string p2Name;
        /// <summary>
        /// Index into allowedChars of the letter currently selected at each player's cursor.
        /// </summary>
        private int p1Char;
        private int p2Char;

        /// <summary>
        /// Cursor slot within the initials, kept between 0 and 2 by the confirm logic.
        /// </summary>
        private int p1CharPos;
        private int p2CharPos;

        /// <summary>
        /// Letters offered for initials. Confirming the last entry moves the cursor one slot left
        /// instead of forward, so it acts as a step-back key.
        /// </summary>
        private string[] allowedChars;

        /// <summary>
        /// Set when a player confirms a letter on slot 2. After that, their letter input is ignored
        /// and a further fire press can commit the table.
        /// </summary>
        private bool p1ready;
        private bool p2ready;

        public ScreenScoreRecord()
        {
            // The star array is built once and reused for the life of the screen.
            PopulateSkyfield();

            // Editing starts on the first letter in slot 0, which matches p1Char and p2Char
            // defaulting to 0.
            p1Name = "A__";
            p2Name = "A__";

            allowedChars = new string[]
            {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","#","^"};;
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

            // Moves each star, and respawns any star that leaves the band from -(ScreenCenter.X +
            // 10) to ScreenSize.X.
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].Position += stars[i].Velocity * timeFactor * dt;

                if (stars[i].Position.X < -10 - RenderingManager.ScreenCenter.X || stars[i].Position.X > RenderingManager.ScreenSize.X)
                {

                    // Normalizing (negative, 0) gives (-1, 0), so the scaled X offset lies between
                    // -10 and -(ScreenSize.X / 8 - 1). For a 320-wide screen centred at 160, an
                    // offset of -20 gives X = 140, which Draw places at 2 * 140 + 160 = 440, just
                    // beyond the right edge.
                    Vector2 pos = new Vector2((float)GameManager.Randomizer.NextDouble() * -2, 0);
                    pos.Normalize();
                    pos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                    // Y is chosen so that Draw, which adds ScreenCenter.Y back, lands the star on
                    // rows 3 to 175. Random.Next excludes its upper bound, so the leftward speed
                    // is 40 to 79.
                    stars[i] = new StarInfo(new Vector2(pos.X + RenderingManager.ScreenCenter.X, GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y), new Vector2(-GameManager.Randomizer.Next(minStarSpeed, maxStarSpeed), 0));
                }
            }

            // Stars keep moving while the screen is unfocused, but all input handling below needs
            // focus.
            if (!_gotFocus)
                return;

            // This frame's press flags are cleared here, set again below, and copied into the was*
            // fields at the end so fresh presses can be detected.
            start1Pressed = false;
            start2Pressed = false;
            escPressed = false;

            // Runs once after ResetState. A player's row is the entry whose points equal their
            // score and whose name contains "P1 " or "P2 ". A player with no match gets -1, so the
            // search is not repeated.
            if (p1ScorePos == -2 || p2ScorePos == -2)
            {
                for (int i = 0; i < SaveManager.Data.Scores.Length; i++)
                {
                    if (SaveManager.Data.Scores[i].Points == GameManager.Players[0].Score
                        && SaveManager.Data.Scores[i].Name.Contains("P1 "))
                    {
                        //P1 got a new ranking
                        p1ScorePos = i;
                    }
                    else if (SaveManager.Data.Scores[i].Points == GameManager.Players[1].Score
                        && SaveManager.Data.Scores[i].Name.Contains("P2 "))
                    {
                        //P2 got a new ranking
                        p2ScorePos = i;
                    }

                }

                if (p1ScorePos == -2)
                    p1ScorePos = -1;

                if (p2ScorePos == -2)
                    p2ScorePos = -1;
            }

            // Polls pad ids -1 to 3 and routes left and right to the player owning that id,
            // provided the player has a row and has not finished.
            if (!p1ready || !p2ready)
            {
                for (int i = -1; i < 4; i++)
                {
                    if (i == InputManager.P1PadId && p1ScorePos > -1 && !p1ready)
                    {
                        if (InputManager.IsPressingLeft(i,false))
                        {
                            // Stepping left from the first letter wraps to the last one: index 0
                            // becomes allowedChars.Length - 1, which is 27.
                            p1Char--;
                            if (p1Char < 0)
                                p1Char = allowedChars.Length - 1;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                        else if (InputManager.IsPressingRight(i,false))
                        {
                            p1Char++;
                            // Stepping right wraps with modulo: index 27 plus one gives 28 % 28 =
                            // 0.
                            p1Char %= allowedChars.Length;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }

                    if (i == InputManager.P2PadId && p2ScorePos > -1 && !p2ready)
                    {
                        if (InputManager.IsPressingLeft(i, false))
                        {
                            p2Char--;
                            if (p2Char < 0)
                                p2Char = allowedChars.Length - 1;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                        else if (InputManager.IsPressingRight(i, false))
                        {
                            p2Char++;
                            p2Char %= allowedChars.Length;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        }
                    }
                }
            }

            // A pad id below -1, such as -2, is never read, so that player's fire never registers.
            if (InputManager.P1PadId >= -1)
            {
                if (InputManager.IsPressingA(InputManager.P1PadId, true) ||
                    InputManager.IsPressingStart(InputManager.P1PadId, true))
                    start1Pressed = true;
            }

            if (InputManager.P2PadId >= -1)
            {
                if (InputManager.IsPressingA(InputManager.P2PadId, true) ||
                    InputManager.IsPressingStart(InputManager.P2PadId, true))
                    start2Pressed = true;
            }

            // Acts only on the frame where fire goes from released to pressed.
            if (!wasStart1Pressed && start1Pressed)
            {
                if(!p1ready && p1ScorePos > -1)
                {
                    // Confirming the last entry steps back one slot. At slot 0 the cursor stays at
                    // 0 and the letter resets to the first one. For example, "AB^" at cursor 2
                    // becomes cursor 1, and the rebuild below turns the name into "A^_".
                    if (p1Char == allowedChars.Length - 1)
                    {
                        p1CharPos--;
                        if (p1CharPos < 0)
                        {
                            p1CharPos = 0;
                            p1Char = 0;
                        }
                    }
                    else
                    {
                        // Confirming any other letter on slot 2 finishes the name. On slots 0 and
                        // 1 the cursor advances and preselects the last entry, so "B__" at cursor
                        // 0 becomes "B^_" at cursor 1.
                        if (p1CharPos == 2)
                        {
                            p1ready = true;
                        }
                        else
                        {
                            p1CharPos++;
                            p1Char = allowedChars.Length - 1;
                        }
                    }
                }
                else
                {
                    // Fire from a finished or unranked player one commits only when player two is
                    // also finished, has no pad (-2) or has no row.
                    if (p2ready || InputManager.P2PadId==-2 || p2ScorePos==-1)
                    {
                        // Copies each edited name into its row and writes the save data. Rows
                        // owned by neither player keep their stored names.
                        for (int i = 0; i < SaveManager.Data.Scores.Length; i++)
                        {
                            if (i == p1ScorePos)
                            {
                                SaveManager.Data.Scores[i].Name = p1Name;
                            }
                            else if (i == p2ScorePos)
                            {
                                SaveManager.Data.Scores[i].Name = p2Name;
                            }

                            SaveManager.Save();
                        }

                        // Clears the ready flag, picks the end-level sub mode that matches the
                        // difficulty, and leaves for the credits. ChangeGameState resets the
                        // remaining edit state.
                        p1ready = false;

                        if (GameManager.Difficulty == GameManager.DiffMode.Easy)
                            GameManager.SubMode = GameManager.SMode.EndLevelEasy;
                        else if(GameManager.Difficulty == GameManager.DiffMode.Hard)
                            GameManager.SubMode = GameManager.SMode.EndLevelHard;
                        else if (GameManager.Difficulty == GameManager.DiffMode.Kaiju)
                            GameManager.SubMode = GameManager.SMode.EndLevelKaiju;

                        ChangeGameState(GameManager.GState.Credits);
                    }
                }

            }

            // Player two's confirm handling follows the same step-back and finish rules as player
            // one's.
            if (!wasStart2Pressed && start2Pressed)
            {
                if (!p2ready && p2ScorePos > -1)
                {
                    if (p2Char == allowedChars.Length - 1)
                    {
                        p2CharPos--;
                        if (p2CharPos < 0)
                        {
                            p2CharPos = 0;
                            p2Char = 0;
                        }
                    }
                    else
                    {
                        if (p2CharPos == 2)
                        {
                            p2ready = true;
                        }
                        else
                        {
                            p2CharPos++;
                            p2Char = allowedChars.Length - 1;
                        }
                    }
                }
                else
                {
                    // Player two commits when player one has finished or has no row.
                    if (p1ready || p1ScorePos == -1)
                    {
                        for (int i = 0; i < SaveManager.Data.Scores.Length; i++)
                        {
                            if (i == p1ScorePos)
                            {
                                SaveManager.Data.Scores[i].Name = p1Name;
                            }
                            else if (i == p2ScorePos)
                            {
                                SaveManager.Data.Scores[i].Name = p2Name;
                            }

                            SaveManager.Save();
                        }

                        p2ready = false;

                        if (GameManager.Difficulty == GameManager.DiffMode.Easy)
                            GameManager.SubMode = GameManager.SMode.EndLevelEasy;
                        else if (GameManager.Difficulty == GameManager.DiffMode.Hard)
                            GameManager.SubMode = GameManager.SMode.EndLevelHard;
                        else if (GameManager.Difficulty == GameManager.DiffMode.Kaiju)
                            GameManager.SubMode = GameManager.SMode.EndLevelKaiju;

                        ChangeGameState(GameManager.GState.Credits);
                    }
                
                }

            }

            // Rebuilds the name by keeping the letters before the cursor, appending the selected
            // letter and padding with underscores to three characters. With "AB_", cursor 1 and
            // p1Char 2, Remove gives "A", the append gives "AC", and the padding gives "AC_".
            p1Name = p1Name.Remove(p1CharPos, 3 - p1CharPos);
            p1Name += allowedChars[p1Char];
            for (int i = p1CharPos+1; i < 3; i++)
            {
                p1Name += "_";
            }

            p2Name = p2Name.Remove(p2CharPos, 3 - p2CharPos);
            p2Name += allowedChars[p2Char];
            for (int i = p2CharPos + 1; i < 3; i++)
            {
                p2Name += "_";
            }

            // These are stored so that the next frame can tell a fresh press from a held one.
            wasStart1Pressed = start1Pressed;
            wasStart2Pressed = start2Pressed;
            wasEscPressed = escPressed;
        }
        #endregion

        #region Game State Drawing
        /// <summary>
        /// Draws the screen. This can be overriden to not draw .
        /// </summary>
        public override void Draw(GameTime _gameTime)
        {
            // Clears to the background colour, then draws each star as one pixel of the blank
            // texture, with X doubled to stretch the field sideways.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);
            for (int i = 0; i < stars.Length; i++)
            {
                float starAlpha = 1f;

                starAlpha = stars[i].Velocity.Length();

                // Alpha grows with horizontal speed: respawned stars at 40 to 79 get (40 - 25) /
                // 80 ≈ 0.19 up to (79 - 25) / 80 ≈ 0.68.
                starAlpha = (Math.Abs(stars[i].Velocity.X) - 25) / 80f;

                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2 * stars[i].Position.X + RenderingManager.ScreenCenter.X, stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * starAlpha);
            }

            // Dark bands across the top and bottom 30 pixels frame the table.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

            int vertOffset = 2;

            RenderingManager.GameSheets[(int)RenderingManager.GSheet.GUI].DrawSprite("speech1", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - vertOffset + 8), RenderingManager.ColorHud0 * 0.85f);

            hudStringSize = RenderingManager.HudFont.MeasureString("!TOP 10 RECORD!");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "!TOP 10 RECORD!", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y - vertOffset - 54), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);

            hudStringSize = RenderingManager.HudFont.MeasureString("SHOOT YOUR INITIALS");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SHOOT YOUR INITIALS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y - vertOffset - 44), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);

            // Rows being edited use ColorHud6 and the others use ColorHud7. The chosen colour is
            // reused for that row's rank, points and difficulty columns.
            Color diffColor = RenderingManager.ColorHud7;

            for (int i = 0; i < SaveManager.Data.Scores.Length; i++)
            {
                if (i == p1ScorePos)
                {
                    diffColor = RenderingManager.ColorHud6;

                    if (!p1ready)
                    {
                        // While a player is still editing, their row's stored name blinks to the
                        // left of the table. It is visible when StateTimer modulo 1.5 exceeds 0.5,
                        // which is two thirds of each cycle.
                        if (GameManager.StateTimer % 1.5f > 0.5f)
                        {
                            RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Name, new Vector2(RenderingManager.ScreenCenter.X - 99, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
                        }
                    }

                    // The edited name flickers between the row colour and ColorHud7 on a 0.2 cycle
                    // until the player finishes, then stays steady.
                    if (p1ready || GameManager.StateTimer % .2f > 0.1f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, p1Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);
                    }
                    else
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, p1Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                    }
                }
                else if (i == p2ScorePos)
                {
                    diffColor = RenderingManager.ColorHud6;

                    if (!p2ready)
                    {
                        if (GameManager.StateTimer % 1.5f > 0.5f)
                        {
                            RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Name, new Vector2(RenderingManager.ScreenCenter.X - 100, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
                        }
                    }

                    if (p2ready || GameManager.StateTimer % .2f > 0.1f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, p2Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);
                    }
                    else
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, p2Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
                    }
                }
                else
                {
                    diffColor = RenderingManager.ColorHud7;
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Name, new Vector2(RenderingManager.ScreenCenter.X - 56, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);
                }

                // Rows sit 8 pixels apart, starting 26 pixels above centre less vertOffset. The
                // rank number shown is one-based.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, (i + 1).ToString(), new Vector2(RenderingManager.ScreenCenter.X - 72, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);


                // Points are right-aligned so that they end 23 pixels right of centre.
                hudStringSize = RenderingManager.HudFont.MeasureString(SaveManager.Data.Scores[i].Points.ToString());
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, SaveManager.Data.Scores[i].Points.ToString(), new Vector2(RenderingManager.ScreenCenter.X + 23 - hudStringSize.X, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);


                // Difficulty 2 shows KAIJU, 1 shows HARD, and any other value shows EASY.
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

                RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(RenderingManager.ScreenCenter.X + 40, RenderingManager.ScreenCenter.Y - vertOffset - 26 + 8 * i), diffColor, RenderingManager.ColorHudShadow2);
            }

            //Loader Bar
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
                RenderingManager.ScreenCenter.X - 81,
                RenderingManager.ScreenCenter.Y - vertOffset - 25 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50 % 64,
                161,
                1), RenderingManager.ColorHud7 * 0.2f);

            // Together with the draw above and the one below, this forms three one-pixel lines,
            // 161 wide, that sweep down 64 rows at one row per 50 ms and wrap every 3.2 seconds.
            // The alphas 0.2, 0.3 and 0.4 trail by one row each. The cast binds to
            // TotalMilliseconds, so 3275 ms gives 65, and 65 % 64 = 1.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
               RenderingManager.ScreenCenter.X - 81,
               RenderingManager.ScreenCenter.Y - vertOffset - 25 + (1 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64,
               161,
               1), RenderingManager.ColorHud7 * 0.3f);

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(
               RenderingManager.ScreenCenter.X - 81,
               RenderingManager.ScreenCenter.Y - vertOffset - 25 + (2 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 64,
               161,
               1), RenderingManager.ColorHud7 * 0.4f);


            // The prompt blinks on the same 1.5 cycle. It reads FIRE TO VALID while player one is
            // editing and player two is editing or has no pad, and PRESS FIRE otherwise.
            if (GameManager.StateTimer % 1.5f > 0.5f)
            {
                if (!p1ready && (!p2ready || InputManager.P2PadId == -2))
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("FIRE TO VALID");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FIRE TO VALID", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 136), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
                else
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESS FIRE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 136), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
            }
        }
        #endregion

        /// <summary>
        /// Restores the -2 lookup sentinel and cursor slot 0. It also marks fire and back as held,
        /// so a button still down from the previous screen does nothing on the first frame.
        /// </summary>
        public override void ResetState()
        {
            p1ready = p2ready = false;
            p1ScorePos = p2ScorePos = -2;
            p1CharPos = p2CharPos = 0;
            wasStart1Pressed = true;
            wasStart2Pressed = true;
            wasEscPressed = true;
        }

        /// <summary>
        /// Switches the game state, zeroes the state timer, fades in, plays the back sound and
        /// resets this screen for its next use.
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
        /// Seeds 128 stars in random directions at 10 to ScreenSize.X / 8 - 1 pixels from centre.
        /// Each moves outward along its direction at a speed between minStarSpeed and maxStarSpeed.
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
        /// Holds one star's position and velocity. Because it is a struct, Update changes it in
        /// place through the array index.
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

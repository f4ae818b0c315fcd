/*
 * Runs the arcade end-of-level results screen: a moving star field behind a table of scores,
 * deaths, enemies, time bonus and secrets, with a prompt to continue. The constructor seeds 128
 * stars around the screen center. Update moves the stars every frame and respawns any that leave
 * the bounds. Once the screen has focus, Update adds a one-time time bonus to the scores, then
 * waits for a fresh A or Start press from player 1 to submit both scores and move on to either
 * score entry or credits. ResetState, which ChangeGameState calls on leaving, re-arms the bonus
 * and the press detection for the next visit.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
namespace Shmup_GL
{
    public class ScreenEndLevelArcade : GameScreen
    {
        /// <summary>
        /// One star of the background field. Position is relative to the screen center, and its X
        /// is doubled when drawn. Velocity is in those same units per second of game time.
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
        /// Fixed at 128 entries by PopulateSkyfield. Update recycles entries in place, so the count
        /// never changes.
        /// </summary>
        private StarInfo[] stars;

        /// <summary>
        /// Time bonus already added to the scores. Zero means it has not been computed yet, so
        /// Update uses it as a one-shot guard, and the TIME row in Draw shows it.
        /// </summary>
        private int timeConverted;

        /// <summary>
        /// The field initializers 20 and 40 apply only to the constructor's seeding. Update
        /// overwrites them with 40 and 80 before any respawn, so recycled stars are faster and
        /// never slower than 40.
        /// </summary>
        private int minStarSpeed = 20;

        private int maxStarSpeed = 40;

        public ScreenEndLevelArcade()
        {
            this.PopulateSkyfield();
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            // Frame time in seconds, so star motion does not depend on frame rate.
            float elapsedGSeconds = (float)_gameTime.ElapsedGameTime.TotalSeconds;
            float starSpeedModifier = 1f;
            this.maxStarSpeed = 80;
            this.minStarSpeed = 40;
            for (int i = 0; i < this.stars.Length; i++)
            {
                StarInfo item = this.stars[i];
                // StarInfo is a struct, so the array element is copied, changed and written back.
                // Changing the copy alone would not move the star.
                item.Position = item.Position + this.stars[i].Velocity * starSpeedModifier * elapsedGSeconds;
                this.stars[i] = item;
                // A star is recycled once it passes 10 units beyond the left bound of the
                // center-relative range, passes ScreenSize.X on the right, or goes above or below
                // by more than half the screen height. Seeded stars that drift outward in any
                // direction therefore end up here.
                if (this.stars[i].Position.X < (float)(-10) - RenderingManager.ScreenCenter.X || this.stars[i].Position.X > RenderingManager.ScreenSize.X || Math.Abs(this.stars[i].Position.Y) > RenderingManager.ScreenCenter.Y)
                {
                    // The random factor is zero or negative and Y is zero, so normalizing gives
                    // (-1, 0). Scaling it by a random distance places the respawn that far left of
                    // ScreenCenter.X.
                    Vector2 homePos = new Vector2(((float)GameManager.Randomizer.NextDouble() * (-2f)), 0f);
                    homePos.Normalize();
                    homePos = homePos * (float)GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);
                    // Example: with ScreenCenter.X at 160 and a distance of 20, X is 140, which
                    // Draw puts at 2·140+160 = 440, right of a 320-wide screen. Y comes from
                    // Next(3,176), so the drawn row is 3 to 175. The velocity is purely leftward
                    // at 40 to 79 units per second, so recycled stars stream right to left.
                    this.stars[i] = new StarInfo(new Vector2(homePos.X + RenderingManager.ScreenCenter.X, (float)(GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y)), new Vector2((float)(-GameManager.Randomizer.Next(this.minStarSpeed, this.maxStarSpeed)), 0f));
                }
            }
            // The stars keep moving without focus, but the bonus and the input handling below run
            // only while the screen has focus.
            if (!_gotFocus)
            {
                return;
            }
            // Runs once per visit. Example: with a multiplier of 10 and 300 seconds elapsed, the
            // bonus is 10 × (420 − 300) = 1200. At 420 seconds or more, Math.Max clamps it to 0,
            // so the guard stays open and adds 0 on each frame.
            if (this.timeConverted == 0)
            {
                this.timeConverted = Math.Max(0, GameManager.DifficultyConstants.TimeToPointsMul * (420 - (int)GameManager.Level.TimeLapsed.TotalSeconds));
                GameManager.Players[0].Score += this.timeConverted;
                // Player 2 gets the same bonus unless P2PadId is -2. Draw treats the same value as
                // "no second player" and greys out the P2 rows.
                if (InputManager.P2PadId > -2)
                {
                    GameManager.Players[1].Score += this.timeConverted;
                }
            }
            // The pressed flags are recomputed from scratch every frame. Only the was* copies
            // carry over, which is what makes the edge detection below work.
            this.start1Pressed = false;
            this.escPressed = false;
            this.padPressed = false;
            if (InputManager.P1PadId >= -1 && (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true)))
            {
                this.start1Pressed = true;
            }
            // Acts only on the frame where the button goes from released to pressed. ResetState
            // sets wasStart1Pressed to true, so a button still held from the previous screen must
            // be released first.
            if (!this.wasStart1Pressed && this.start1Pressed)
            {
                // Both players' scores are submitted, tagged "P1 " and "P2 ". The check below
                // finds them by these tags.
                SaveManager.NewScore(new ScoreEntry()
                {
                    Name = "P1 ",
                    Points = GameManager.Players[0].Score,
                    Difficulty = (int)GameManager.Difficulty
                });
                SaveManager.NewScore(new ScoreEntry()
                {
                    Name = "P2 ",
                    Points = GameManager.Players[1].Score,
                    Difficulty = (int)GameManager.Difficulty
                });
                if (GameManager.Difficulty == GameManager.DiffMode.Hard)
                {
                    SaveManager.Data.ShowIPS = true;
                }
                // Needs at least eight score entries. Each player is taken as having made the
                // table if their score is above the entry at index 7, or equals it and that
                // entry's name holds their tag. Only when neither player qualifies does the screen
                // go to credits; otherwise it goes to score entry.
                if (GameManager.Players[0].Score <= SaveManager.Data.Scores[7].Points && GameManager.Players[1].Score <= SaveManager.Data.Scores[7].Points && (GameManager.Players[0].Score != SaveManager.Data.Scores[7].Points || !SaveManager.Data.Scores[7].Name.Contains("P1 ")) && (GameManager.Players[1].Score != SaveManager.Data.Scores[7].Points || !SaveManager.Data.Scores[7].Name.Contains("P2 ")))
                {
                    // Difficulty is reset to the saved arcade setting before SubMode is chosen.
                    // The credits variant therefore follows the stored setting, not the difficulty
                    // just played. Any other value leaves SubMode unchanged.
                    GameManager.Difficulty = (GameManager.DiffMode)SaveManager.Data.ArcadeDifficulty;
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
                    this.ChangeGameState(GameManager.GState.Credits);
                    // Saves only on the credits path. The ScoreRecord branch ends without a save
                    // here.
                    SaveManager.Save();
                }
                else
                {
                    this.ChangeGameState(GameManager.GState.ScoreRecord);
                }
            }
            // Stores this frame's state for the next frame's edge test. This runs after
            // ChangeGameState, so it overwrites the true value that ResetState just set with the
            // current press.
            this.wasStart1Pressed = this.start1Pressed;
            this.wasEscPressed = this.escPressed;
        }

        public override void Draw(GameTime _gameTime)
        {
            // Clears the whole render target before the stars, so nothing from the previous frame
            // shows through.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);
            for (int i = 0; i < this.stars.Length; i++)
            {
                float starAlphaMod = 1f;
                starAlphaMod = this.stars[i].Velocity.Length();
                // Faster stars are drawn brighter. Example: a recycled star at −40 gives (40 −
                // 25)/80 ≈ 0.19, and at −79 it gives 0.675. This formula replaces the two values
                // assigned just before it.
                starAlphaMod = (Math.Abs(this.stars[i].Velocity.X) - 25f) / 80f;
                // Maps center-relative coordinates to the screen, doubling X so the field spreads
                // wider than it is tall.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2f * this.stars[i].Position.X + RenderingManager.ScreenCenter.X, this.stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * starAlphaMod);
            }
            // Opaque bands 30 pixels tall across the top and bottom are drawn after the stars, so
            // they cover any stars in those rows.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);
            Color hudC1 = RenderingManager.ColorHud1;
            Color hudC2 = RenderingManager.ColorHud2;
            // Labels on the P2 rows use hudC1 and values use hudC2. Both switch to ColorHud3 when
            // there is no second pad, matching the bonus check in Update.
            if (InputManager.P2PadId == -2)
            {
                hudC1 = RenderingManager.ColorHud3;
                hudC2 = RenderingManager.ColorHud3;
            }
            // Centered text subtracts half the measured width from ScreenCenter.X.
            this.hudStringSize = RenderingManager.HudFont.MeasureString("CONGRATULATIONS");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CONGRATULATIONS", new Vector2((RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), (float)(RenderingManager.ScreenCenter.Y - 56)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            // One line per difficulty goes in the row at −48. Any other difficulty value leaves
            // that row empty.
            if (GameManager.Difficulty == GameManager.DiffMode.Easy)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("YOU SHOULD TRY HARDER!");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU SHOULD TRY HARDER!", new Vector2((RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), (float)(RenderingManager.ScreenCenter.Y - 48)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
            else if (GameManager.Difficulty == GameManager.DiffMode.Hard)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("HARDEST MODE UNLOCKED!");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HARDEST MODE UNLOCKED!", new Vector2((RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), (float)(RenderingManager.ScreenCenter.Y - 48)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
            else
            {
                if (GameManager.Difficulty == GameManager.DiffMode.Kaiju)
                {
                    this.hudStringSize = RenderingManager.HudFont.MeasureString("YOU MASTERED THE DEMO!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU MASTERED THE DEMO!", new Vector2((RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), (float)(RenderingManager.ScreenCenter.Y - 48)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
            }
            // Labels are left-aligned at ScreenCenter.X − 56. Values further down are
            // right-aligned at +54 by subtracting their measured width, so the number columns line
            // up.
            this.hudStringSize = RenderingManager.HudFont.MeasureString("P1 SCORE: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "P1 SCORE: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - 32)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("P1 DEATHS: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "P1 DEATHS: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - 24)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("P2 SCORE: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "P2 SCORE: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - 12)), hudC1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("P2 DEATHS: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "P2 DEATHS: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - 4)), hudC1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("ENEMIES: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ENEMIES: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y + 8)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("TIME: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "TIME: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y + 16)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            this.hudStringSize = RenderingManager.HudFont.MeasureString("SECRETS: ");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SECRETS: ", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y + 24)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            // Zero-padded to six digits, so 1200 shows as 001200.
            this.hudString = GameManager.Players[0].Score.ToString("000000");
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y - 32)), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
            if (GameManager.Players[0].Score >= GameManager.HiScore)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("RECORD");
                // StateTimer modulo 0.3 cycles the RECORD tag through three colors, each held for
                // 0.1 s. ChangeGameState zeroes StateTimer, so the cycle restarts on each screen
                // change.
                if (GameManager.StateTimer % 0.3f < 0.1f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 32)), RenderingManager.ColorHud4 * 0.7f, RenderingManager.ColorHudShadow1);
                }
                else if (GameManager.StateTimer % 0.3f >= 0.1f && GameManager.StateTimer % 0.3f < 0.2f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 32)), RenderingManager.ColorHud5 * 0.7f, RenderingManager.ColorHudShadow1);
                }
                else
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 32)), RenderingManager.ColorHud1 * 0.8f, RenderingManager.ColorHudShadow1);
                }
            }
            this.hudString = GameManager.countP1Deaths.ToString();
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y - 24)), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
            this.hudString = GameManager.Players[1].Score.ToString("000000");
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y - 12)), hudC2, RenderingManager.ColorHudShadow1);
            // The same three-color cycle as for P1, shown on the P2 score row when P2's score is
            // at least HiScore.
            if (GameManager.Players[1].Score >= GameManager.HiScore)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("RECORD");
                if (GameManager.StateTimer % 0.3f < 0.1f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 12)), RenderingManager.ColorHud4 * 0.7f, RenderingManager.ColorHudShadow1);
                }
                else if (GameManager.StateTimer % 0.3f >= 0.1f && GameManager.StateTimer % 0.3f < 0.2f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 12)), RenderingManager.ColorHud5 * 0.7f, RenderingManager.ColorHudShadow1);
                }
                else
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RECORD", new Vector2((float)(RenderingManager.ScreenCenter.X + 58), (float)(RenderingManager.ScreenCenter.Y - 12)), RenderingManager.ColorHud1 * 0.8f, RenderingManager.ColorHudShadow1);
                }
            }
            this.hudString = GameManager.countP2Deaths.ToString();
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y - 4)), hudC2, RenderingManager.ColorHudShadow1);
            this.hudString = GameManager.countMonsters.ToString();
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y + 8)), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
            // Shows the elapsed level time as mm:ss, then two spaces and the bonus that Update
            // added. Before Update has run with focus, the bonus reads 0.
            this.hudString = string.Concat(new object[] { GameManager.Level.TimeLapsed.Minutes.ToString("00"), ":", GameManager.Level.TimeLapsed.Seconds.ToString("00"), "  ", this.timeConverted });
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y + 16)), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
            // Shows the secrets count followed by that count times 2000.
            this.hudString = string.Concat(GameManager.countSecrets.ToString(), "  ", (GameManager.countSecrets * 2000).ToString());
            this.hudStringSize = RenderingManager.HudFont.MeasureString(this.hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, this.hudString, new Vector2((float)((double)RenderingManager.ScreenCenter.X + 54 - (double)this.hudStringSize.X), (float)(RenderingManager.ScreenCenter.Y + 24)), RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1);
            // The prompt is visible while StateTimer modulo 1.5 is above 0.5, which is about 1 s
            // of each 1.5 s cycle.
            if (GameManager.StateTimer % 1.5f > 0.5f)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESS FIRE", new Vector2((RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), 136f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
        }

        public override void ResetState()
        {
            // Setting the was* flags to true means a button held during the switch cannot count as
            // a new press. Clearing timeConverted lets the next visit compute a fresh bonus.
            this.wasStart1Pressed = true;
            this.wasEscPressed = true;
            this.timeConverted = 0;
        }

        public override void ChangeGameState(GameManager.GState _gState)
        {
            // Zeroes StateTimer along with the state change, which restarts every blink cycle
            // keyed to it. Then it fades in, plays the back sound and calls ResetState, so that
            // reset happens on every transition made from this screen.
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0f;
            ScreenManager.FadeIn(0.4f);
            ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
            this.ResetState();
        }

        private void PopulateSkyfield()
        {
            // Seeds stars in random directions from the center, at distances from 10 up to
            // ScreenSize.X/8. Each moves outward along its own direction at a speed between
            // minStarSpeed and maxStarSpeed, which are still 20 and 40 when the constructor calls
            // this.
            this.stars = new StarInfo[128];
            for (int i = 0; i < this.stars.Length; i++)
            {
                Vector2 homePos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2 - 1), (float)(GameManager.Randomizer.NextDouble() * 2 - 1));
                homePos.Normalize();
                homePos = homePos * (float)GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);
                // The velocity is the normalized position times a random speed, so each star keeps
                // moving straight away from the center until Update recycles it.
                this.stars[i] = new StarInfo(new Vector2(homePos.X, homePos.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(homePos.X, homePos.Y)), (float)(GameManager.Randomizer.NextDouble() * (double)(this.maxStarSpeed - this.minStarSpeed) + (double)this.minStarSpeed)));
            }
        }
    }
}

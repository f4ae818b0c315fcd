/*
 * Runs the arcade gameplay overlay: the input handled above the simulation and the HUD drawn over
 * it. Update sorts A or Start presses by matching pad ids to player 1 and player 2 and lets
 * another pad join as player 2 while that slot is -2. On a fresh press it continues past a reached
 * exit or respawns a fully dead player, and it switches to Pause on Back from player 1's pad. Draw
 * shows the stage banner during the first four seconds of level time, then each player's score,
 * lives and power-up icons or blinking prompts, the boss bar, the elapsed time and an optional
 * frame rate. The was flags stored at the end of Update are what turn held buttons into single
 * presses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    public class ScreenGameArcade : GameScreen
    {
        private static float stgX;
        private static float stgY;


        public ScreenGameArcade()
        {
        }


        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            if (!_gotFocus) { return; }

            // Pausing.
            start1Pressed = false;
            start2Pressed = false;
            escPressed = false;
            padPressed = false;

            // A press from a pad matching neither P1PadId nor P2PadId sets no flag here; it only
            // matters to the guest-join check below.
            for (int padid = -1; padid < 4; padid++)
            {
                if (InputManager.IsPressingA(padid, false) || InputManager.IsPressingStart(padid, false))
                {
                    if (InputManager.P1PadId == padid)
                        start1Pressed = true;
                    else if (InputManager.P2PadId == padid)
                        start2Pressed = true;
                }
            }
            // Player 2 connection as guest.
            if (InputManager.P2PadId == -2)
            {
                // While P2PadId is -2, a press from any polled pad other than player 1's assigns
                // that pad to player 2, spawns player 2 at once and sets HasMoved so Draw shows
                // their HUD instead of the join prompt.
                for (int padid = -1; padid < 4; padid++)
                {
                    if (InputManager.P1PadId != padid)
                    {
                        if (InputManager.IsPressingA(padid, true) || InputManager.IsPressingStart(padid, true))
                        {
                            InputManager.P2PadId = padid;
                            GameManager.Level.StartNewLife(1, true);
                            GameManager.Players[1].HasMoved = true;
                        }
                    }
                }
            }
            // Player 1's fresh press has priority: it loads the next level when the exit was
            // reached, otherwise it respawns player 1 only if player 1 is neither alive nor dying.
            // Player 2's respawn is checked only when player 1 made no fresh press this frame.
            if (!wasStart1Pressed && start1Pressed)
            {
                    if (GameManager.Level.ReachedExit)
                    {
                        GameManager.LoadNextLevel();
                    }
                    else if (!GameManager.Players[0].IsAlive && !GameManager.Players[0].IsDying)
                    {
                        GameManager.Level.StartNewLife(0, false);
                    }
            }
            else if (!wasStart2Pressed && start2Pressed && !GameManager.Players[1].IsAlive && !GameManager.Players[1].IsDying)
            {
                GameManager.Level.StartNewLife(1, false);
            }

            // Back is read only from player 1's pad. escPressed stays true while Back is held, so
            // the state change and music pause happen only on the first frame of the press.
            if (InputManager.IsPressingBack(InputManager.P1PadId, true))
            {
                if (!wasEscPressed)
                {
                    GameManager.GameState = GameManager.GState.Pause;
                    ShmupGame.AudioManager.PauseMusic();
                }

                escPressed = true;
            }

            // Keep these Down buttons in memory.
            wasStart1Pressed = start1Pressed;
            wasStart2Pressed = start2Pressed;
            wasEscPressed = escPressed;
        }


        public override void Draw(GameTime _gameTime)
        {
            // The banner is only drawn during the first 4 s of level time; ShowStageMessage
            // finishes its exit slide by 3.5 s.
            if (GameManager.Level.TimeLapsed.TotalSeconds < 4)
                ShowStageMessage();

            // Each player slot is drawn in one of three ways: a joined player with lives or still
            // alive gets the full HUD, a joined player with neither gets a blinking score and GAME
            // OVER, and a slot that has not joined gets a blinking high score and PRESS FIRE.
            for (int pid = 0; pid < GameManager.Players.Length; pid++)
            {
                if (GameManager.Players[pid].HasMoved)
                {
                    if (GameManager.Players[pid].Lives > 0 || GameManager.Players[pid].IsAlive)
                    {
                        hudString = GameManager.Players[pid].Score.ToString("000000");
                        hudStringSize = RenderingManager.HudFontScore.MeasureString(hudString);
						// Player 0's score starts at x 36; for player 1 the formula becomes 285
						// minus the width, so the text ends at x 285 whatever its length.
						RenderingManager.SpriteBatch.DrawString(RenderingManager.HudFontScore, hudString, new Vector2(pid * (256 - 7 - hudStringSize.X) + 36, 2), RenderingManager.ColorHud0);

                        // pid * 170 moves the lives icon from x 76 for player 0 to x 246 for
                        // player 1.
                        RenderingManager.GameSheets[0].DrawSprite("icon_lives", new Vector2(pid * (255 - 85) + 76, 171), RenderingManager.ColorHud1);

                        hudString = "#" + GameManager.Players[pid].Lives.ToString("0");
                        hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
                        // The shadow colour is multiplied by 0, which zeroes every component
                        // including alpha, so this string gets no visible shadow.
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(pid * (256 - 72 - hudStringSize.X) + 68, 166), RenderingManager.ColorHud4, RenderingManager.ColorBackBlack1 * 0.0f);

                        // Power-up icons sit at x offsets 11, 26, 41 and 56, shifted by 252 for
                        // player 1; a connected ultra cannon replaces the weapon icon. A value
                        // outside a switch's cases draws no icon for that slot.
                        if (GameManager.Players[pid].IsUltraCannonConnected)
                        {
                            RenderingManager.GameSheets[0].DrawSprite("icon_pow_w4", new Vector2(pid * (256 - 4) + 11, 171), RenderingManager.ColorHud1);
                        }
                        else
                        {
                            switch (GameManager.Players[pid].POWWeapon)
                            {
                                case 0:
                                    RenderingManager.GameSheets[0].DrawSprite("icon_pow_w0", new Vector2(pid * (256 - 4) + 11, 171), RenderingManager.ColorHud1);
                                    break;
                                case 1:
                                    RenderingManager.GameSheets[0].DrawSprite("icon_pow_w1", new Vector2(pid * (256 - 4) + 11, 171), RenderingManager.ColorHud1);
                                    break;
                                case 2:
                                    RenderingManager.GameSheets[0].DrawSprite("icon_pow_w2", new Vector2(pid * (256 - 4) + 11, 171), RenderingManager.ColorHud1);
                                    break;
                                case 3:
                                    RenderingManager.GameSheets[0].DrawSprite("icon_pow_w3", new Vector2(pid * (256 - 4) + 11, 171), RenderingManager.ColorHud1);
                                    break;
                            }
                        }
                        switch (GameManager.Players[pid].POWCapsules)
                        {
                            case 0:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_c0", new Vector2(pid * (256 - 4) + 26, 171), RenderingManager.ColorHud1);
                                break;
                            case 1:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_c1", new Vector2(pid * (256 - 4) + 26, 171), RenderingManager.ColorHud1);
                                break;
                            case 2:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_c2", new Vector2(pid * (256 - 4) + 26, 171), RenderingManager.ColorHud1);
                                break;
                            case 3:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_c3", new Vector2(pid * (256 - 4) + 26, 171), RenderingManager.ColorHud1);
                                break;
                            case 4:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_c4", new Vector2(pid * (256 - 4) + 26, 171), RenderingManager.ColorHud1);
                                break;
                        }
                        switch (GameManager.Players[pid].POWBubble)
                        {
                            case 0:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_b0", new Vector2(pid * (256 - 4) + 41, 171), RenderingManager.ColorHud1);
                                break;
                            case 1:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_b1", new Vector2(pid * (256 - 4) + 41, 171), RenderingManager.ColorHud1);
                                break;
                            case 2:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_b2", new Vector2(pid * (256 - 4) + 41, 171), RenderingManager.ColorHud1);
                                break;
                        }
                        switch (GameManager.Players[pid].POWSpeed)
                        {
                            case 0:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_s0", new Vector2(pid * (256 - 4) + 56, 171), RenderingManager.ColorHud1);
                                break;
                            case 1:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_s1", new Vector2(pid * (256 - 4) + 56, 171), RenderingManager.ColorHud1);
                                break;
                            case 2:
                                RenderingManager.GameSheets[0].DrawSprite("icon_pow_s2", new Vector2(pid * (256 - 4) + 56, 171), RenderingManager.ColorHud1);
                                break;
                        }
                    }
                    else
                    {
                        // Two nested blinks: the 3 s cycle alternates the score (1.5–3 s) and GAME
                        // OVER (0–1.5 s), and within each half the text shows only after the first
                        // 0.5 s. Example: at 2100 ms, 2100 > 1500 and 600 > 500, so the score is
                        // drawn.
                        if (_gameTime.TotalGameTime.TotalMilliseconds % 3000 > 1500)
                        {
                            if (_gameTime.TotalGameTime.TotalMilliseconds % 1500 > 500)
                            {
                                hudString = GameManager.Players[pid].Score.ToString("000000");
                                hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
                                // x is 6 for player 0; for player 1 it becomes 308 minus the
                                // width, so the score ends at x 314.
                                RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(pid * (314 - 6 - hudStringSize.X) + 6, 166), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                            }
                        }
                        else
                        {
                            if (_gameTime.TotalGameTime.TotalMilliseconds % 1500 > 500)
                            {
                                hudStringSize = RenderingManager.HudFont.MeasureString("GAME OVER");
                                // Player 0's text starts at x 6; player 1's is centred on x 283
                                // (277 + 6, minus half the width).
                                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GAME OVER", new Vector2(pid * (277 - 0 - hudStringSize.X / 2f) + 6, 166), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                            }
                        }
                    }
                }
                else
                {
                    // Uses the same blink timing as the game-over branch, alternating the first
                    // saved score entry with PRESS FIRE.
                    if (_gameTime.TotalGameTime.TotalMilliseconds % 3000 > 1500)
                    {
                        if (_gameTime.TotalGameTime.TotalMilliseconds % 1500 > 500)
                        {
                            hudString = "HI " + SaveManager.Data.Scores[0].Points.ToString();
                            hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
                            RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(pid * (277 - 0 - hudStringSize.X / 2f) + 6, 166), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        }
                    }
                    else
                    {
                        if (_gameTime.TotalGameTime.TotalMilliseconds % 1500 > 500)
                        {
                            hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
                            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESS FIRE", new Vector2(pid * (277 - 0 - hudStringSize.X / 2f) + 6, 166), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        }
                    }
                }
            }

            // Boss healthbar.
            if (GameManager.Level.BossID >= 0)
            {
                // Two overlaid 120 px bars: red fills over the lower half of the boss's life and
                // orange over the upper half. With DefaultLife 100 and Life 75, red is min(120,
                // 180) = 120 and orange is 120 * 25 / 50 = 60. At Life 25, red is 60 and orange
                // clamps to 0.
                var bossHealthMax = Math.Min(120, (int)(120 * (GameManager.Level.Entities[GameManager.Level.BossID].Life * 2f / GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife)));
                var bossHealthHalfMax = Math.Max(0, (int)(120 * ((float)(GameManager.Level.Entities[GameManager.Level.BossID].Life - GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife / 2) / (float)(GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife / 2))));
                RenderingManager.GameSheets[0].DrawSprite("boss_bar_border", new Vector2(RenderingManager.ScreenCenter.X, 172), RenderingManager.ColorHud1);
                // Starting at ScreenCenter.X - 60 centres a full 120 px bar on the screen.
                RenderingManager.GameSheets[0].DrawSprite("boss_bar_red", new Rectangle(RenderingManager.ScreenCenter.X - 60, 168, bossHealthMax, 7), RenderingManager.ColorHud1);
                RenderingManager.GameSheets[0].DrawSprite("boss_bar_orange", new Rectangle(RenderingManager.ScreenCenter.X - 60, 168, bossHealthHalfMax, 7), RenderingManager.ColorHud1);
            }

            // TimeSpan.Minutes only runs 0–59, and hours are not shown.
            hudString = "TIME: " + GameManager.Level.TimeLapsed.Minutes.ToString("00") + ":" + GameManager.Level.TimeLapsed.Seconds.ToString("00");
            hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, 0), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);

            if (SaveManager.Data.ShowFPS)
            {
                // The average frame rate is rounded and placed 42 px right of centre, next to the
                // timer.
                hudString = Math.Round(RenderingManager.FrameCount.AverageFramesPerSecond).ToString();
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, hudString, new Vector2(RenderingManager.ScreenCenter.X + 42, 0), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
            }
        }


        /// <summary>
        /// Animates the two halves of the stage banner with eased SmoothStep motion. Before 0.25 s
        /// nothing is drawn. From 0.25 s the top half slides in from 300 px left and the bottom
        /// half from 300 px right, arriving after 1/1.5 s (about 0.92 s). Both hold at centre until
        /// 2.5 s, then leave in opposite directions over one second. Example: at 0.5 s the amount
        /// is (0.5 - 0.25) * 1.5 = 0.375.
        /// </summary>
        private static void ShowStageMessage()
        {
            if (GameManager.Level.TimeLapsed.TotalSeconds > 2.50)
            {
                RenderingManager.GameSheets[0].DrawSprite("Stage01_top",
                    new Vector2(MathHelper.SmoothStep(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.X + 300, MathHelper.Clamp(((float)GameManager.Level.TimeLapsed.TotalSeconds - 2.5f) * 1f, 0, 1)),
                                RenderingManager.ScreenCenter.Y - 4), RenderingManager.ColorHud1);
                RenderingManager.GameSheets[0].DrawSprite("Stage01_bottom",
                    new Vector2(MathHelper.SmoothStep(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.X - 300, MathHelper.Clamp(((float)GameManager.Level.TimeLapsed.TotalSeconds - 2.5f) * 1f, 0, 1)),
                                RenderingManager.ScreenCenter.Y + 4), RenderingManager.ColorHud1);
            }
            else
            {
                if (GameManager.Level.TimeLapsed.TotalSeconds > 0.25)
                {
                    RenderingManager.GameSheets[0].DrawSprite("Stage01_top",
                        new Vector2(MathHelper.SmoothStep(RenderingManager.ScreenCenter.X - 300, RenderingManager.ScreenCenter.X, MathHelper.Clamp(((float)GameManager.Level.TimeLapsed.TotalSeconds - 0.25f) * 1.5f, 0, 1)),
                                    RenderingManager.ScreenCenter.Y - 4), RenderingManager.ColorHud1);
                    RenderingManager.GameSheets[0].DrawSprite("Stage01_bottom",
                        new Vector2(MathHelper.SmoothStep(RenderingManager.ScreenCenter.X + 300, RenderingManager.ScreenCenter.X, MathHelper.Clamp(((float)GameManager.Level.TimeLapsed.TotalSeconds - 0.25f) * 1.5f, 0, 1)),
                                    RenderingManager.ScreenCenter.Y + 4), RenderingManager.ColorHud1);
                }
                else
                    stgX = stgY = 0;
            }
        }
    }
}

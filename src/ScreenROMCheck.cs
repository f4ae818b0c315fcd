/*
 * Plays a timed boot sequence driven only by GameManager.StateTimer: black, then a burst of
 * garbled tiles, then "RAM  OK" and "ROM  OK", then a warning text block uncovered line by line.
 * Update is empty, so Draw picks the phase each frame by comparing StateTimer with fixed
 * thresholds. Draw also ends the sequence: past 11 it sets GameState to Language and zeroes
 * StateTimer, so the sequence finishes only while Draw keeps being called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL
{
    public class ScreenROMCheck : GameScreen
    {
        public ScreenROMCheck()
        {
        }

        /// <summary>
        /// Empty because this screen reads no input and keeps no state of its own.
        /// </summary>
        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
        }

        /// <summary>
        /// Each frame first fills RTScreen1 with ColorBackBlack2, so every phase draws on a cleared
        /// frame. The gaps from 5.25 to 6 and from 10.25 to 11 show only this fill.
        /// </summary>
        public override void Draw(GameTime _gameTime)
        {
            // Hard reset!
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack2);


            // Up to 3: below 2 the screen is plain black, and from 2 through 3 the garbled tiles
            // are drawn.
            if (GameManager.StateTimer <= 3)
            {
                if (GameManager.StateTimer >= 2)
                {
                    // Covers a 40 by 24 grid of 8-pixel cells, 320 by 192 pixels, stacking three
                    // sheet crops and a tinted block in each cell.
                    for (int i = 0; i < 40; i++)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            // The source x mixes i*41 with the sheet height divided by i+1, where
                            // the +1 avoids dividing by zero at i = 0, then wraps by the sheet
                            // width. The tint term 0.125f * i % 0.25f evaluates left to right, so
                            // opacity is 0.75 for even columns and 0.875 for odd ones.
                            RenderingManager.SpriteBatch.Draw(RenderingManager.GameSheets[0].Texture, new Vector2(i * 8, j * 8), new Rectangle((i * 41 + RenderingManager.GameSheets[0].Texture.Height / (i + 1)) % RenderingManager.GameSheets[0].Texture.Width,
                            (RenderingManager.GameSheets[0].Texture.Height - 16 - i * 2 - j * 12) % (RenderingManager.GameSheets[0].Texture.Height / 2), 8, 8), RenderingManager.ColorHud0 * (0.75f + 0.125f * i % 0.25f));
                            RenderingManager.SpriteBatch.Draw(RenderingManager.GameSheets[1].Texture, new Vector2(i * 8, j * 8), new Rectangle((i * 41 + RenderingManager.GameSheets[1].Texture.Height / (i + 1)) % RenderingManager.GameSheets[1].Texture.Width,
                            RenderingManager.GameSheets[1].Texture.Height - 16 - i * 2 - j * 12, 8, 8), RenderingManager.ColorHud0 * (0.75f - 0.195f * j % 0.25f));
                            // The tint term adds 0.125 only when i*j is odd.
                            RenderingManager.SpriteBatch.Draw(RenderingManager.GameSheets[2].Texture, new Vector2(i * 8, j * 8), new Rectangle((i * 41 + RenderingManager.GameSheets[2].Texture.Height / (i + 1)) % RenderingManager.GameSheets[2].Texture.Width,
                            (16 + i * 7 + j * 120) % RenderingManager.GameSheets[2].Texture.Height, 8, 8), RenderingManager.ColorHud0 * (0.75f + 0.125f * i * j % 0.25f));
                            // Covers the top 8 by 4 half of each cell with a dark color built from
                            // i and j. Its opacity is drawn again from Randomizer every frame,
                            // between 0.15 and 0.45, so the grid flickers.
                            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(i * 8, j * 8, 8, 4), new Color(0.0025f * i, 0.00417f * j, 0.1f * (i * j) % 1) *
                                (0.15f + 0.3f * (float)GameManager.Randomizer.NextDouble()));
                        }
                        // 0.125f * i % 0.5f cycles through 0, 0.125, 0.25 and 0.375, so these
                        // full-height orange stripes repeat opacities 0.2, 0.15, 0.1 and 0.05
                        // every four columns.
                        RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(i * 8, 0, 4, RenderingManager.RTScreen1.Bounds.Height), (Color.DarkOrange *
                            (0.2f - 0.4f * (0.125f * i % 0.5f))));
                    }
                }
                else
                {
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, Color.Black);
                }
            }
            else if (GameManager.StateTimer <= 6)
            {
                // Text shows only up to 5.25: "RAM  OK" from 3.65, then "ROM  OK" joins it at 4,
                // ten pixels lower.
                if (GameManager.StateTimer <= 5.25f)
                {
                    // Both strings have the same length, so this one measurement gives both lines
                    // the same x.
                    hudStringSize = RenderingManager.HudFont.MeasureString("RAM  OK");
                    if (GameManager.StateTimer >= 3.65f)
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "RAM  OK", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                    RenderingManager.ScreenCenter.Y - 16), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    if (GameManager.StateTimer >= 4)
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ROM  OK", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                    RenderingManager.ScreenCenter.Y - 6), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
            }

            else if (GameManager.StateTimer <= 11)
            {
                if (GameManager.StateTimer <= 10.25f)
                {
                    // h is the height of the cover drawn after the text. Each threshold below
                    // lowers it by 10, from 110 to 10, and it becomes 1 at 6.75.
                    int h = 110;
                    hudStringSize = RenderingManager.HudFont.MeasureString("WARNING");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WARNING", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 66), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    // This width is reused for every following line and for the covers. The body
                    // lines therefore share one left edge, and only "WARNING" is centered on its
                    // own width.
                    hudStringSize = RenderingManager.HudFont.MeasureString("THIS DEMO IS FOR USE IN ALL");
                    if (GameManager.StateTimer >= 6.50f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "THIS DEMO IS FOR USE IN ALL", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 46), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 100;
                    }
                    // Lines appear every 0.025 from 6.5 to 6.7, each 10 pixels below the one
                    // before.
                    if (GameManager.StateTimer >= 6.525f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "COUNTRIES ON PLANET EARTH.", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 36), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 90;
                    }
                    if (GameManager.StateTimer >= 6.550f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SALES, EXPORT, OR OPERATION", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 26), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 80;
                    }
                    if (GameManager.StateTimer >= 6.575f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OUTSIDE THIS TERRITORY", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 16), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 70;
                    }
                    if (GameManager.StateTimer >= 6.600f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "IS STRICTLY PROHIBITED.", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y - 6), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 60;
                    }
                    if (GameManager.StateTimer >= 6.625f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "VIOLATION MAY CAUSE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y + 4), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 50;
                    }
                    if (GameManager.StateTimer >= 6.650f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "COPYRIGHT AND TRADEMARK", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y + 14), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 40;
                    }
                    if (GameManager.StateTimer >= 6.675f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "INFRINGMENT AND INCUR", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y + 24), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 30;
                    }
                    if (GameManager.StateTimer >= 6.700f)
                    {
                        RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SEVERE PENALTIES.", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                        RenderingManager.ScreenCenter.Y + 34), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                        h = 20;
                    }
                    if (GameManager.StateTimer >= 6.725f)
                    {
                        h = 10;
                    }
                    if (GameManager.StateTimer >= 6.750f)
                    {
                        h = 1;
                    }

                    // This rectangle is drawn after the text in the background color. It hides
                    // from ScreenCenter.Y + 66 - h down to ScreenCenter.Y + 66, across the text
                    // width. At h = 110 it starts at -44, just below "WARNING", and each drop of
                    // 10 uncovers another row.
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
                        new Rectangle((int)(RenderingManager.ScreenCenter.X - hudStringSize.X / 2), RenderingManager.ScreenCenter.Y + 66 - h, (int)hudStringSize.X, h), RenderingManager.ColorBackBlack2);
                    // The second cover runs from the center to one text width right, and starts 10
                    // pixels higher than the first. Right of center, the reveal therefore lags one
                    // step behind.
                    RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
                        new Rectangle(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y + 56 - h, (int)hudStringSize.X, h + 10), RenderingManager.ColorBackBlack2);
                }
            }

            // Boot to intro
            else
            {
                // Zeroing StateTimer here gives the next state its own timeline starting at 0.
                GameManager.GameState = GameManager.GState.Language;
                GameManager.StateTimer = 0;
            }
        }
    }
}

/*
 * Runs the title screen: a radial starfield animated in every Update, drawn behind a pulsing title
 * sprite with blinking INSERT COIN and alternating credit lines. While focused, Update waits for a
 * fresh A or Start press on any of five inputs, which records that input in InputManager.P1PadId
 * and moves to MainMenu. Otherwise, after 30 s it fades out and steps through an attract cycle of
 * Intro, Demo, Intro and Credits tracked by nextScreenID. ChangeGameState resets the timer, picks
 * a fade-in length and re-arms the press edge detection, which ResetState also arms.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Shmup_GL
{
    public class ScreenPressStart : GameScreen
    {
        /// <summary>
        /// Positions are offsets from the screen center. Each star moves radially outward and is
        /// respawned once it is farther than 120 units.
        /// </summary>
        private StarInfo[] stars;

        /// <summary>
        /// Speed range for new stars. The constructor's initial population uses these 20–40
        /// defaults, but Update sets 40–80 before any star respawns.
        /// </summary>
        private int minStarSpeed = 20;
        private int maxStarSpeed = 40;

        /// <summary>
        /// Idle seconds on this screen before the attract fade-out starts.
        /// </summary>
        private float timerToFade = 30f;
        bool fadeToOther;
        /// <summary>
        /// Step of the attract cycle. ChangeGameState does not reset it, so successive timeouts
        /// advance through 0→Intro, 1→Demo, 2→Intro, 3→Credits and back to 0.
        /// </summary>
        int nextScreenID = 0;

        public ScreenPressStart()
        {
            this.PopulateSkyfield();
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            float d = (float)_gameTime.ElapsedGameTime.TotalSeconds;

            float speedMod = 1f;
            this.maxStarSpeed = 80;
            this.minStarSpeed = 40;
            
            for (int i = 0; i < this.stars.Length; i++)
            {
                // The speed factor grows with distance from the center: 0.1 at the center, 2.6 at
                // 60 units and 5.1 at 120 units, so stars accelerate as they move outward.
                float speedDistMod = 0.1f + 5f * this.stars[i].Position.Length() / 120f;
                this.stars[i].Position += this.stars[i].Velocity * speedMod * d * speedDistMod;
                if (this.stars[i].Position.Length() > 120f)
                {
                    Vector2 vector = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0), (float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0));
                    vector.Normalize();
                    // The distance ranges from 10 up to, but not including, ScreenSize.X/8, in a
                    // random direction. The velocity is the normalized position times a positive
                    // speed, so the star moves straight outward.
                    vector *= (float)GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));

                    this.stars[i] = new StarInfo(new Vector2(vector.X, vector.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(vector.X, vector.Y)), (float)GameManager.Randomizer.NextDouble() * (this.maxStarSpeed - this.minStarSpeed) + this.minStarSpeed));
                }
            }

            // The starfield keeps moving without focus; only the attract cycle and input handling
            // are skipped.
            if (!_gotFocus)
            {
                return;
            }
            GameManager.SubMode = GameManager.SMode.None;
            // After 30 s the first frame starts a 1 s fade-out, and once the timer passes 31 s the
            // next state is chosen.
            if (GameManager.StateTimer > this.timerToFade)
            {
                if (!this.fadeToOther)
                {
                    ScreenManager.FadeOut(1f);
                    this.fadeToOther = true;
                }
                else if (GameManager.StateTimer > this.timerToFade + 1f)
                {
                    switch (this.nextScreenID)
                    {
                        case 0:
                            this.ChangeGameState(GameManager.GState.Intro);
                            this.nextScreenID++;
                            break;
                        case 1:
                            this.ChangeGameState(GameManager.GState.Demo);
                            // Both players are reset at Point.Zero before the Demo state runs.
                            GameManager.Players[0].Reset(Point.Zero, true);
                            GameManager.Players[1].Reset(Point.Zero, true);
                            this.nextScreenID++;
                            break;
                        case 2:
                            this.ChangeGameState(GameManager.GState.Intro);
                            this.nextScreenID++;
                            break;
                        case 3:
                            this.ChangeGameState(GameManager.GState.Credits);
                            this.nextScreenID = 0;
                            break;
                    }
                }
            }

            this.start1Pressed = false;
            this.escPressed = false;

            // Cleared to −2 every frame. If several inputs press at once, the loop keeps the last
            // index.
            InputManager.P1PadId = -2;
            InputManager.P2PadId = -2;

            if (InputManager.P1PadId == -2)
            {
                for (int i = -1; i < 4; i++)
                {
                    if (InputManager.IsPressingA(i, true) || InputManager.IsPressingStart(i, true))
                    {
                        this.start1Pressed = true;
                        InputManager.P1PadId = i;
                    }
                }
            }
            // Only a fresh press counts: the flag saved from the previous frame must be false.
            if (!this.wasStart1Pressed && this.start1Pressed)
            {
                this.ChangeGameState(GameManager.GState.MainMenu);
            }

            // Back presses are only recorded into escPressed here, which is copied into
            // wasEscPressed at the end of Update.
            for (int i = -1; i < 4; i++)
            {
                if (InputManager.IsPressingBack(i, true))
                {
                    this.escPressed = true;
                }
            }

            this.wasStart1Pressed = this.start1Pressed;
            this.wasEscPressed = this.escPressed;
        }

        public override void Draw(GameTime _gameTime)
        {

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);

            for (int i = 0; i < this.stars.Length; i++)
            {
                float alphaColor = 1f;
                // Brightness is (distance − 15) / 60: 0 at 15 units and 1 at 75 units. Doubling X
                // when positioning stretches the field horizontally.
                alphaColor = this.stars[i].Position.Length();
                alphaColor = (alphaColor - 15f) / 60f;
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2f * this.stars[i].Position.X + (float)RenderingManager.ScreenCenter.X, this.stars[i].Position.Y + (float)RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * alphaColor);
            }

            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

            // The brightness factor pulses between 0.7 and 1.1.
            RenderingManager.GameSheets[0].DrawSprite("title", new Vector2((float)RenderingManager.ScreenCenter.X, (float)RenderingManager.ScreenCenter.Y - 6), RenderingManager.ColorHud0 * (0.9f + 0.2f * (float)Math.Sin(GameManager.StateTimer * 5f)));

            // INSERT COIN is hidden once the fade-out has started. Otherwise it is shown for the
            // last 1 s of each 1.5 s cycle.
            if (!this.fadeToOther)
            {
                if (GameManager.StateTimer % 1.5f > 0.5f)
                {
                    this.hudStringSize = RenderingManager.HudFont.MeasureString("INSERT COIN");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "INSERT COIN", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 136f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
            }

            // The two credit lines alternate every 5 s.
            if (GameManager.StateTimer % 10f < 5f)
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("$2017. LOS IXTAREX STUDIO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "$2017. LOS IXTAREX STUDIO", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 104f), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);
            }
            else
            {
                this.hudStringSize = RenderingManager.HudFont.MeasureString("WWW.LOSGEEKOSSTUDIO.EXAMPLE");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WWW.LOSGEEKOSSTUDIO.EXAMPLE", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 104f), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);
            }

            this.hudStringSize = RenderingManager.HudFont.MeasureString("BUILD 1.0");
            RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BUILD 1.0", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 112f), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);

            // Full-screen ColorHud1 overlay at half strength on entry, fading linearly to nothing
            // by 1 s.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorHud1 * 0.5f * Math.Max(0f, 1f - GameManager.StateTimer));
        }

        /// <summary>
        /// Arming both previous flags means a button held when the screen is entered must be
        /// released before it counts.
        /// </summary>
        public override void ResetState()
        {
            this.wasStart1Pressed = true;
            this.wasEscPressed = true;
        }

        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0f;
            // MainMenu and Intro fade in over 0.2 s, with a menu sound for MainMenu; every other
            // state fades in over 1 s.
            if (_gState == GameManager.GState.MainMenu)
            {
                ScreenManager.FadeIn(0.2f);
                ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
            }
            else if (_gState == GameManager.GState.Intro)
            {
                ScreenManager.FadeIn(0.2f);
            }
            else
            {
                ScreenManager.FadeIn(1f);
            }
            // Clearing the flag lets the next visit start a fresh idle wait followed by a new
            // fade-out.
            this.fadeToOther = false;

            this.wasStart1Pressed = true;
            this.wasEscPressed = true;
        }

        private void PopulateSkyfield()
        {
            // Creates 128 stars with the field-default speed range.
            this.stars = new StarInfo[128];
            for (int i = 0; i < this.stars.Length; i++)
            {
                Vector2 vector = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0), (float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0));
                vector.Normalize();
                vector *= (float)GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8f));
                this.stars[i] = new StarInfo(new Vector2(vector.X, vector.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(vector.X, vector.Y)), (float)GameManager.Randomizer.NextDouble() * (this.maxStarSpeed - this.minStarSpeed) + this.minStarSpeed));
            }
        }

        /// <summary>
        /// Value type stored in the array; Update modifies elements in place by index or replaces
        /// them when a star respawns.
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
    }
}

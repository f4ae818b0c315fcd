/*
 * Plays a timed intro sequence driven entirely by GameManager.StateTimer. Update starts two music
 * cues at fixed times and watches every input for a fresh A, Start or Back press. Draw picks one
 * time band and renders it: warning text, the LGS_pixel sprite with PRESENTS, a sliding title,
 * player 1's ship and portrait, the slide again, player 2, then a shrinking title. The music flag
 * links the two cues so the second plays only after the first, and ChangeGameState clears it.
 * After 26 s Draw itself switches to PressStart, and a fresh press in Update does so earlier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Shmup_GL
{
    public class ScreenIntro : GameScreen
    {
        /// <summary>
        /// Two animated ships. Index 0 is drawn in the 14.5–18.5 s band and index 1 in the 20–23 s
        /// band, and both are rewound to frame 0 during the 13–14.5 s band.
        /// </summary>
        public SpriteAnimated[] SpritePlayer;

        /// <summary>
        /// Frame sequences for SpritePlayer: element 0 feeds SpritePlayer[0] and element 1 feeds
        /// SpritePlayer[1].
        /// </summary>
        SpriteAnimation[] animIntro;
        /// <summary>
        /// True from the moment MusicLogo starts until MusicIntroP1 starts or ChangeGameState runs,
        /// so each cue fires at most once per pass through the intro.
        /// </summary>
        bool music;

        public ScreenIntro()
        {
            this.animIntro = new SpriteAnimation[2];
            // Both lists hold 24 frame names starting at index 12, the first stepping downward
            // with wraparound and the second stepping upward, so the two ships cycle their frames
            // in opposite orders.
            this.animIntro[0] = new SpriteAnimation("shipRotation1", true, 0.125f, new string[] { "shipRot0012", "shipRot0011", "shipRot0010", "shipRot0009", "shipRot0008", "shipRot0007", "shipRot0006", "shipRot0005", "shipRot0004", "shipRot0003", "shipRot0002", "shipRot0001", "shipRot0000", "shipRot0023", "shipRot0022", "shipRot0021", "shipRot0020", "shipRot0019", "shipRot0018", "shipRot0017", "shipRot0016", "shipRot0015", "shipRot0014", "shipRot0013" });
            this.animIntro[1] = new SpriteAnimation("shipRotation2", true, 0.125f, new string[] { "shipRot20012", "shipRot20013", "shipRot20014", "shipRot20015", "shipRot20016", "shipRot20017", "shipRot20018", "shipRot20019", "shipRot20020", "shipRot20021", "shipRot20022", "shipRot20023", "shipRot20000", "shipRot20001", "shipRot20002", "shipRot20003", "shipRot20004", "shipRot20005", "shipRot20006", "shipRot20007", "shipRot20008", "shipRot20009", "shipRot20010", "shipRot20011" });

            this.SpritePlayer = new SpriteAnimated[2];
            // Both ships use sheet 3, the same sheet the title_big sprites are drawn from.
            this.SpritePlayer[0].PlayAnimation(this.animIntro[0], RenderingManager.GameSheets[3]);
            this.SpritePlayer[1].PlayAnimation(this.animIntro[1], RenderingManager.GameSheets[3]);
        }

        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            // Without focus no music cue fires and no input is read, so the previous-press flags
            // keep their values from the last focused frame.
            if (!_gotFocus)
            {
                return;
            }
            // The logo cue can only fire while the timer is between 6.9 and 8.5 s; if no frame
            // lands in that window, music stays false and the intro cue below is skipped too.
            if (GameManager.StateTimer <= 8.5f)
            {
                if (!this.music && GameManager.StateTimer >= 6.9f)
                {
                    ShmupGame.AudioManager.Play(Sounds.MusicLogo);
                    this.music = true;
                }
            }
            else
            {
                if (GameManager.StateTimer <= 14f)
                {
                    // Requires music to be true, meaning MusicLogo already played this pass; this
                    // fires once in the 13–14 s window and clears the flag again.
                    if (this.music && GameManager.StateTimer >= 13f)
                    {
                        ShmupGame.AudioManager.Play(Sounds.MusicIntroP1);
                        this.music = false;
                    }
                }
            }
            // Recomputed from scratch every frame; the copies saved at the end of Update turn
            // these into edge detection.
            this.start1Pressed = false;
            this.escPressed = false;

            // Indices -1 through 3 are polled, and any of those five inputs pressing A or Start
            // counts.
            for (int i = -1; i < 4; i++)
            {
                if (InputManager.IsPressingA(i, true) || InputManager.IsPressingStart(i, true))
                {
                    this.start1Pressed = true;
                }
            }

            for (int i = -1; i < 4; i++)
            {
                if (InputManager.IsPressingBack(i, true))
                {
                    this.escPressed = true;
                }
            }

            // Only a change from not pressed to pressed triggers. ChangeGameState sets both
            // previous flags to true, so a button still held when this screen next updates must be
            // released before it counts. For example, held → was=true, now=true → nothing happens
            // until it is released and pressed again.
            if ((!this.wasStart1Pressed && this.start1Pressed) || (!this.wasEscPressed && this.escPressed))
            {
                this.ChangeGameState(GameManager.GState.PressStart);
                // Music is stopped here because a press can come at any point in the sequence,
                // while either cue may be playing.
                ShmupGame.AudioManager.StopMusic();
            }


            // Saved after the check so the next frame compares against this frame's state.
            this.wasStart1Pressed = this.start1Pressed;
            this.wasEscPressed = this.escPressed;


        }

        public override void Draw(GameTime _gameTime)
        {
            // Warning band, 0–6.5 s: a full-screen backdrop and text lines revealed one by one,
            // and this band returns early, so INSERT COIN is never drawn during it.
            if (GameManager.StateTimer <= 6.5f)
            {
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack2);

                // Height of the covering band drawn last. It starts at 70 and drops by 10 at each
                // reveal threshold below.
                int warningRectHeight = 70;
                this.hudStringSize = RenderingManager.HudFont.MeasureString("WARNING");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WARNING", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y - 66f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);

                // This width, measured from the longest line, also centers the next three lines.
                // All four therefore share one left edge, and both covering rectangles use the
                // same width.
                this.hudStringSize = RenderingManager.HudFont.MeasureString("THE SAMPLE LEVEL CONTAINED IN THIS DEMO");
                // Lines appear 0.025 s apart from 0.5 s to 0.575 s, each 10 px lower than the
                // last.
                if (GameManager.StateTimer >= 0.5f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "THE SAMPLE LEVEL CONTAINED IN THIS DEMO", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y - 26f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    warningRectHeight = 60;
                }
                if (GameManager.StateTimer >= 0.525f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "IS FROM A GAME CURRENTLY IN DEVELOPMENT", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y - 16f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    warningRectHeight = 50;
                }
                if (GameManager.StateTimer >= 0.55f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "AND AS SUCH DO NOT REPRESENT THE CONTENT", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y - 6f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    warningRectHeight = 40;
                }
                if (GameManager.StateTimer >= 0.575f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "AND QUALITY OF THE FINAL PRODUCT.", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y + 4f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                    warningRectHeight = 30;
                }
                // At 0.6 s the band reaches its minimum of 20 and stops shrinking.
                if (GameManager.StateTimer >= 0.6f)
                {
                    warningRectHeight = 20;
                }

                // Both rectangles end at ScreenCenter.Y + 46 and are drawn after the text, so they
                // cover it. For example, at 0.53 s the height is 50, and this left one spans from
                // Y−4 to Y+46 starting at the text's left edge.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle((int)((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f), RenderingManager.ScreenCenter.Y + 46 - warningRectHeight, (int)this.hudStringSize.X, warningRectHeight), RenderingManager.ColorBackBlack2);
                // The right rectangle starts at the horizontal center and is 10 px taller. At 0.53
                // s it spans from Y−14 to Y+46.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y + 36 - warningRectHeight, (int)this.hudStringSize.X, warningRectHeight + 10), RenderingManager.ColorBackBlack2);
                return;
            }
            // Band from 6.5 to 13 s: 30 px black bars at rows 0 and 150 across 320 px, then the
            // sprite and text.
            if (GameManager.StateTimer <= 13f)
            {
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

                // The factor min(t−9, 1) reaches 0 at 9 s and 1 at 10 s, fading the sprite in over
                // that second. Before 9 s the factor is negative.
                RenderingManager.GameSheets[0].DrawSprite("LGS_pixel", new Vector2((float)RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - 8), RenderingManager.ColorHud0 * Math.Min(GameManager.StateTimer - 9f, 1f));
                this.hudStringSize = RenderingManager.HudFont.MeasureString("PRESENTS");
                // PRESENTS appears at 11.2 s. At that time the text factor min(t−10.8, 1) is
                // already 0.4 and the shadow factor min(t−10.4, 1) is 0.8, so the shadow is full
                // by 11.4 s and the text by 11.8 s.
                if (GameManager.StateTimer >= 11.2f)
                {
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESENTS", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)RenderingManager.ScreenCenter.Y + 36f), RenderingManager.ColorHud1 * Math.Min(GameManager.StateTimer - 10.8f, 1f), RenderingManager.ColorHudShadow1 * Math.Min(GameManager.StateTimer - 10.4f, 1f));
                    return;
                }
            }
            else if (GameManager.StateTimer <= 14.5f)
            {
                // Band from 13 to 14.5 s: 50 px bars, a half-transparent violet band between them,
                // and three shadow stripes that darken toward its bottom.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 50), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 130, 320, 50), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 48, 320, 84), Color.DarkViolet * 0.5f);

                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 87, 320, 43), RenderingManager.ColorHudShadow1 * 0.25f);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 113, 320, 19), RenderingManager.ColorHudShadow1 * 0.35f); 
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 124, 320, 6), RenderingManager.ColorHudShadow1 * 0.5f);

                // The offset 512 × min(1.5, t−13) / 1.5 grows from 0 to 512 over 1.5 s; at 13.75 s
                // it is 256. The two copies start 512 px apart (−612 and −100), so they stay edge
                // to edge while sliding right.
                RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X - 612 + (int)(512f * Math.Min(1.5f, GameManager.StateTimer - 13f) / 1.5f), 50, 512, 80), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);
                RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X - 100 + (int)(512f * Math.Min(1.5f, GameManager.StateTimer - 13f) / 1.5f), 50, 512, 80), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);

                // As the same fraction goes from 0 to 1, the title moves from center+360 to
                // center−40. It is drawn after the stripes, so it sits on top of them.
                RenderingManager.GameSheets[3].DrawSprite("title_big1", new Vector2(RenderingManager.ScreenCenter.X + 360 - 400f * Math.Min(1.5f, GameManager.StateTimer - 13f) / 1.5f, RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0);
                // Rewinding both ships here means each ship band begins from frame 0.
                this.SpritePlayer[0].SetExplicitFrame(0);
                this.SpritePlayer[1].SetExplicitFrame(0);
            }
            else if (GameManager.StateTimer <= 18.5f)
            {
                // Player 1 band, 14.5–18.5 s: the L0_1 backdrop first, then the bars and a faint
                // ColorHud2 tint over the middle.
                RenderingManager.GameSheets[2].DrawSprite("L0_1", new Vector2((float)RenderingManager.ScreenCenter.X, (float)RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 30, 320, 120), RenderingManager.ColorHud2 * 0.05f);

                // The ship sits 54 px right of center, the portrait 72 px left and the name 40 px
                // left.
                this.SpritePlayer[0].Draw(_gameTime, new Vector2((float)(RenderingManager.ScreenCenter.X + 54), (float)(RenderingManager.ScreenCenter.Y - 4)), false);
                // The portrait switches from the _01 sprite to the _00 sprite at 15 s.
                if (GameManager.StateTimer < 15f)
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p1_01", new Vector2((float)(RenderingManager.ScreenCenter.X - 72), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
                }
                else
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00", new Vector2((float)(RenderingManager.ScreenCenter.X - 72), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
                }
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_name0", new Vector2((float)(RenderingManager.ScreenCenter.X - 40), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
            }
            else if (GameManager.StateTimer <= 20f)
            {
                // From 18.5 to 20 s this repeats the 13–14.5 s slide with the timer offset by
                // 18.5, now drawing both title halves.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 50), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 130, 320, 50), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 48, 320, 84), Color.DarkViolet * 0.5f);

                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 87, 320, 43), RenderingManager.ColorHudShadow1 * 0.25f);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 113, 320, 19), RenderingManager.ColorHudShadow1 * 0.35f);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 124, 320, 6), RenderingManager.ColorHudShadow1 * 0.5f);

                RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X - 612 + (int)(512f * Math.Min(1.5f, GameManager.StateTimer - 18.5f) / 1.5f), 50, 512, 80), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);
                RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X - 100 + (int)(512f * Math.Min(1.5f, GameManager.StateTimer - 18.5f) / 1.5f), 50, 512, 80), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);

                // At 18.5 s title_big1 is at center−256 and title_big2 at center+80. Both move 400
                // px left by 20 s, ending at center−656 and center−320.
                RenderingManager.GameSheets[3].DrawSprite("title_big1", new Vector2(RenderingManager.ScreenCenter.X - 256 - 400 * Math.Min(1.5f, GameManager.StateTimer - 18.5f) / 1.5f, RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0);
                RenderingManager.GameSheets[3].DrawSprite("title_big2", new Vector2(RenderingManager.ScreenCenter.X + 80 - 400 * Math.Min(1.5f, GameManager.StateTimer - 18.5f) / 1.5f, RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0);
            }
            else if (GameManager.StateTimer <= 23f)
            {
                // Player 2 band, 20–23 s, mirrors the player 1 band: ship 54 px left of center,
                // portrait 72 px right, name 40 px right, ColorHud8 tint, and a portrait switch at
                // 20.5 s.
                RenderingManager.GameSheets[2].DrawSprite("L0_0", new Vector2((float)RenderingManager.ScreenCenter.X, (float)RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 30, 320, 120), RenderingManager.ColorHud8 * 0.05f);


                this.SpritePlayer[1].Draw(_gameTime, new Vector2((float)(RenderingManager.ScreenCenter.X - 54), (float)(RenderingManager.ScreenCenter.Y - 4)), false);
                if (GameManager.StateTimer < 20.5f)
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p2_01", new Vector2((float)(RenderingManager.ScreenCenter.X + 72), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
                }
                else
                {
                    RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00", new Vector2((float)(RenderingManager.ScreenCenter.X + 72), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
                }
                RenderingManager.GameSheets[0].DrawSprite("portrait_p2_name0", new Vector2((float)(RenderingManager.ScreenCenter.X + 40), (float)(RenderingManager.ScreenCenter.Y - 2)), RenderingManager.ColorHud0);
            }
            else if (GameManager.StateTimer <= 26f)
            {
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

                // Linear blend from scale 1 at 23 s to 0.243 at 26 s. For example, at 24.5 s the
                // fraction is 0.5, giving 0.5 + 0.1215 = 0.6215.
                float titleSpriteScale = (GameManager.StateTimer - 23f) / 3f;
                titleSpriteScale = 1f * (1f - titleSpriteScale) + 0.243f * titleSpriteScale;

                // The horizontal offsets shrink with the scale: −144 px for the left half and +180
                // px for the right half at scale 1, and about −35 and +44 at 0.243.
                RenderingManager.GameSheets[3].DrawSprite("title_big1", RectangleExtensions.Scale(RectangleExtensions.MoveTo(RenderingManager.GameSheets[3].Sprites["title_big1"].Bounds, new Vector2((float)RenderingManager.ScreenCenter.X - 60f * 2.4f * titleSpriteScale, (float)RenderingManager.ScreenCenter.Y - 6f)), new Vector2(titleSpriteScale)), RenderingManager.ColorHud0);
                RenderingManager.GameSheets[3].DrawSprite("title_big2", RectangleExtensions.Scale(RectangleExtensions.MoveTo(RenderingManager.GameSheets[3].Sprites["title_big2"].Bounds, new Vector2((float)RenderingManager.ScreenCenter.X + 75f * 2.4f * titleSpriteScale, (float)RenderingManager.ScreenCenter.Y - 6f)), new Vector2(titleSpriteScale)), RenderingManager.ColorHud0);
            }
            else
            {
                // Past 26 s Draw changes the state itself, which also resets the timer and plays
                // SoundTitleImpact.
                this.ChangeGameState(GameManager.GState.PressStart);
            }
            // After 13 s INSERT COIN blinks on a 1.5 s cycle, hidden for the first 0.5 s and shown
            // for the remaining 1 s.
            if (GameManager.StateTimer > 13f)
            {
                if (GameManager.StateTimer % 1.5f > 0.5f)
                {
                    this.hudStringSize = RenderingManager.HudFont.MeasureString("INSERT COIN");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "INSERT COIN", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 136f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
                }
            }
        }

        /// <summary>
        /// Reached both from the timeout in Draw and from a fresh press in Update. It plays the
        /// impact sound whatever the target state is.
        /// </summary>
        public override void ChangeGameState(GameManager.GState _gState)
        {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0f;
            this.music = false;
            // Setting the flags to true means a button held across the change is not treated as a
            // new press.
            this.wasStart1Pressed = true;
            this.wasEscPressed = true;
            ShmupGame.AudioManager.Play(Sounds.SoundTitleImpact);
        }
    }
}

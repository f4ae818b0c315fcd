/*
 * Draws the game at a fixed 320x180 resolution and scales it to the window through a CRT-style
 * post-process chain. The constructor loads fonts, sprite sheets, shaders and all render targets
 * into static fields. Each frame must follow a set order: PreDraw binds RTScreen1 and opens the
 * shared SpriteBatch, the game draws, and EndDraw closes that batch. EndDraw then composites into
 * a 1280x720 target and presents it rotated and letterboxed on the back buffer. A boss pass may be
 * inserted between PreDraw and EndDraw with PrepareDrawBossDeformShader followed by
 * EndDrawWithBossShader. ApplyChanges turns saved settings into back-buffer size, letterboxing and
 * fullscreen state, and makes PreDraw re-centre the window.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    /// <summary>
    /// Nearly all state is static, so the constructor must run once before any static helper,
    /// because those helpers use SpriteBatch and the render targets it creates.
    /// </summary>
    public class RenderingManager
    {
        /// <summary>
        /// Logical canvas size. Gameplay targets are this size, and the post-process target is
        /// exactly four times it.
        /// </summary>
        public static readonly Point ScreenSize = new Point(320, 180);
        /// <summary>
        /// Integer halves of ScreenSize, giving (160, 90).
        /// </summary>
        public static readonly Point ScreenCenter = new Point(ScreenSize.X / 2, ScreenSize.Y / 2);

        /// <summary>
        /// Set by the constructor and used by every draw and settings method.
        /// </summary>
        public static GraphicsDeviceManager GraphicsDeviceManager;
        private static GameWindow Window;

        /// <summary>
        /// The single batch shared by the whole game; between PreDraw and EndDraw it is kept open.
        /// </summary>
        public static SpriteBatch SpriteBatch;
        /// <summary>
        /// Advanced once per frame in PreDraw with the elapsed seconds.
        /// </summary>
        public static FrameCounter FrameCount = new FrameCounter();

        public static SpriteFont HudFont;
        public static SpriteFont HudFontScore;
        public static SpriteSheet[] GameSheets;
        public enum GSheet { GUI }

        /// <summary>
        /// A 32x32 tile repeated over the post-process target to draw scan lines.
        /// </summary>
        private Texture2D CRTOverlay;
        /// <summary>
        /// A 1x1 white pixel; stretching it with a tint gives a solid rectangle in that tint.
        /// </summary>
        public static Texture2D TextureBlank;

        /// <summary>
        /// Main gameplay target that PreDraw clears and binds each frame.
        /// </summary>
        public static RenderTarget2D RTScreen1;
        /// <summary>
        /// Receives the deformed boss image; EndDraw layers it over RTScreen1 only when RTBossUsed
        /// is set.
        /// </summary>
        public static RenderTarget2D RTScreen2;
        /// <summary>
        /// A 1280x720 target where all screen effects are combined before the final draw to the
        /// back buffer.
        /// </summary>
        private static RenderTarget2D RTPostProcess;
        public static RenderTarget2D RTQuarter;
        /// <summary>
        /// Scratch target that collects boss sprites before the deform shader runs.
        /// </summary>
        private static RenderTarget2D RTBoss;
        /// <summary>
        /// Cleared in PreDraw and set by PrepareDrawBossDeformShader, so it is true only for frames
        /// that ran a boss pass.
        /// </summary>
        public static bool RTBossUsed;

        /// <summary>
        /// Single-element binding arrays, filled once in the constructor and passed to
        /// SetRenderTargets each frame.
        /// </summary>
        public static readonly RenderTargetBinding[] RTBindingScreen1 = new RenderTargetBinding[1];
        private static readonly RenderTargetBinding[] RTBindingScreen2 = new RenderTargetBinding[1];
        private static readonly RenderTargetBinding[] RTBindingPostProcess = new RenderTargetBinding[1];
        public static readonly RenderTargetBinding[] RTBindingQuarter = new RenderTargetBinding[1];
        private static readonly RenderTargetBinding[] RTBindingBoss = new RenderTargetBinding[1];
        /// <summary>
        /// Taken from the viewport when the constructor runs; it is not updated when the resolution
        /// changes.
        /// </summary>
        public static Rectangle TitleSafeArea;

        /// <summary>
        /// Monitor size read once at construction; PreDraw uses it to centre the window.
        /// </summary>
        private static Point displayResolution;
        /// <summary>
        /// Target window size. It stays zero until ApplyChanges runs, and PreDraw then falls back
        /// to 1280x720.
        /// </summary>
        private static Point desiredResolution;

        /// <summary>
        /// Counts frames since the last applied change; PreDraw repositions the window only while
        /// it is below 4.
        /// </summary>
        private static int changesApplied;
        /// <summary>
        /// True for the 16:10 and 4:3 modes; EndDraw then squeezes the image to 16:9 inside the
        /// back buffer.
        /// </summary>
        private static bool letterBox;

        //Shaders
        private static Effect effectCRT;
        private static Effect effectBossDeform;


        // COLORS
        public static readonly Color ColorBackBlack1 = new Color(0.100f, 0.100f, 0.100f);
        /// <summary>
        /// Clear colour for the post-process target, visible wherever the scaled image leaves gaps.
        /// </summary>
        public static readonly Color ColorBackBlack2 = new Color(0.065f, 0.065f, 0.065f);
        /// <summary>
        /// White, so drawing with it leaves a texture's colours unchanged.
        /// </summary>
        public static readonly Color ColorHud0 = Color.White;
        public static readonly Color ColorHud1 = Color.WhiteSmoke;
        public static readonly Color ColorHud2 = Color.OrangeRed;
        public static readonly Color ColorHud3 = new Color(0.3f, 0.3f, 0.3f);
        public static readonly Color ColorHud4 = Color.Aqua;
        public static readonly Color ColorHud5 = Color.HotPink;
        public static readonly Color ColorHud6 = Color.YellowGreen;
        public static readonly Color ColorHud7 = Color.LimeGreen;
        public static readonly Color ColorHud8 = Color.Turquoise;
        public static readonly Color ColorHud9 = Color.IndianRed;
        public static readonly Color ColorHud10 = new Color(254, 210, 80);

        public static readonly Color ColorHudShadow1 = Color.DarkSlateBlue;
        public static readonly Color ColorHudShadow2 = Color.DarkGreen;
        public static readonly Color ColorHudShadow3 = Color.MediumVioletRed;
        public static readonly Color ColorHudShadow4 = Color.MonoGameOrange;

        public static readonly Color ColorHudFlash1 = Color.DarkRed;


        /// <summary>
        /// Fills the static fields from the game's device manager, window and content manager; a
        /// second instance would replace them all.
        /// </summary>
        public RenderingManager(GraphicsDeviceManager _gameGDM, GameWindow _window, ContentManager _content)
        {
            GraphicsDeviceManager = _gameGDM;
            Window = _window;

            // Screen size from the adapter's current display mode, before any resolution change is
            // applied.
            displayResolution = new Point(GraphicsDeviceManager.GraphicsDevice.Adapter.CurrentDisplayMode.Width,
                                          GraphicsDeviceManager.GraphicsDevice.Adapter.CurrentDisplayMode.Height);

            SpriteBatch = new SpriteBatch(GraphicsDeviceManager.GraphicsDevice);
            TitleSafeArea = GraphicsDeviceManager.GraphicsDevice.Viewport.TitleSafeArea;

            HudFont = _content.Load<SpriteFont>("Fonts/Hud2");
            HudFontScore = _content.Load<SpriteFont>("Fonts/Hud3");

            CRTOverlay = _content.Load<Texture2D>("Overlays/CRT");

            // Created in code, not loaded, so no content file is needed for solid fills.
            TextureBlank = new Texture2D(GraphicsDeviceManager.GraphicsDevice, 1, 1);
            TextureBlank.SetData(new [] { ColorHud0 });

            // The sheets are indexed by position; index 0 is used for the CRT corner sprites in
            // EndDraw.
            GameSheets = new SpriteSheet[4];
            GameSheets[0] = new SpriteSheet(_content, "Content/Sprites/sheetG01");
            GameSheets[1] = new SpriteSheet(_content, "Content/Sprites/sheetB01");
            GameSheets[2] = new SpriteSheet(_content, "Content/Sprites/sheetL01");
            GameSheets[3] = new SpriteSheet(_content, "Content/Sprites/sheetI01");

            RTScreen1 = new RenderTarget2D(GraphicsDeviceManager.GraphicsDevice, ScreenSize.X, ScreenSize.Y);
            RTScreen2 = new RenderTarget2D(GraphicsDeviceManager.GraphicsDevice, ScreenSize.X, ScreenSize.Y);
            // Fixed 1280x720 whatever the window size; EndDraw stretches it to fit the back
            // buffer.
            RTPostProcess = new RenderTarget2D(GraphicsDeviceManager.GraphicsDevice, 1280, 720);
            // Integer division gives an 80x45 target.
            RTQuarter = new RenderTarget2D(GraphicsDeviceManager.GraphicsDevice, ScreenSize.X / 4, ScreenSize.Y / 4);
            RTBoss = new RenderTarget2D(GraphicsDeviceManager.GraphicsDevice, ScreenSize.X, ScreenSize.Y);

            RTBindingScreen1[0] = new RenderTargetBinding(RTScreen1);
            RTBindingScreen2[0] = new RenderTargetBinding(RTScreen2);
            RTBindingPostProcess[0] = new RenderTargetBinding(RTPostProcess);
            RTBindingQuarter[0] = new RenderTargetBinding(RTQuarter);
            RTBindingBoss[0] = new RenderTargetBinding(RTBoss);

            // Both effects must exist in content, or construction throws before any frame is
            // drawn.
            effectCRT = _content.Load<Effect>("Shaders/CRT");
            effectBossDeform = _content.Load<Effect>("Shaders/BossDeform");
        }


        /// <summary>
        /// Must be called once at the start of each frame, before any game drawing, because it
        /// leaves the SpriteBatch open on RTScreen1.
        /// </summary>
        public void PreDraw(GameTime _gameTime)
        {
            //if GDM.ApplyChanges() I need to wait 4 frames before I can change window position
            //if ApplyChanges() I can't correctly use GraphicsAdapter.DefaultAdapter.CurrentDisplayMode
            if (changesApplied < 4)
            {
                // Covers frames before ApplyChanges has ever set a resolution.
                if (desiredResolution == Point.Zero)
                {
                    desiredResolution = new Point(1280, 720);
                }

                // In windowed mode the window is centred on the monitor. For example, a 1920x1080
                // display and a 1280x720 window give position (320, 180).
                if (SaveManager.Data.FullScreen == false)
                {
                    Window.Position = new Point(displayResolution.X / 2 - desiredResolution.X / 2,
                        displayResolution.Y / 2 - desiredResolution.Y / 2);
                    
                    
                }
                else
                {
                    // In fullscreen the window is pinned to the top-left corner.
                    Window.Position = Point.Zero;
                }

                // After four frames the window is no longer moved, so the user can drag it freely.
                changesApplied++;
            }



            // Reset every frame so a boss layer from the previous frame is not composited again.
            RTBossUsed = false;
            FrameCount.Update((float)_gameTime.ElapsedGameTime.TotalSeconds);

            // All game drawing in this frame goes to the low-resolution target until something
            // rebinds it.
            GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(RTBindingScreen1);
            GraphicsDeviceManager.GraphicsDevice.Clear(new Color(0.1f, 0.1f, 0.1f));

            // Point sampling keeps the 320x180 pixels sharp. PrepareDrawBossDeformShader and
            // EndDrawWithBossShader reopen the batch with these same settings.
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone, null, Matrix.Identity);

        }

        /// <summary>
        /// Closes the frame that PreDraw opened and builds the final image in stages: upscale, boss
        /// layer and scan lines, brightness and colour fringe, darkening, vignette, then the CRT
        /// shader to the back buffer.
        /// </summary>
        public void EndDraw()
        {
            SpriteBatch.End();
            int tempFilter = 2;

            int tempWidth = GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferWidth;
            int tempHeight = GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferHeight;

            // 16:9 is 0.5625. At 1024x768 the height becomes 576, and EndDraw later centres it at
            // y = 384 - 288 = 96, leaving black bands above and below.
            if (letterBox == true)
            {
                tempHeight = (int)Math.Floor(0.5625d * tempWidth);
            }

            // Built from the back-buffer size and the Rotation setting before any target is
            // switched.
            Matrix tempScreenMatrix = GetScreenMatrix();

            //Post Process Filter
            if (tempFilter > 0)
            {
                // Binding a target sets the viewport to its 1280x720 size, so the Viewport.Bounds
                // fills below cover this target.
                GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(RTBindingPostProcess);
                GraphicsDeviceManager.GraphicsDevice.Clear(ColorBackBlack2);

                // Linear sampling smooths the 4x upscale of the 320x180 image.
                SpriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.LinearClamp, null, null, null, Matrix.Identity);
                SpriteBatch.Draw(RTScreen1, RTPostProcess.Bounds, ColorHud0);
                SpriteBatch.End();

                // A null blend state means alpha blending, so the boss layer and the scan-line
                // tiles sit over the upscaled frame.
                SpriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.LinearClamp, null, null, null, Matrix.Identity);

                // The boss layer is left out while paused even if a boss pass ran.
                if (RTBossUsed == true && GameManager.GameState != GameManager.GState.Pause)
                {
                    SpriteBatch.Draw(RTScreen2, RTPostProcess.Bounds, ColorHud0);
                }

                //CRT Scan Lines
                for (int x = 0; x <= RTPostProcess.Width / 32; x++)
                {
                    // The loops use inclusive bounds, giving 41 by 23 tiles of 32 pixels, which
                    // covers the full 1280x720 with overhang.
                    for (int y = 0; y <= RTPostProcess.Height / 32; y++)
                    {
                        // Multiplying white by 0.15 scales every channel and alpha, so each tile
                        // blends at about 15 percent strength.
                        SpriteBatch.Draw(CRTOverlay, new Rectangle(x * 32, y * 32, 32, 32), ColorHud0 * 0.15f);
                    }
                }
                SpriteBatch.End();

                // Additive blending adds the source scaled by its alpha, so draws in this batch
                // only brighten the image.
                SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, SamplerState.LinearClamp, null, null, null, Matrix.Identity);

                //Increased Brightness
                if (SaveManager.Data.Brightness > 3)
                {
                    // Brightness 4 adds 0.035 to every channel. Brightness 5 or more also passes
                    // the next check, for 0.07 in total.
                    SpriteBatch.Draw(TextureBlank, RTPostProcess.Bounds, new Color(0.035f, 0.035f, 0.035f));
                }

                //Max Increase
                if (SaveManager.Data.Brightness > 4)
                {
                    SpriteBatch.Draw(TextureBlank, RTPostProcess.Bounds, new Color(0.035f, 0.035f, 0.035f));
                }

                //RGB Block Effect
                SpriteBatch.Draw(RTScreen1, new Rectangle(-4, -1, RTPostProcess.Width, RTPostProcess.Height), new Color(1f, 0f, 0f, 0.25f));
                // Together with its neighbours, this adds three quarter-strength copies of the
                // frame, each tinted to one primary colour and shifted a few pixels apart, which
                // gives a colour fringe.
                SpriteBatch.Draw(RTScreen1, new Rectangle(0, 3, RTPostProcess.Width, RTPostProcess.Height), new Color(0f, 1f, 0f, 0.25f));
                SpriteBatch.Draw(RTScreen1, new Rectangle(4, -1, RTPostProcess.Width, RTPostProcess.Height), new Color(0f, 0f, 1f, 0.25f));

                if (RTBossUsed == true && GameManager.GameState != GameManager.GState.Pause)
                {
                    SpriteBatch.Draw(RTScreen2, new Rectangle(-4, -1, RTPostProcess.Width, RTPostProcess.Height), new Color(1f, 0f, 0f, 0.25f));
                    SpriteBatch.Draw(RTScreen2, new Rectangle(0, 3, RTPostProcess.Width, RTPostProcess.Height), new Color(0f, 1f, 0f, 0.25f));
                    SpriteBatch.Draw(RTScreen2, new Rectangle(4, -1, RTPostProcess.Width, RTPostProcess.Height), new Color(0f, 0f, 1f, 0.25f));
                }

                SpriteBatch.End();

                // Lower brightness settings stack 15 percent black layers. At Brightness 1 two
                // layers are drawn, leaving 0.85 x 0.85, about 72 percent of the original light.
                if (SaveManager.Data.Brightness < 3)
                {
                    // Non-premultiplied blending uses the colour's alpha directly, so a black fill
                    // at alpha 0.15 multiplies the underlying pixels by 0.85.
                    SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.LinearClamp, null, null, null, Matrix.Identity);

                    //Reduced Brightness Level 2
                    if (SaveManager.Data.Brightness < 3)
                    {
                        // Brightness 2 or less gets one layer.
                        SpriteBatch.Draw(TextureBlank, GraphicsDeviceManager.GraphicsDevice.Viewport.Bounds, new Color(0f, 0f, 0f, 0.15f));
                    }

                    //Reduced Brightness Level 3
                    if (SaveManager.Data.Brightness < 2)
                    {
                        // Brightness 1 or less gets a second layer.
                        SpriteBatch.Draw(TextureBlank, GraphicsDeviceManager.GraphicsDevice.Viewport.Bounds, new Color(0f, 0f, 0f, 0.15f));
                    }

                    //Reduced Brightness Level 4
                    if (SaveManager.Data.Brightness < 1)
                    {
                        SpriteBatch.Draw(TextureBlank, GraphicsDeviceManager.GraphicsDevice.Viewport.Bounds, new Color(0f, 0f, 0f, 0.15f));
                    }

                    SpriteBatch.End();
                }

                //Vignette
                SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.PointClamp, null, null, null, Matrix.Identity);
                // Thin dark strips run along each edge, inset 32 pixels so they stop where the
                // rounded corner sprites begin.
                SpriteBatch.Draw(TextureBlank, new Rectangle(0, 32, 3, RTPostProcess.Height - 64), new Color(0f, 0f, 0f, 0.65f));
                SpriteBatch.Draw(TextureBlank, new Rectangle(RTPostProcess.Width - 3, 32, 3, RTPostProcess.Height - 64), new Color(0f, 0f, 0f, 0.65f));
                SpriteBatch.Draw(TextureBlank, new Rectangle(32, 0, RTPostProcess.Width - 64, 3), new Color(0f, 0f, 0f, 0.65f));
                SpriteBatch.Draw(TextureBlank, new Rectangle(32, RTPostProcess.Height - 3, RTPostProcess.Width - 64, 3), new Color(0f, 0f, 0f, 0.65f));
                // One corner sprite is mirrored with flip flags into all four corners.
                GameSheets[0].DrawSprite("CRT_round_corner", new Rectangle(0, 0, 32, 32), new Color(0f, 0f, 0f, 1f));
                GameSheets[0].DrawSprite("CRT_round_corner", new Rectangle(RTPostProcess.Width - 32, 0, 32, 32), new Color(0f, 0f, 0f, 1f), SpriteEffects.FlipHorizontally);
                GameSheets[0].DrawSprite("CRT_round_corner", new Rectangle(0, RTPostProcess.Height - 32, 32, 32), new Color(0f, 0f, 0f, 1f), SpriteEffects.FlipVertically);
                GameSheets[0].DrawSprite("CRT_round_corner", new Rectangle(RTPostProcess.Width - 32, RTPostProcess.Height -32, 32, 32), new Color(0f, 0f, 0f, 1f), SpriteEffects.FlipVertically | SpriteEffects.FlipHorizontally);
                SpriteBatch.End();

                // A null target returns drawing to the back buffer for the final pass.
                GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(null);
                GraphicsDeviceManager.GraphicsDevice.Clear(Color.Black);

                
                // The CRT effect and the rotation matrix apply only to this last draw, so all the
                // earlier layers are rotated and shaded together.
                SpriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.LinearClamp, null, null, effectCRT, tempScreenMatrix);
                // Full back-buffer width; the vertical offset centres the image, and it is zero
                // when no letterbox shortens tempHeight.
                SpriteBatch.Draw(RTPostProcess, new Rectangle(0, GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferHeight / 2 - tempHeight / 2, tempWidth, tempHeight), ColorHud0);
                SpriteBatch.End();
            }
            else
            {
                GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(null);
                GraphicsDeviceManager.GraphicsDevice.Clear(new Color(0.06f, 0.06f, 0.06f));

                SpriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, tempScreenMatrix);
                SpriteBatch.Draw(RTScreen1, new Rectangle(0, GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferHeight / 2 - tempHeight / 2
                    , tempWidth, tempHeight), ColorHud0);
                SpriteBatch.End();
            }
        }


        /// <summary>
        /// Must be called while the PreDraw batch is open. It flushes what has been drawn so far
        /// and sends later sprites to RTBoss instead.
        /// </summary>
        public static void PrepareDrawBossDeformShader()
        {
            RTBossUsed = true;
            // Ending the batch first makes the sprites already queued render to the previous
            // target.
            SpriteBatch.End();
            // RTBoss is cleared to transparent so only boss sprites end up in it.
            GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(RTBindingBoss);
            GraphicsDeviceManager.GraphicsDevice.Clear(new Color(0, 0, 0, 0));

            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone, null, Matrix.Identity);
        }

        /// <summary>
        /// Runs RTBoss through the deform shader into RTScreen2, then reopens the batch. The render
        /// target stays RTScreen2, so anything drawn afterwards in the frame lands there too.
        /// </summary>
        public static void EndDrawWithBossShader(float _waveIntensity, float _colorFade)
        {
            // Flushes the boss sprites into RTBoss before it is read as a texture.
            SpriteBatch.End();
            GraphicsDeviceManager.GraphicsDevice.SetRenderTargets(RTBindingScreen2);
            GraphicsDeviceManager.GraphicsDevice.Clear(new Color(0, 0, 0, 0));

            // Level time in seconds times 20 drives the wave animation; GameManager.Level must be
            // set whenever this runs.
            effectBossDeform.Parameters["Time"].SetValue((float)GameManager.Level.TimeLapsed.TotalSeconds * 20f);
            effectBossDeform.Parameters["Intensity"].SetValue(_waveIntensity);
            effectBossDeform.Parameters["Fade"].SetValue(_colorFade);

            // Non-premultiplied blending with the deform effect writes the distorted boss over the
            // transparent RTScreen2.
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone, effectBossDeform, Matrix.Identity);
            SpriteBatch.Draw(RTBoss, RTScreen2.Bounds, ColorHud0);
            SpriteBatch.End();

            // Restores the same batch settings PreDraw uses, so callers keep drawing as normal.
            SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone, null, Matrix.Identity);
        }


        /// <summary>
        /// Needs an open batch. The shadow is drawn first, one pixel down and right in the second
        /// colour, and the main text is drawn over it.
        /// </summary>
        public static void DrawShadowedString(SpriteFont _font, String _value, Vector2 _position, Color _color1, Color _color2)
        {
            // Both passes upper-case the text, so mixed-case input always renders in capitals.
            SpriteBatch.DrawString(_font, _value.ToUpperInvariant(), Vector2.Add(_position, Vector2.One), _color2);
            SpriteBatch.DrawString(_font, _value.ToUpperInvariant(), _position, _color1);
        }

        /// <summary>
        /// Reads the saved display settings. The back-buffer size is committed only when the
        /// argument is positive, while borderless, fullscreen and letterbox changes are made either
        /// way.
        /// </summary>
        public static void ApplyChanges(int _needApplyChanges)
        {
            // Reset first so only the non-16:9 branches turn letterboxing on.
            letterBox = false;
            // Setting 3 is 1920x1080, 2 is 1680x1050 with letterbox, 1 is 1024x768 with letterbox,
            // and any other value falls back to 1280x720.
            if (SaveManager.Data.Resolution == 3)
            {
                GraphicsDeviceManager.PreferredBackBufferWidth = 1920;
                GraphicsDeviceManager.PreferredBackBufferHeight = 1080;
                desiredResolution = new Point(1920, 1080);
            }
            else if (SaveManager.Data.Resolution == 2)
            {
                GraphicsDeviceManager.PreferredBackBufferWidth = 1680;
                GraphicsDeviceManager.PreferredBackBufferHeight = 1050;
                desiredResolution = new Point(1680, 1050);
                letterBox = true;
            }
            else if (SaveManager.Data.Resolution == 1)
            {
                GraphicsDeviceManager.PreferredBackBufferWidth = 1024;
                GraphicsDeviceManager.PreferredBackBufferHeight = 768;
                desiredResolution = new Point(1024, 768);
                letterBox = true;
            }
            else
            {
                // The default branch also catches out-of-range or negative settings.
                GraphicsDeviceManager.PreferredBackBufferWidth = 1280; 
                GraphicsDeviceManager.PreferredBackBufferHeight = 720;
                desiredResolution = new Point(1280, 720);
            }

            // The window's borderless flag follows the saved setting directly.
            if (SaveManager.Data.BorderLess == true)
            {
                Window.IsBorderless = true;
            }
            else
            {
                Window.IsBorderless = false;
            }



            //Match fullscreen state to the setting
            if (SaveManager.Data.FullScreen == true)
            {
                // The fullscreen state is toggled only when it differs from the setting, so
                // calling this repeatedly does not flip it back and forth.
                if (GraphicsDeviceManager.IsFullScreen == false)
                {
                    GraphicsDeviceManager.ToggleFullScreen();
                }
            }
            else
            {
                if (GraphicsDeviceManager.IsFullScreen == true)
                {
                    GraphicsDeviceManager.ToggleFullScreen();
                }
            }

            // With zero, the preferred sizes are stored but this call does not apply them, and the
            // window is not re-centred.
            if (_needApplyChanges > 0)
            {
                // Resetting the counter makes PreDraw reposition the window over the next four
                // frames.
                Window.Position = Point.Zero;
                changesApplied = 0;

                // Commits the preferred back-buffer size set above.
                GraphicsDeviceManager.ApplyChanges();
            }
        }


        /// <summary>
        /// Returns a transform that rotates the final image about the back-buffer centre by
        /// Rotation times 90 degrees.
        /// </summary>
        private static Matrix GetScreenMatrix()
        {
            // Moves the back-buffer centre to the origin so the rotation spins around it; for
            // 1280x720 this is (-640, -360).
            Matrix tempMatrixTranslation = Matrix.CreateTranslation(-GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferWidth / 2,
                -GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferHeight / 2, 0);
                                      

            // Rotation 1 gives 90 degrees and 2 gives 180 degrees; 0 gives the identity rotation.
            Matrix tempMatrixRotation = Matrix.CreateRotationZ(MathHelper.ToRadians(SaveManager.Data.Rotation * 90));

            Matrix tempMatrixInverseTranslation = Matrix.CreateTranslation(GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferWidth / 2,
                GraphicsDeviceManager.GraphicsDevice.PresentationParameters.BackBufferHeight / 2, 0);

            // XNA matrices multiply left to right, so this translates to the centre, rotates, then
            // moves back.
            return tempMatrixTranslation * tempMatrixRotation * tempMatrixInverseTranslation;
        }
    }
}

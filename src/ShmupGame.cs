/*
 * Sets up a 1280x720 vsynced window with a fixed step, and builds the managers as static fields so
 * other code reaches them through ShmupGame. Each Update runs input, audio, game logic, then
 * screens. Each Draw wraps the game logic's drawing between the renderer's PreDraw and EndDraw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL {
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class ShmupGame : Game {
        private static GraphicsDeviceManager GraphicsDM;
        public static GameManager GameLogic;
        public static RenderingManager GraphicManager;
        public static ScreenManager ScreenManager;
        public static AudioManager AudioManager;
        public static InputManager InputManager;
        public static SaveManager SaveManager;

        public ShmupGame() {
            Content.RootDirectory = "Content";
            GraphicsDM = new GraphicsDeviceManager(this);
            GraphicsDM.PreferredBackBufferWidth = 1280;
            GraphicsDM.PreferredBackBufferHeight = 720;
            GraphicsDM.PreferredBackBufferFormat = SurfaceFormat.Color;
            GraphicsDM.PreferredDepthStencilFormat = DepthFormat.Depth24Stencil8;
            GraphicsDM.PreferMultiSampling = false;
            GraphicsDM.SynchronizeWithVerticalRetrace = true;
            GraphicsDM.ApplyChanges();
            IsFixedTimeStep = true;
            // A tick is 100 ns, so 166666 ticks is about 16.67 ms, or roughly 60 updates per
            // second.
            TargetElapsedTime = TimeSpan.FromTicks(166666);
            Window.Title = "HAWKWING BUILD 1.0";
        }

        protected override void LoadContent() {
            GraphicManager = new RenderingManager(GraphicsDM, Window, Content);
            InputManager = new InputManager();
            ScreenManager = new ScreenManager();
            AudioManager = new AudioManager(this);
            SaveManager = new SaveManager();
            // GameManager is constructed last, after every other manager field has been assigned.
            GameLogic = new GameManager(this, Content);
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        protected override void Update(GameTime _gameTime) {
            InputManager.Update(_gameTime);
            // Elapsed time is passed as float seconds, about 0.0167 per update at this step.
            AudioManager.Update(Convert.ToSingle(_gameTime.ElapsedGameTime.TotalSeconds));
            GameLogic.Update(_gameTime);
            // The namespace prefix makes this call the static method of the ScreenManager type,
            // not a call through the field of the same name.
            Shmup_GL.ScreenManager.UpdateScreen(_gameTime);

            base.Update(_gameTime);
        }

        protected override void Draw(GameTime _gameTime) {
            GraphicManager.PreDraw(_gameTime);
            GameLogic.Draw(_gameTime);
            GraphicManager.EndDraw();
            base.Draw(_gameTime);
        }
    }
}

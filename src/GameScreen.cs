using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Shmup_GL
{
    /// <summary>
    /// Every member here is an empty virtual, so a subclass overrides only what it needs, and any
    /// call it leaves alone does nothing.
    /// </summary>
    public class GameScreen
    {
        // Pad/Keyboard Flags
        protected bool padPressed;
        protected bool start1Pressed;
        protected bool start2Pressed;
        protected bool escPressed;

        // Input device persisted flags
        protected bool wasStart1Pressed = true;
        /// <summary>
        /// These start true, unlike the current-press flags, which default to false, so a button
        /// already down when the screen is built reads as held before.
        /// </summary>
        protected bool wasStart2Pressed = true;
        protected bool wasEscPressed = true;

        // HUD String
        protected string hudString;
        protected Vector2 hudStringSize;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GameScreen()
        {
        }

        /// <summary>
        /// Update method
        /// </summary>
        public virtual void Update(GameTime _gameTime, bool _gotFocus)
        {
        }

        /// <summary>
        /// Draw Method
        /// </summary>
        public virtual void Draw(GameTime _gameTime)
        {
        }

        /// <summary>
        /// Change the game state
        /// </summary>
        public virtual void ChangeGameState(GameManager.GState _gState)
        {
        }

        /// <summary>
        /// Reset the state
        /// </summary>
        public virtual void ResetState()
        {
        }

        /// <summary>
        /// Release what the screen holds
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}

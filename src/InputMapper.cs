using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL {
    /// <summary>
    /// Maps device inputs to the game's actions.
    /// It also returns the inputs from the device we specify
    /// </summary>
    public class InputMapper {

        #region Variables
        static KeyboardState KeyboardState;
        static GamePadState[] GamePadStates = new GamePadState[4];
        static bool[] inputs = new bool[10]; // cur input buffer

         #endregion

        public InputMapper() {
        }

        /// <summary>
        /// Call once per frame before GetMappedInputs; until then the states hold defaults and
        /// every input reads false.
        /// </summary>
        public void Update() {
            KeyboardState = Keyboard.GetState();
            for (int i = 0; i < GamePadStates.Length; i++) {
                // Indices 0 to 3 cast to PlayerIndex One to Four, hence four states.
                GamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        public bool[] GetMappedInputs(int _id) {
            // NOTE! We are using the buffer inputs bool[] -
            // we do not create a method that returns an instance of inputs
            if (_id == -1) {
                //keyboard
                //up, down, left, right, fire (space), fire2(alt), fire3(ctrl), fire4(shift), pause(enter), exit (esc)
                inputs[0] = KeyboardState.IsKeyDown(Keys.Up);
                inputs[1] = KeyboardState.IsKeyDown(Keys.Down);
                inputs[2] = KeyboardState.IsKeyDown(Keys.Left);
                inputs[3] = KeyboardState.IsKeyDown(Keys.Right);
                inputs[4] = KeyboardState.IsKeyDown(Keys.Space);
                inputs[5] = KeyboardState.IsKeyDown(Keys.LeftAlt);
                inputs[6] = KeyboardState.IsKeyDown(Keys.LeftControl);
                inputs[7] = KeyboardState.IsKeyDown(Keys.LeftShift);
                inputs[8] = KeyboardState.IsKeyDown(Keys.Enter);
                inputs[9] = KeyboardState.IsKeyDown(Keys.Escape);
            } else if (_id >= 0 && _id < 4) {
                //gamepad
                //up, down, left, right, fire (btn1), fire2(btn2), fire3(btn3), fire4(btn4), pause(start), exit (back)
                inputs[0] = GamePadStates[_id].IsButtonDown(Buttons.DPadUp) || GamePadStates[_id].ThumbSticks.Left.Y >= 0.2f;
                inputs[1] = GamePadStates[_id].IsButtonDown(Buttons.DPadDown) || GamePadStates[_id].ThumbSticks.Left.Y <= -0.2f;
                inputs[2] = GamePadStates[_id].IsButtonDown(Buttons.DPadLeft) || GamePadStates[_id].ThumbSticks.Left.X <= -0.2f;
                inputs[3] = GamePadStates[_id].IsButtonDown(Buttons.DPadRight) || GamePadStates[_id].ThumbSticks.Left.X >= 0.2f;
                inputs[4] = GamePadStates[_id].IsButtonDown(Buttons.A);
                inputs[5] = GamePadStates[_id].IsButtonDown(Buttons.B);
                inputs[6] = GamePadStates[_id].IsButtonDown(Buttons.X);
                inputs[7] = GamePadStates[_id].IsButtonDown(Buttons.Y);
                inputs[8] = GamePadStates[_id].IsButtonDown(Buttons.Start);
                inputs[9] = GamePadStates[_id].IsButtonDown(Buttons.Back);
            } else {
                //else not found
                inputs[0] = false;
                inputs[1] = false;
                inputs[2] = false;
                inputs[3] = false;
                inputs[4] = false;
                inputs[5] = false;
                inputs[6] = false;
                inputs[7] = false;
                inputs[8] = false;
                inputs[9] = false;
            }

            // The same static array is returned on every call and shared by all instances, so copy
            // it before the next call overwrites it.
            return inputs;
        }
    }
}

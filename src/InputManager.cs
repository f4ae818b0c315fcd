/*
 * Tracks ten on/off buttons for five input slots, refreshed once per frame from an InputMapper and
 * kept alongside the previous frame's values so callers can tell a new press from a held one.
 * Update copies the current table into lastInputs, refreshes the mapper, then refills inputs from
 * it. The query methods take an id that is shifted by one to pick a row, so id -1 reads row 0 and
 * ids 0 to 3 read rows 1 to 4. All state is static and shared, and the constructor must run before
 * any query or Update because it allocates both tables.
 */
using Microsoft.Xna.Framework;


namespace Shmup_GL {
    public class InputManager {

        /// <summary>
        /// Static, so each new InputManager replaces the mapper that every static query indirectly
        /// depends on.
        /// </summary>
        private static InputMapper inputMapper;
        private static bool[,] inputs;
        private static bool[,] lastInputs;

        public static int P1PadId = -2;
        public static int P2PadId = -2;

        public InputManager() {

            inputMapper = new InputMapper();

            // Rows are the id+1 slots; columns follow the order the queries use: up, down, left,
            // right, A, B, X, Y, Start, Back.
            inputs = new bool[5, 10];
            lastInputs = new bool[5, 10];

        }

        /// <summary>
        /// The order of the three steps matters: the snapshot must be taken before the mapper
        /// refresh, or both tables would hold the same frame.
        /// </summary>
        public void Update( GameTime _gameTime ) {

            // Swap
            for ( int i = 0 ; i < inputs.GetLength( 0 ) ; i++ ) {
                for ( int j = 0 ; j < inputs.GetLength( 1 ) ; j++ ) {
                    // If this copy ran after the refill, lastInputs would equal inputs and every
                    // non-hold query would return false.
                    lastInputs[i, j] = inputs[i, j];
                }
            }

            // Update input mapper
            inputMapper.Update();

            // Move
            for ( int i = 0 ; i < inputs.GetLength( 0 ) ; i++ ) {
                for ( int j = 0 ; j < inputs.GetLength( 1 ) ; j++ ) {
                    // Row i is filled from mapper id i-1, mirroring the +1 the queries add; the
                    // mapped array must have at least ten entries.
                    inputs[i, j] = inputMapper.GetMappedInputs( i - 1 )[j];
                }
            }

        }

        /// Checks if pressing directional/action for a character, can choose hold or not

        public static bool IsPressingUp( int _id, bool _canHold ) {
            // True when the button is down now and either was up last frame or holding is allowed;
            // held for two frames with _canHold false gives true then false. An id outside -1 to 3
            // throws IndexOutOfRangeException.
            if ( inputs[(_id + 1), 0] && ( !lastInputs[(_id + 1), 0] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingDown( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 1] && ( !lastInputs[(_id + 1), 1] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingLeft( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 2] && ( !lastInputs[(_id + 1), 2] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingRight( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 3] && ( !lastInputs[(_id + 1), 3] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingA( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 4] && ( !lastInputs[(_id + 1), 4] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingB( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 5] && ( !lastInputs[(_id + 1), 5] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingX( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 6] && ( !lastInputs[(_id + 1), 6] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingY( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 7] && ( !lastInputs[(_id + 1), 7] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingStart( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 8] && ( !lastInputs[(_id + 1), 8] || _canHold ) ) return true; else return false;
        }

        public static bool IsPressingBack( int _id, bool _canHold ) {
            if ( inputs[(_id + 1), 9] && ( !lastInputs[(_id + 1), 9] || _canHold ) ) return true; else return false;
        }

        /// Is directional/action was pressed

        public static bool WasPressingUp( int _id ) {
            // Reads only lastInputs, that is the state from before the most recent Update.
            if ( lastInputs[(_id + 1), 0] ) return true; else return false;
        }

        public static bool WasPressingDown( int _id ) {
            if ( lastInputs[(_id + 1), 1] ) return true; else return false;
        }

        public static bool WasPressingLeft( int _id ) {
            if ( lastInputs[(_id + 1), 2] ) return true; else return false;
        }

        public static bool WasPressingRight( int _id ) {
            if ( lastInputs[(_id + 1), 3] ) return true; else return false;
        }

        public static bool WasPressingA( int _id ) {
            if ( lastInputs[(_id + 1), 4] ) return true; else return false;
        }

        public static bool WasPressingB( int _id ) {
            if ( lastInputs[(_id + 1), 5] ) return true; else return false;
        }

        public static bool WasPressingX( int _id ) {
            if ( lastInputs[(_id + 1), 6] ) return true; else return false;
        }

        public static bool WasPressingY( int _id ) {
            if ( lastInputs[(_id + 1), 7] ) return true; else return false;
        }

        public static bool WasPressingStart( int _id ) {
            if ( lastInputs[(_id + 1), 8] ) return true; else return false;
        }

        public static bool WasPressingBack( int _id ) {
            if ( lastInputs[(_id + 1), 9] ) return true; else return false;
        }

    }

}

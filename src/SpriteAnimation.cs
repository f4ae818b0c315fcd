namespace Shmup_GL {

    /// <summary>
    /// A named list of sprite frames played one after another
    /// </summary>
    public class SpriteAnimation {

        /// Public Vars
        public string Name;
        public bool IsLooping;
        public float FrameTime;
        public string[] FrameNames;

        /// <summary>
        /// Duration of one pass through all the frames
        /// </summary>
        public float TotalLength {
            // For example, 9 frames at 0.045 s last 0.405 s; a looping animation repeats after
            // that.
            get { return FrameTime * FrameNames.Length; }
        }

        public SpriteAnimation( string _name, bool _isLooping, float _frameTime, params string[] _frameNames ) {

            Name = _name;
            IsLooping = _isLooping;
            FrameTime = _frameTime;
            FrameNames = _frameNames;

        }

    }

}

/*
 * Plays a SpriteAnimation from a SpriteSheet. The PlayAnimation overloads set the sheet and, for
 * the camera-relative Draw, a world position, then reset frame and time unless the same animation
 * is already playing. Every Draw overload ends in the full Draw, which advances the frame by
 * elapsed time unless paused and then draws it centred on the given position. Nothing is drawn
 * until both an animation and a sheet are set. As a struct, a copy keeps its own frame and time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Shmup_GL {

    /// <summary>
    /// Plays a SpriteAnimation from a SpriteSheet: the frame advances as it is drawn
    /// </summary>
    public struct SpriteAnimated {

        /// Private Vars
        private SpriteSheet sheet;
        private float time;
        private Vector2 worldPosition;

        /// Public Vars
        public SpriteAnimation Animation { get; private set; }
        public int FrameIndex { get; private set; }
        public bool IsOver { get; private set; }

        public void PlayAnimation( SpriteAnimation _animation, SpriteSheet _sheet ) {

            sheet = _sheet;
            PlayAnimation( _animation, false );

        }

        public void PlayAnimation( SpriteAnimation _animation ) {

            PlayAnimation( _animation, false );

        }

        /// <summary>
        /// Animations compare by reference: replaying the running one without _restart keeps its
        /// frame, time and IsOver, so this can be called every frame.
        /// </summary>
        public void PlayAnimation( SpriteAnimation _animation, bool _restart ) {

            // Don't restart what is already playing
            if ( Animation == _animation && !_restart )
                return;

            Animation = _animation;
            FrameIndex = 0;
            time = 0f;
            IsOver = false;

        }

        public void PlayAnimation( SpriteAnimation _animation, SpriteSheet _sheet, bool _restart, Vector2 _worldPosition ) {

            sheet = _sheet;
            worldPosition = _worldPosition;
            PlayAnimation( _animation, _restart );

        }

        public void PlayAnimation( SpriteAnimation _animation, SpriteSheet _sheet, bool _restart, Point _worldPosition ) {

            PlayAnimation( _animation, _sheet, _restart, new Vector2( _worldPosition.X, _worldPosition.Y ) );

        }

        public void SetExplicitFrame( int _frame ) {

            if ( Animation == null )
                return;

            var count = Animation.FrameNames.Length;
            // Wraps into range either way: with 4 frames, -1 gives (-1 + 4) % 4 = 3 and 9 gives (1
            // + 4) % 4 = 1.
            FrameIndex = ( ( _frame % count ) + count ) % count;
            time = 0f;

        }

        public void Draw( GameTime _gameTime, Vector2 _position, bool _paused ) {

            Draw( _gameTime, _position, Vector2.One, 0f, SpriteEffects.None, Color.White, _paused );

        }

        public void Draw( GameTime _gameTime, Vector2 _position, SpriteEffects _effects, Color _color, bool _paused ) {

            Draw( _gameTime, _position, Vector2.One, 0f, _effects, _color, _paused );

        }

        public void Draw( GameTime _gameTime, Vector2 _position, float _rotation, SpriteEffects _effects, Color _color, bool _paused ) {

            Draw( _gameTime, _position, Vector2.One, _rotation, _effects, _color, _paused );

        }

        /// <summary>
        /// Draws at the world position given to PlayAnimation, less the camera scroll
        /// </summary>
        public void Draw( GameTime _gameTime, int _camScroll, bool _paused ) {

            // Screen X is world X less the scroll, e.g. 500 - 320 = 180; Y is unchanged.
            Draw( _gameTime, new Vector2( worldPosition.X - _camScroll, worldPosition.Y ), _paused );

        }

        public void Draw( GameTime _gameTime, Vector2 _position, Vector2 _scale, float _rotation, SpriteEffects _effects, Color _color, bool _paused ) {

            if ( Animation == null || sheet == null )
                return;

            if ( !_paused )
                Advance( (float) _gameTime.ElapsedGameTime.TotalSeconds );

            var bounds = sheet.Sprites[Animation.FrameNames[FrameIndex]].Bounds;

            // Origin at half the frame size, so _position is the sprite centre and the pivot for
            // rotation and scale.
            RenderingManager.SpriteBatch.Draw( sheet.Texture, _position, bounds, _color, _rotation,
                new Vector2( bounds.Width / 2f, bounds.Height / 2f ), _scale, _effects, 0f );

        }

        private void Advance( float _elapsed ) {

            time += _elapsed;

            // A long frame can step several frames: FrameTime 0.1 and 0.25 s elapsed advance two
            // frames and leave 0.05. Once IsOver is set, time still grows but the frame no longer
            // changes.
            while ( time >= Animation.FrameTime && !IsOver ) {

                time -= Animation.FrameTime;

                if ( FrameIndex < Animation.FrameNames.Length - 1 )
                    FrameIndex++;
                else if ( Animation.IsLooping )
                    FrameIndex = 0;
                else
                    IsOver = true;

            }

        }

    }

}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    /// <summary>
    /// A sub-part of an Entity with its own life, bounds and sprite. GameManager tests bullets
    /// against parts only when the owning entity's own rectangle is missed.
    /// </summary>
    public class EntityPart
    {
        private Entity master;

        //Position and movement
        public Vector2 Position;
        public Point DefaultPosition, Offset;
        public Vector2 Velocity;
        public int PathID;
        public float AngleDefault { get { return angleDefault; } }
        private float angleDefault;
        public float Angle;

        //Statistics
        public int Life;
        private int defaultLife;
        private bool isInvincible;
        public bool Collidable;
        public float HitTimer;
        public float FireTimer;
        public double FireAngle;

        //Bounds
        private Rectangle localBounds;
        /// <summary>
        /// Local bounds are shifted by the truncated position, e.g. Position (10.7, 20.2) with
        /// bounds (-4, -4, 8, 8) gives (6, 16, 8, 8).
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Position.X + localBounds.X;
                int top = (int)Position.Y + localBounds.Y;
                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        //Sprites
        public EntitySet SpriteSet;
        public SpriteAnimated SpriteEntity;

        #region Constructors, initialization and reset
        /// <param name="_position">Local position relative to master entity but before offseting (used to reset position)</param>
        /// <param name="_offset">Offset in pixel from local position</param>
        /// <param name="_angleDefault">Base angle in radians of the entity</param>
        /// <param name="_idleAnim">Default animation of the entity</param>
        /// <param name="_bound">Local collision rectangle based in local position + offset</param>
        /// <param name="_life">Health points of the entity</param>
        /// <param name="_isInv">Is the entity not affected by damages?</param>
        public EntityPart(Entity _master, Point _position, Point _offset, float _angleDefault, SpriteAnimation _idleAnim, int _sheetID, Rectangle _bound, int _life, bool _isInv, bool _collidable)
        {
            master = _master;

            //Position and movement
            Position = new Vector2(_position.X + _offset.X, _position.Y + _offset.Y);
            DefaultPosition = _position;
            Offset = _offset;
            angleDefault = _angleDefault;
            Angle = _angleDefault;

            //Statistics
            localBounds = _bound;
            // defaultLife keeps the starting value so Default can restore it.
            Life = defaultLife = _life;
            isInvincible = _isInv;
            Collidable = _collidable;

            SpriteEntity.PlayAnimation(_idleAnim, RenderingManager.GameSheets[_sheetID]);
        }
        #endregion

        #region Graphic Methods
        public void Draw(GameTime _gameTime, SpriteEffects _flip, bool _paused)
        {
            // Parts with a running hit timer are tinted with the second HUD colour.
            Color hudColor = HitTimer > 0 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud0;
            Draw(_gameTime, _flip, hudColor, _paused);
        }

        public void Draw(GameTime _gameTime, SpriteEffects _flip, Color _color, bool _paused)
        {
            // Finished animations are not drawn. World X is shifted by the camera scroll into
            // screen space.
            if (!SpriteEntity.IsOver)
                SpriteEntity.Draw(_gameTime, new Vector2(Position.X - GameManager.Level.CamScrollPosition, Position.Y), Angle, _flip, _color, _paused);
        }
        #endregion

        #region Player's Basic Methods
        /// <summary>
        /// Resets position and life
        /// </summary>
        public void Default()
        {
            Life = defaultLife;
            Position = new Vector2(DefaultPosition.X + Offset.X + master.Offset.X, DefaultPosition.Y + Offset.Y + master.Offset.Y);
            Angle = angleDefault;
            PathID = 0;
        }

        /// <summary>
        /// Decreases the life points by the given damage and plays a sound
        /// </summary>
        public int Hurt(int _damage)
        {
            // Invincible parts and parts already at zero life or below take no damage and return
            // 0, which GameManager reads as no points. Any damage applied returns 5 whether the
            // part survives or dies, and Life may go below zero.
            if (!isInvincible && Life > 0)
            {
                Life -= _damage;
                if (Life > 0)
                {
                    HitTimer = master.MaxHitTime;
                    ShmupGame.AudioManager.Play(Sounds.SoundMonsterHurt);
                    return 5;
                }
                else
                {
                    ShmupGame.AudioManager.Play(Sounds.SoundMonsterKilled);
                    return 5;
                }
            }
            else
                return 0;
        }
        #endregion
    }
}

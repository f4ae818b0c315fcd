using System;
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
	/// <summary>
	/// Homing and UltraCannon get their own handling in Bullet.Update. The other types fly
	/// straight.
	/// </summary>
	public enum BulletType
	{
		Classic, Homing, Dual, Laser0, Laser1, Laser2, Laser3, Laser4, UltraCannon
	}

	///<summary>
	///A bullet of the pool in GameManager.Bullets: it waits, then moves by its velocity each frame
	///until its time to live is over. OwnerID is -1 for an enemy bullet, else the player index.
	///</summary>
	public class Bullet
	{
		public bool IsAlive;
		public Vector2 Position;
		public Vector2 Velocity;
		public SpriteAnimated SpriteBullet;
		public SpriteAnimation AnimImpact;
		public int SheetID;
		public float WaitTime;
		public float LifeTime;
		public bool FollowAngle;
		public bool Invincible;
		public int Damage;
		public int OwnerID;

		private float timeToLive;
		private bool followCam;
		private BulletType type;
		private Rectangle boundingBox;

		//Homing: how much of a turn toward the target is taken each frame
		private const float HomingTurn = 0.08f;

		/// <summary>
		/// Reuses a pooled bullet: every listed field is overwritten and LifeTime restarts at 0.
		/// Only the size of _BBox is used, not its offset (see GetWorldBoundingBox).
		/// </summary>
		public void Fire(SpriteAnimation _animBullet, SpriteAnimation _animImpact, int _sheetID, float _waitTime, float _timeToLive, Point _pos, Vector2 _velocity,
			bool _followAngle, bool _followCam, BulletType _type, bool _useBC, float _BCRadius, Rectangle _BBox, int _damage, bool _invincible, int _ownerID)
		{
			SpriteBullet.PlayAnimation(_animBullet, RenderingManager.GameSheets[_sheetID], true, Vector2.Zero);
			AnimImpact = _animImpact;
			SheetID = _sheetID;
			WaitTime = _waitTime;
			timeToLive = _timeToLive;
			Position = new Vector2(_pos.X, _pos.Y);
			Velocity = _velocity;
			FollowAngle = _followAngle;
			followCam = _followCam;
			type = _type;
			boundingBox = _BBox;
			Damage = _damage;
			Invincible = _invincible;
			OwnerID = _ownerID;
			LifeTime = 0;
			IsAlive = true;
		}

		public void Update(GameTime _gameTime)
		{
			float elapsed = (float)_gameTime.ElapsedGameTime.TotalSeconds;

			// While waiting, the bullet neither moves nor ages. The frame that finishes the wait
			// does not move it either.
			if (WaitTime > 0)
			{
				WaitTime -= elapsed;
				return;
			}

			LifeTime += elapsed;
			// A timeToLive of zero or less means no time limit.
			if (timeToLive > 0 && LifeTime >= timeToLive)
			{
				IsAlive = false;
				return;
			}

			if (type == BulletType.Homing)
			{
				Vector2? target = GetTarget();
				// Skipping a target that sits exactly on the bullet avoids normalizing a zero
				// vector.
				if (target.HasValue && target.Value != Position)
				{
					float speed = Velocity.Length();
					Vector2 toTarget = Vector2.Normalize(target.Value - Position) * speed;
					// The speed is kept and only the direction turns, by 8% of the way toward the
					// target each frame.
					Velocity = Vector2.Normalize(Vector2.Lerp(Velocity, toTarget, HomingTurn)) * speed;
				}
			}

			// Velocity is applied once per frame, not scaled by elapsed time.
			Position += Velocity;

			if (followCam)
			{
				// Adds this frame's camera scroll so the bullet keeps pace with the view.
				Position.X += GameManager.Level.CameraScrollFrameValue;
			}

			//An ultra cannon shot that flew out of view stretches its owner's beam to there
			if (type == BulletType.UltraCannon && !GameManager.Level.GetCamExpandedBounds().Contains(Position))
			{
				// OwnerID is used as a player index here, so an ultra cannon bullet must carry a
				// player's index, not -1.
				GameManager.Players[OwnerID].UltraCannonSetDistance(Position, false);
				IsAlive = false;
			}
		}

		public BulletType GetBulletType()
		{
			return type;
		}

		///<summary>
		///The bounding box centred on the position, empty while the bullet waits
		///</summary>
		public Rectangle GetWorldBoundingBox()
		{
			if (WaitTime > 0)
			{
				return Rectangle.Empty;
			}
			// Example: a 16x8 box at position (100, 50) spans x 92 to 108 and y 46 to 54.
			return new Rectangle((int)Position.X - boundingBox.Width / 2, (int)Position.Y - boundingBox.Height / 2, boundingBox.Width, boundingBox.Height);
		}

		//The player for an enemy bullet, the nearest enemy on screen for a player bullet
		private Vector2? GetTarget()
		{
			if (OwnerID == -1)
			{
				return GameManager.Players[GameManager.GetTargetPlayer(Position, false)].Position;
			}

			Vector2? nearest = null;
			// Squared distances avoid a square root and keep the same ordering.
			float bestDistance = float.MaxValue;
			Rectangle view = GameManager.Level.GetCamStrictBounds();
			foreach (Entity entity in GameManager.Level.Entities)
			{
				// Only active, live entities inside the view and ahead of the bullet on X qualify.
				// Power-ups, ultra cannons and animations are skipped. If none qualifies, the
				// method returns null and the bullet keeps its course.
				if (entity.IsActive && entity.IsAlive && entity.Type != EntityType.PowerUp && entity.Type != EntityType.UltraCannon && entity.Type != EntityType.Animation
					&& view.Contains(entity.Position) && entity.Position.X > Position.X)
				{
					float distance = Vector2.DistanceSquared(entity.Position, Position);
					if (distance < bestDistance)
					{
						bestDistance = distance;
						nearest = entity.Position;
					}
				}
			}
			return nearest;
		}
	}
}

/*
 * Drives one level entity frame by frame: common enemies, turrets, doors, a virus, a composed
 * ship, two boss types, power-up pickups, a player-attached cannon and plain animations. The
 * constructor stores spawn data, LoadSpriteSet and SetType build animations and optional
 * sub-parts, and Default puts the live state back to those spawn values. TurnOn starts a negative
 * WaitTimer that each per-type update counts up; once it reaches zero the entity follows Path
 * through MoveOnPath and may fire through GameManager. Update picks the routine from Type, and
 * Draw renders the body and parts in screen space by subtracting the camera scroll. For common
 * enemies and the virus, dying with a bonus switches Type to PowerUp, so the same object then
 * behaves as a pickup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL 
{
	/// <summary>
	/// Holds the spawn values (the Default* fields) next to the live state that Default restores
	/// from them. Type can change at runtime, while DefaultType keeps the spawn type that SetType
	/// and Default rely on.
	/// </summary>
	public class Entity 
	{
		public ShmupGame game;
		/// <summary>
		/// A state label shared by several routines. Doors alternate Born and Move, common enemies
		/// go Idle, Born, Move or start as Turret, and both boss routines use Boss1 to Boss4 as
		/// their phases; Die marks an entity whose life is over.
		/// </summary>
		public enum AnimState { Idle, Born, Move, Fire, Die, Turret, Boss1, Boss2, Boss3, Boss4 }
		public AnimState AnimStat;
		/// <summary>The type of the instance.</summary>
		public EntityType Type;
		/// <summary>The default type of the instance.</summary>
		public EntityType DefaultType;
		/// <summary>
		/// Only read by Draw, where a value whose int is positive flips the sprite horizontally.
		/// </summary>
		FaceDirection direction = FaceDirection.Left;
		/// <summary>
		/// Seconds of hit tint: Hurt copies it into HitTimer, and Draw tints the body while
		/// HitTimer is positive.
		/// </summary>
		public float MaxHitTime = 0.25f;

		/// <summary>
		/// Path-following phases for MoveOnPath. Zero snaps to the start, StartOffset glides to the
		/// current waypoint, PathPoints walks the list and End loops or tracks a player. It is one
		/// field for the whole entity, so the calls made for dragon body parts share it with the
		/// head.
		/// </summary>
		private enum BehaviorState { Zero, StartOffset, PathPoints, End }
		private BehaviorState behaviorState;
		/// <summary>
		/// Waypoints relative to DefaultPosition plus Offset. Starts as the behavior's points; the
		/// dragon boss swaps in other paths between its phases, and Default puts the original back.
		/// </summary>
		public Point[] Path;
		/// <summary>
		/// Index of the waypoint being approached; MoveOnPath advances it and Default resets it to
		/// 0.
		/// </summary>
		private int pathID;
		/// <summary>
		/// Counts finished runs of the second dragon variant; reset by Default.
		/// </summary>
		private int pathLoop;
		public bool FollowCamera;
		/// <summary>In-game current position, different from default position ! Note that it's also the bottom center of the sprite.</summary>
		public Vector2 Position;
		/// <summary>Start position **excluding the offset.</summary>
		public Point DefaultPosition;
		/// <summary>Offset to the start position but only at initialization, can change during the game.</summary>
		public Point Offset;
		/// <summary>Offset to the start position, can change during the game.</summary>
		public Point DefaultOffset;
		/// <summary>
		/// Last step applied by MoveOnPath to the main body. The dragon boss reads its direction to
		/// choose head frames.
		/// </summary>
		private Vector2 velocity;

		/// <summary>Bounding rectangle, it represents position relative to the map, not to the screen.</summary>
		public Rectangle BoundingRectangle
		{
			get { 
				// Map-space box: Position plus the sprite set's bounds offset. Example: Position
				// (100, 50) with bounds (-8, -16, 16, 16) gives (92, 34, 16, 16).
				int left = (int)Position.X + SpriteSet.Bounds.X;
				int top = (int)Position.Y + SpriteSet.Bounds.Y;
				return new Rectangle(left, top, SpriteSet.Bounds.Width, SpriteSet.Bounds.Height);
			}
		}

		/// <summary>Bounding rectangle including parts's, it represents position relative to the map, not to the screen.</summary>
		public Rectangle BoundingRectangleFull
		{
			get {
				// Without parts this is the plain sprite box; otherwise it uses boundsWithParts,
				// which SetType stores relative to Position.
				if (Parts == null)
				{
					int left = (int)Position.X + SpriteSet.Bounds.X;
					int top = (int)Position.Y + SpriteSet.Bounds.Y;
					return new Rectangle(left, top, SpriteSet.Bounds.Width, SpriteSet.Bounds.Height);
				}
				else
				{
					int left = (int)Position.X + boundsWithParts.X;
					int top = (int)Position.Y + boundsWithParts.Y;
					return new Rectangle(left, top, boundsWithParts.Width, boundsWithParts.Height);
				}
			}
		}

		/// <summary>Bounding rectangle including parts's, it represents position relative to the screen.</summary>
		public Rectangle BoundingRectangleFullLocal
		{
			get {
				if (Parts == null)
				{
					// Only X is shifted by CamScrollPosition, because scrolling is horizontal here
					// and Y is the same on the map and on screen.
					int left = (int)Position.X + SpriteSet.Bounds.X - GameManager.Level.CamScrollPosition;
					int top = (int)Position.Y + SpriteSet.Bounds.Y;
					return new Rectangle(left, top, SpriteSet.Bounds.Width, SpriteSet.Bounds.Height);
				}
				else {
					int left = (int)Position.X + boundsWithParts.X - GameManager.Level.CamScrollPosition;
					int top = (int)Position.Y + boundsWithParts.Y;
					return new Rectangle(left, top, boundsWithParts.Width, boundsWithParts.Height);
				}
			}
		}

		/// <summary>
		/// Scale for the main sprite in Draw. TurnOn sets 0.5 for zoom-in enemies and UpdateCommon
		/// grows it back toward 1.
		/// </summary>
		private float zoom;
		/// <summary>
		/// Camera scroll captured when the entity wakes; MoveOnPath shifts camera-following paths
		/// by the scroll gained since then. Zero doubles as not yet captured, so a wake at scroll 0
		/// is read again each frame until the scroll moves.
		/// </summary>
		private int camOffsetOnWake;
		private float angle;

		/// <summary>
		/// Union of body and part boxes relative to Position, built in SetType and read by the Full
		/// bounding properties.
		/// </summary>
		private Rectangle boundsWithParts;

		public EntitySet SpriteSet;
		/// <summary>
		/// Main body sprite, switched between idle, born, move, die and custom animations by the
		/// update routines.
		/// </summary>
		private SpriteAnimated spriteEntity;
		/// <summary>
		/// Pickup sprite drawn once Type is PowerUp; the ultra cannon also plays and draws an
		/// overlay through it.
		/// </summary>
		private SpriteAnimated spritePOW;
		/// <summary>
		/// Five pickup animations indexed by Bonus - 1. The fifth is a single still frame and is
		/// the only one UpdatePOW never cycles away from.
		/// </summary>
		private SpriteAnimation[] animPOWs;


		public Bhvr MyBehavior;

		private bool isFiring;
		private bool wasFiring;
		/// <summary>
		/// Clock reused per type: fire cooldown for common enemies, phase timer for doors, and the
		/// attack timeline for the cyber boss.
		/// </summary>
		private float fireTimer1;
		/// <summary>
		/// Cyber boss homing-shot clock, independent of the attack timeline in fireTimer1.
		/// </summary>
		private float fireTimer2;
		/// <summary>Time to wait before beginning movement. If negative, entity is inactive.</summary>
		public float WaitTimer;
		/// <summary>Default time to wait before beginning movement.</summary>
		public float DefaultWaitTime;

		/// <summary>When a hit my instance.</summary>
		public float HitTimer;

		public bool IsActive;
		public bool IsAlive;
		/// <summary>
		/// Set by TurnOn and cleared by Default, so it records whether the entity was woken since
		/// its last reset.
		/// </summary>
		public bool HasLived;
		public bool IsInvincible;
		/// <summary>
		/// SetType sets it for the dragon boss.
		/// </summary>
		public bool CanOutBounds;

		public int Difficulty;
		/// <summary>Current health.</summary>
		public int Life;
		/// <summary>Default health.</summary>
		public int DefaultLife;
		/// <summary>Movement speed on current path.</summary>
		public float Speed;
		/// <summary>Quantity of damages to player when touched  (deprecated?).</summary>
		public int Damages;
		/// <summary>Points rewarded when killed.</summary>
		public int Points;
		/// <summary>Quantity of bonus rewarded when killed.</summary>
		public int Bonus;
		/// <summary>
		/// Passed to the level by the cyber boss so it registers itself as the current boss.
		/// </summary>
		private int EntID;

		/// <summary>
		/// While set, UpdateUltraCannon pins the entity to the player and Draw skips it entirely.
		/// </summary>
		public bool IsConnectToPlayer;
		public int ConnectedPlayerID;
		/// <summary>
		/// Time spent on the current pickup type; UpdatePOW moves to the next type after twice the
		/// loop length.
		/// </summary>
		private float powTimer;

		/// <summary>
		/// Value in 0..99 picked during each mortar charge; above 50 the single-shot sweep runs
		/// from the positive angle to the negative one, otherwise the reverse.
		/// </summary>
		private int sweepRandom;
		/// <summary>
		/// Mortar cycles finished since the last laser; once it is above 2 the cyber boss uses the
		/// laser.
		/// </summary>
		private int multiBeamCycles;

		/// <summary>For composed or multipart entities, the "subsprites" entities.</summary>
		public EntityPart[] Parts;

		/// <summary>
		/// Stores the spawn parameters and makes the wait negative whatever its sign, so 2 and -2
		/// both give -2 and the entity starts asleep. Position has to be set before LoadSpriteSet,
		/// because SetType measures the parts against it. Default then brings the live state to its
		/// spawn values.
		/// </summary>
		public Entity(ShmupGame _game, EntityType _type, Point _position, Point _offset, EntitySet _spriteSet, Bhvr _behavior, bool _followCamera, float _waitTime, int _difficulty, int _life, float _speed, int _damages, int _points, int _bonus, bool _isInvincible, int _entID) 
		{
			game = _game;

			Type = _type;
			DefaultType = _type;

			Position = new Vector2(_position.X, _position.Y);
			DefaultPosition = _position;
			Offset = _offset;
			zoom = 1f;
			DefaultOffset = _offset;
			MyBehavior = _behavior;
			FollowCamera = _followCamera;
			Path = MyBehavior.PathPoints;
			IsInvincible = _isInvincible;
			CanOutBounds = false;
			WaitTimer = -Math.Abs (_waitTime);
			DefaultWaitTime = -Math.Abs(_waitTime);
			Difficulty = _difficulty;
			Life = _life;
			DefaultLife = _life;
			Speed = _speed;
			Damages = _damages;
			Points = _points;
			Bonus = _bonus;
			EntID = _entID;

			LoadSpriteSet (_spriteSet);

			Default ();
		}

		/// <summary>
		/// Plays the idle animation, or move if the set has no idle one, rebuilds parts through
		/// SetType, then creates the five pickup animations and applies the current Bonus. It can
		/// be called again to swap sprite sets; parts and pickup animations are rebuilt each time.
		/// </summary>
		public void LoadSpriteSet(EntitySet _spriteSet) 
		{
			SpriteSet = _spriteSet;

			if (SpriteSet.AnimIdle != null) {
				spriteEntity.PlayAnimation (SpriteSet.AnimIdle, RenderingManager.GameSheets [SpriteSet.SheetID]);
			} else {
				spriteEntity.PlayAnimation (SpriteSet.AnimMove, RenderingManager.GameSheets [SpriteSet.SheetID]);
			}

			SetType ();

			animPOWs = new SpriteAnimation[5];
			animPOWs [0] = new SpriteAnimation ("POW1", true, 0.1f, new string[] { "pow1_1", "pow1_0", "pow1_2", "pow1_0", "pow1_0",
				"pow1_1", "pow1_1", "pow1_1"
			});
			animPOWs [1] = new SpriteAnimation ("POW2", true, 0.1f, new string[] { "pow2_1", "pow2_0", "pow2_2", "pow2_0", "pow2_0",
				"pow2_1", "pow2_1", "pow2_1"
			});
			animPOWs [2] = new SpriteAnimation ("POW3", true, 0.1f, new string[] { "pow3_1", "pow3_0", "pow3_2", "pow3_0", "pow3_0",
				"pow3_1", "pow3_1", "pow3_1"
			});
			animPOWs [3] = new SpriteAnimation ("POW4", true, 0.1f, new string[] { "pow4_1", "pow4_0", "pow4_2", "pow4_0", "pow4_0",
				"pow4_1", "pow4_1", "pow4_1"
			});
			animPOWs [4] = new SpriteAnimation ("yashichi", false, 1/24f, new string[] { "yashichi2" });

			SetPOW ();
		}

		/// <summary>
		/// Takes an explicit bonus only in 1..5; other values are ignored and the current Bonus is
		/// kept. When Bonus is in range it starts the matching pickup animation from sheet 0 and
		/// restarts powTimer. The start frame is picked from X / 16, so X 100 starts on frame 6 and
		/// pickups at different X begin on different frames.
		/// </summary>
		public void SetPOW(int? _pow = null) 
		{
			if (_pow.HasValue && _pow.Value > 0 && _pow.Value < 6)
			{
				Bonus = _pow.Value;
			}

			if (Bonus > 0 && Bonus < 6)
			{
				spritePOW.PlayAnimation (animPOWs [Bonus-1], RenderingManager.GameSheets [0]);
				spritePOW.SetExplicitFrame ((int)Position.X/16);
				powTimer = 0f;
			}
		}

		/// <summary>
		/// Builds sub-parts from DefaultType and then measures their combined bounds. Dragon: 22
		/// body segments lined up 16 px apart to the right of the head. Cyber boss: life from the
		/// difficulty constants, invincible until it wakes, and five parts when custom animations
		/// exist. Composed ship: eight parts, which need at least 35 custom animations, and an
		/// invincible hull. Virus: one rotating part. Every other type gets no parts.
		/// </summary>
		public void SetType() 
		{
			if (DefaultType == EntityType.BossDragon) 
			{
				CanOutBounds = true;
				Parts = new EntityPart[22];
				for(int i=0; i<(Parts.Length); i++)
				{
					Parts[i] = new EntityPart (
						this,
						DefaultPosition,
						new Point((i+1)*16, 0),
						0f,
						SpriteSet.AnimIdle,
						SpriteSet.SheetID,
						new Rectangle(-16, -16, 32, 32),
						100, //InfiniteLife
						true,
						true
					);
				}
				spriteEntity.PlayAnimation(SpriteSet.AnimMove, true);
			}

			else if (DefaultType == EntityType.BossCyberStrugg) 
			{
				Life = GameManager.DifficultyConstants.BossCyberStruggLife;
				// Cleared by UpdateBossCyberStrugg on its first awake frame.
				IsInvincible = true;

				if(SpriteSet.AnimCustoms != null)
				{
				// Order matters: UpdateBossCyberStrugg aims index 3 and places index 4 along its
				// angle, swaps animations on 0, 1 and 3, and Draw tints index 0 on hit and shows
				// index 4 only in the laser phase.
				Parts = new EntityPart[] {
					new EntityPart (
						this,
						DefaultPosition,
						new Point(10, 99),
						0f,
						SpriteSet.AnimCustoms[0],
						SpriteSet.SheetID,
						new Rectangle(-24, -20, 32,40),
						10000, //InfiniteLife
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(15, 28),
						0f,
						SpriteSet.AnimCustoms[2],
						SpriteSet.SheetID,
						new Rectangle(-11, -78, 80,32),
						10000,
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(-35, 73),
						0f,
						SpriteSet.AnimCustoms[4],
						SpriteSet.SheetID,
						new Rectangle(18, -32, 32,38),
						10000,
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(86, 46),
						0f,
						SpriteSet.AnimCustoms[5],
						SpriteSet.SheetID,
						new Rectangle(-72, -64, 64, 200),
						10000,
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(-125, 46),
						0f,
						SpriteSet.AnimCustoms[7],
						SpriteSet.SheetID,
						new Rectangle(-8, -8, 16, 16),
						10000,
						true,
						false
					)
				};
				}
			}

			else if (DefaultType == EntityType.EnemyShipComposed) 
			{
				// Index 35 is read below; with fewer animations Parts is left unchanged.
				if(SpriteSet.AnimCustoms != null && SpriteSet.AnimCustoms.Length>34)
				{
				// Indices 0 to 2 are fixed hull pieces. Indices 3 to 5 are the upper turrets and 6
				// and 7 the lower ones; UpdateComposed aims parts from index 3 on and
				// UpdateWeaponry fires from them. Indices 4 and 7 get twice the turret life.
				Parts = new EntityPart[] {
					new EntityPart (
						this,
						DefaultPosition,
						new Point(-6, -32),
						0f,
						SpriteSet.AnimCustoms[33],
						SpriteSet.SheetID,
						new Rectangle(-38, -12, 70, 26),
						10000, //InfiniteLife
						false,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(133 ,-11),
						0f,
						SpriteSet.AnimCustoms[35],
						SpriteSet.SheetID,
						new Rectangle(-32, -14, 36, 28),
						10000,
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(93, -10),
						0f,
						SpriteSet.AnimCustoms[34],
						SpriteSet.SheetID,
						new Rectangle(-20, -37, 30, 76),
						10000,
						true,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(-10, -44),
						0f,
						SpriteSet.AnimCustoms[0],
						SpriteSet.SheetID,
						new Rectangle(-6, -8-2, 12, 16+6),
						GameManager.DifficultyConstants.EnemiesComposedTurretLife,
						false,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(24, -44),
						0f,
						SpriteSet.AnimCustoms[0],
						SpriteSet.SheetID,
						new Rectangle(-6, -8-2, 12, 16+6),
						GameManager.DifficultyConstants.EnemiesComposedTurretLife * 2,
						false,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(57, -47),
						0f,
						SpriteSet.AnimCustoms[0],
						SpriteSet.SheetID,
						new Rectangle(-6, -8-2, 12, 16+6),
						GameManager.DifficultyConstants.EnemiesComposedTurretLife,
						false,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(24 ,32),
						0f,
						SpriteSet.AnimCustoms[16],
						SpriteSet.SheetID,
						new Rectangle(-6, -10-2, 12, 16+6),
						GameManager.DifficultyConstants.EnemiesComposedTurretLife,
						false,
						true
					),
					new EntityPart (
						this,
						DefaultPosition,
						new Point(57, 32),
						0f,
						SpriteSet.AnimCustoms[16],
						SpriteSet.SheetID,
						new Rectangle(-6, -10-2, 12, 16+6),
						GameManager.DifficultyConstants.EnemiesComposedTurretLife * 2,
						false,
						true
					)
				};
				}

				IsInvincible = true;
			}

			else if (DefaultType == EntityType.EnemyVirus) 
			{
				if(SpriteSet.AnimCustoms != null)
				{
					Parts = new EntityPart[] {
						new EntityPart (
							this,
							DefaultPosition,
							new Point(0, 0),
							0f,
							SpriteSet.AnimCustoms[0],
							SpriteSet.SheetID,
							new Rectangle(-38, -12, 70, 26),
							1, //Invincible but breakable
							true,
							false
						)
					};
				}
			}

			else 
			{
				Parts = null;
			}

			// Starts from an empty rectangle at the origin, so the union always contains Position
			// itself, and grows it part by part in coordinates relative to Position.
			if (Parts != null) 
			{
				boundsWithParts = Rectangle.Empty;
				for (int i = 0; i < Parts.Length; i++) 
				{
					// Left edge: when a part starts further left, X moves there and the width
					// grows by the same amount so the right edge stays put. Example: X 0, width 0
					// and a part whose left is at -30 give X -30, width 30.
					if (Parts [i].BoundingRectangle.Left - (int)Position.X < boundsWithParts.Left) {
						boundsWithParts = new Rectangle (Parts [i].BoundingRectangle.Left - (int)Position.X, boundsWithParts.Y, boundsWithParts.Width + boundsWithParts.Left - (Parts [i].BoundingRectangle.Left - (int)Position.X), boundsWithParts.Height);
					}
					// Right edge: when half the part's width past its offset reaches beyond the
					// current right edge, the width is set so the edge lands on the part's offset
					// X.
					if (Parts [i].BoundingRectangle.Width/2 + Parts [i].Offset.X > boundsWithParts.X + boundsWithParts.Width) {
						boundsWithParts = new Rectangle (boundsWithParts.X, boundsWithParts.Y, -boundsWithParts.X + Parts [i].Offset.X, boundsWithParts.Height);
					}
					// Top edge, handled like the left edge: Y moves up to the part's top and the
					// height grows to keep the bottom fixed.
					if (Parts [i].BoundingRectangle.Top - (int)Position.Y < boundsWithParts.Top) {
						boundsWithParts = new Rectangle (boundsWithParts.X, Parts [i].BoundingRectangle.Top - (int)Position.Y, boundsWithParts.Width, boundsWithParts.Height + boundsWithParts.Top - (Parts [i].BoundingRectangle.Top - (int)Position.Y));
					}
					// Bottom edge, handled like the right edge, using the part's offset Y.
					if (Parts [i].BoundingRectangle.Height/2 + Parts [i].Offset.Y > boundsWithParts.Y + boundsWithParts.Height) {
						boundsWithParts = new Rectangle (boundsWithParts.X, boundsWithParts.Y, boundsWithParts.Width, -boundsWithParts.Y + Parts [i].Offset.Y);
					}
				}
			} 
			else 
			{
				boundsWithParts = Rectangle.Empty;
			}
		}

		/// <summary>
		/// Counts down the hit timers of the body and every part, then runs a single routine chosen
		/// by Type. Common enemies are only updated while IsAlive; the other routines also run
		/// after death and deal with it themselves. Since UpdateCommon and UpdateVirus can set Type
		/// to PowerUp, the next frame runs UpdatePOW instead.
		/// </summary>
		public void Update(GameTime _gameTime)
		{
			var elapsed = (float)_gameTime.ElapsedGameTime.TotalSeconds;
			// HitTimer keeps going below zero; Draw only checks whether it is positive.
			HitTimer -= elapsed;

			if(Parts != null)
			{
				for(int i = 0; i < Parts.Length; i++)
				{
					Parts[i].HitTimer -= elapsed;
				}
			}
			
			if(IsAlive && ((Type == EntityType.EnemyCommon) || (Type == EntityType.EnemyCommonZoomIn)))
				UpdateCommon(_gameTime, elapsed);

			else if(Type == EntityType.EnemyVirus)
				UpdateVirus(elapsed);

			else if(Type == EntityType.PowerUp)
				UpdatePOW(elapsed);

			else if(Type == EntityType.EnemyShipComposed)
				UpdateComposed(_gameTime, elapsed);

			else if(Type == EntityType.EnemyDoorBottom || Type == EntityType.EnemyDoorTop)
				UpdateDoors(elapsed);

			else if(Type == EntityType.Animation)
				UpdateAnimation(elapsed);

			else if(Type == EntityType.BossDragon)
				UpdateBossDragon(elapsed);

			else if(Type == EntityType.BossCyberStrugg)
				UpdateBossCyberStrugg(elapsed);

			else if(Type == EntityType.UltraCannon)
				UpdateUltraCannon(elapsed);
		}

		/// <summary>
		/// Cycles pickup types 1 to 4. After twice the length of a pickup loop, Bonus becomes
		/// (Bonus + 1) % 5 with a floor of 1, so 2 becomes 3 and 4 wraps to 1. A Bonus of 5 stays
		/// fixed.
		/// </summary>
		private void UpdatePOW(float elapsed)
		{
			// Blinking (speed-up) and die
			if(Bonus != 5)
			{
				if (powTimer >= animPOWs [1].TotalLength * 2)
				{
					Bonus = Math.Max((Bonus + 1) % 5, 1);

					SetPOW();
				}
				else
				{
					powTimer += elapsed;
				}
			}
		}

		/// <summary>
		/// On death it plays the die animation once and becomes a pickup if it carries a bonus.
		/// Awake, its part turns to face the targeted player, and the body moves along its path
		/// only while player 0 is within 80 units, or player 1 is within 80 and has moved;
		/// otherwise it holds still. Asleep, it counts WaitTimer up and stays at its start.
		/// </summary>
		private void UpdateVirus(float _elapsed)
		{
			if(Life <= 0)
			{
				if(IsAlive)
				{
					spriteEntity.PlayAnimation(SpriteSet.AnimDie);
					AnimStat = AnimState.Die;
					IsAlive = false;
				}

				if(Bonus > 0)
				{
					Type = EntityType.PowerUp;
				}
			}
			
			else{
			if(WaitTimer >= 0)
			{
				// Needs the part SetType creates only when the sprite set has custom animations.
				var part0Pos = Parts[0].Position;
				int targetPlayer = GameManager.GetTargetPlayer(part0Pos, false);
				// Angle of the vector from the player to the part, plus a quarter turn.
				float absoluteAngle = (float)Vector2.Subtract(part0Pos, GameManager.Players[targetPlayer].Position).GetAngle() + MathHelper.PiOver2;

				for(int i = 0; i < Parts.Length; i++)
				{
					Parts[i].Angle = absoluteAngle;
					// Parts sit on the body, so they differ from it only in rotation.
					Parts[i].Position = Position;
				}


				if(FollowCamera && (camOffsetOnWake == 0))
				{
					camOffsetOnWake = GameManager.Level.CamScrollPosition;
				}

				if(Speed > 0)
				{
					AnimStat = AnimState.Move;
				}
				
				float player0Dist;
				Vector2.Distance(ref GameManager.Players[0].Position, ref Position, out player0Dist);

				float player1Dist;
				Vector2.Distance(ref GameManager.Players[1].Position, ref Position, out player1Dist);

				if(player0Dist <= 80f || (player1Dist <= 80f && GameManager.Players[1].HasMoved))
				{
					MoveOnPath(ref pathID, ref Position, ref velocity, DefaultPosition);
					ShmupGame.AudioManager.Play(Sounds.SoundVirus);
				}
			}
			else
			{
				WaitTimer += _elapsed;

				if(WaitTimer > 0)
				{
					// Once the timer crosses zero the frame is picked from X / 16, so viruses at
					// different X start on different frames.
					spriteEntity.SetExplicitFrame((int)(Position.X/16));
				}

				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);
			}}
		}

		/// <summary>
		/// After waking, runs a two-phase loop: Born closes the door and Move opens it, each
		/// lasting the animation length plus 2 s on fireTimer1, with a sound at each switch. The
		/// collision box grows or shrinks by 4 px per frame index to follow the visible door. After
		/// the animation ends it is held at its final size, with the frame count capped at 10.
		/// </summary>
		private void UpdateDoors(float elapsed)
		{
			if(WaitTimer >= 0)
			{
				 if(AnimStat == AnimState.Idle)
				{
					AnimStat = AnimState.Born;
					spriteEntity.PlayAnimation(SpriteSet.AnimBorn);
					ShmupGame.AudioManager.Play(Sounds.SoundDoorClose);
				}

				else if(AnimStat == AnimState.Born)
				{
					if(Type == EntityType.EnemyDoorTop)
					{
						// The top door grows downward from Y -32; at frame 3 the height is 12 + 12
						// = 24.
						SpriteSet.Bounds = new Rectangle(-8, -32, 16, 12 + spriteEntity.FrameIndex*4);
						if(fireTimer1 >= spriteEntity.Animation.TotalLength)
						{
							if(fireTimer1 >= (spriteEntity.Animation.TotalLength + 2.0f))
							{
								AnimStat = AnimState.Move;
								spriteEntity.PlayAnimation(SpriteSet.AnimMove);
								fireTimer1 = 0f;
								ShmupGame.AudioManager.Play(Sounds.SoundDoorOpen);
							}

							// Fully closed height is 16 + 4 × frames, for example 56 for 10 or
							// more frames.
							SpriteSet.Bounds = new Rectangle(-8, -32, 16, 16 + 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length));
						}
					}

					else if(Type == EntityType.EnemyDoorBottom)
					{
						// The bottom door grows upward: Y moves up as the height grows, so the
						// bottom edge stays at 32 (frame 3 gives Y 8, height 24).
						SpriteSet.Bounds = new Rectangle(-8, 20 - spriteEntity.FrameIndex*4, 16, 12 + spriteEntity.FrameIndex*4);
						if(fireTimer1 >= spriteEntity.Animation.TotalLength)
						{
							if(fireTimer1 >= (spriteEntity.Animation.TotalLength + 2.0f))
							{
								AnimStat = AnimState.Move;
								spriteEntity.PlayAnimation(SpriteSet.AnimMove);
								fireTimer1 = 0;
								ShmupGame.AudioManager.Play(Sounds.SoundDoorOpen);
							}

							// The closed box also ends at 32: 10 frames give Y -24 and height 56.
							SpriteSet.Bounds = new Rectangle(-8, 16 - 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length), 16, 16 + 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length));
						}
					}
				}

				else if(AnimStat == AnimState.Move)
				{
					if(Type == EntityType.EnemyDoorTop)
					{
						// While opening, the top door's height shrinks by 4 per frame index from
						// its closed size.
						SpriteSet.Bounds = new Rectangle(-8, -32, 16, 12 + 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length) - 4 * spriteEntity.FrameIndex);
						if(fireTimer1 >= spriteEntity.Animation.TotalLength)
						{
							if(fireTimer1 >= (spriteEntity.Animation.TotalLength + 2.0f))
							{
								AnimStat = AnimState.Born;
								spriteEntity.PlayAnimation(SpriteSet.AnimBorn);
								fireTimer1 = 0f;
								ShmupGame.AudioManager.Play(Sounds.SoundDoorClose);
							}
							
							// Rest size once opening has finished.
							SpriteSet.Bounds = new Rectangle(-8, -32, 16, 16);
						}
					}

					else if(Type == EntityType.EnemyDoorBottom)
					{
						// Mirror of the top door: the top edge moves down as the height shrinks,
						// keeping the bottom at 32.
						SpriteSet.Bounds = new Rectangle(-8, 20 - 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length) + 4 * spriteEntity.FrameIndex, 16, 12 + 4 * Math.Min(10, spriteEntity.Animation.FrameNames.Length) - 4 * spriteEntity.FrameIndex);
						if(fireTimer1 >= spriteEntity.Animation.TotalLength)
						{
							if(fireTimer1 >= (spriteEntity.Animation.TotalLength + 2.0f))
							{
								AnimStat = AnimState.Born;
								spriteEntity.PlayAnimation(SpriteSet.AnimBorn);
								fireTimer1 = 0;
								ShmupGame.AudioManager.Play(Sounds.SoundDoorClose);
							}

							SpriteSet.Bounds = new Rectangle(-8, 16, 16, 16);
						}
					}
				}

				// Phase time only runs after waking; each phase switch resets it to 0.
				fireTimer1 += elapsed;
			}
			else
			{
				WaitTimer += elapsed;

				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);
			}
		}

		/// <summary>
		/// Waits, then moves along its path; Draw stops drawing it once its animation is over.
		/// </summary>
		private void UpdateAnimation(float elapsed)
		{
			if(WaitTimer >= 0)
			{
				if(FollowCamera && (camOffsetOnWake == 0))
				{
					camOffsetOnWake = GameManager.Level.CamScrollPosition;
				}
				MoveOnPath(ref pathID, ref Position, ref velocity, DefaultPosition);
			}
			else
			{
				WaitTimer += elapsed;

				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);
			}
		}

		/// <summary>
		/// While attached it is pinned at the connected player's position plus (24, 9) each frame.
		/// Detached, WaitTimer counts up from the -1.5 set by UnconnectPlayer while the overlay
		/// animation plays on spritePOW.
		/// </summary>
		private void UpdateUltraCannon(float elapsed)
		{
			if(IsConnectToPlayer)
			{
				Position = new Vector2(GameManager.Players[ConnectedPlayerID].Position.X + 24, GameManager.Players[ConnectedPlayerID].Position.Y + 9);
			}
			else
			{
				WaitTimer += elapsed;

				spritePOW.PlayAnimation(SpriteSet.AnimCustoms[0]);
			}
		}

		/// <summary>
		/// Death is handled as in UpdateVirus. Awake, it first picks an animation state: idle for
		/// still enemies, born until that animation finishes (zoom-in enemies also wait for zoom
		/// 1), an aim-based frame for turrets, otherwise move. It then follows its path and, if the
		/// behavior can fire, runs the weaponry. Asleep, it waits at its start point.
		/// </summary>
		private void UpdateCommon(GameTime _gameTime, float elapsed)
		{
			if(Life <= 0)
			{
				if(IsAlive)
				{
					spriteEntity.PlayAnimation(SpriteSet.AnimDie);
					AnimStat = AnimState.Die;
					IsAlive = false;
				}

				if(Bonus > 0)
				{
					Type = EntityType.PowerUp;
				}
			}
			
			else
			{
			if(WaitTimer >= 0)
			{
				if((Speed==0) && (WaitTimer <= 0) && (SpriteSet.AnimIdle != null) && (AnimStat == AnimState.Idle))
				{
					AnimStat = AnimState.Idle;
					spriteEntity.PlayAnimation(SpriteSet.AnimIdle);
				}
				else
				{
					if (SpriteSet.AnimBorn != null && (AnimStat == AnimState.Idle || AnimStat == AnimState.Born))
					{
						AnimStat = AnimState.Born;
						spriteEntity.PlayAnimation(SpriteSet.AnimBorn);
						if (Type == EntityType.EnemyCommonZoomIn)
						{
							// Grows 0.2 per second from the 0.5 set by TurnOn, so reaching 1 takes
							// about 2.5 s.
							zoom += elapsed*0.2f;
							if (zoom >= 1f && spriteEntity.IsOver)
							{
								AnimStat = AnimState.Move;
							}
						}
						else if (spriteEntity.IsOver)
						{
							AnimStat = AnimState.Move;
						}
					}
					else if(AnimStat == AnimState.Turret)
					{
						Vector2 enemyPosToPlayerPos = Vector2.Normalize(Vector2.Subtract(GameManager.Players[GameManager.GetTargetPlayer(Position, false)].Position, Position));
						// Y is flipped before the angle is taken, which turns the angle the other
						// way round. The sectors below are 1/16 turn wide and centred on multiples
						// of 1/16 turn.
						enemyPosToPlayerPos.Y *= -1;
						var angle = enemyPosToPlayerPos.GetAngle();
							
						// Sector lookup: an angle a gives frame round(a ÷ (1/16 turn)) mod 16.
						// Example: a quarter turn is 8/32 of a turn, below 9/32, so frame 4. The
						// half-sector above 31/32 wraps back to frame 0.
						if (angle < MathHelper.TwoPi * (1/32f) * 1)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[0]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 3)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[1]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 5)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[2]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 7)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[3]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 9)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[4]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 11)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[5]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 13)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[6]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 15)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[7]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 17)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[8]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 19)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[9]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 21)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[10]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 23)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[11]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 25)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[12]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 27)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[13]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 29)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[14]);
						}
						else if (angle < MathHelper.TwoPi * (1/32f) * 31)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[15]);
						}
						else
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[0]);
						}
					}
					else
					{
						spriteEntity.PlayAnimation (SpriteSet.AnimMove);
						// Only on the first switch from Idle is the frame picked from X / 16;
						// later frames keep running.
						if (AnimStat == AnimState.Idle)
						{
							spriteEntity.SetExplicitFrame ((int)(Position.X/16));
						}
						AnimStat = AnimState.Move;
					}
				}

				if(FollowCamera && (camOffsetOnWake == 0))
				{
					camOffsetOnWake = GameManager.Level.CamScrollPosition;
				}
				MoveOnPath (ref pathID, ref Position, ref velocity, DefaultPosition);
			}
			else
			{
				WaitTimer += elapsed;

				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);
			}

			// Firing also waits for the wake; it runs after movement, so bullets spawn from the
			// new position.
			if (MyBehavior.CanFire && WaitTimer >= 0)
			{
				UpdateWeaponry(_gameTime);
			}}
		}

		/// <summary>
		/// Moves the hull, puts each live part at Position plus its offset, aims the turrets at the
		/// targeted player, fires through UpdateWeaponry and sets off explosions near the end of
		/// the run. Unlike the other routines it records the wake scroll even when FollowCamera is
		/// off. It does not change Life or IsAlive: the hull stays invincible and destroyed parts
		/// just show a wreck animation.
		/// </summary>
		private void UpdateComposed(GameTime _gameTime, float elapsed)
		{
			if(WaitTimer >= 0)
			{
				if(camOffsetOnWake == 0)
				{
					camOffsetOnWake = GameManager.Level.CamScrollPosition;
				}

				MoveOnPath(ref pathID, ref Position, ref velocity, DefaultPosition);

				for(int i = 0; i < Parts.Length; i++)
				{
					if(Parts[i].Life > 0)
					{
						Parts[i].Position = Vector2.Add(Position, new Vector2(Parts[i].Offset.X, Parts[i].Offset.Y));

						// Indices 3 to 5 use frames 0 to 15; indices 6 and 7 use frames 16 to 31.
						if(i >= 3)
						{
							int style = 0;
							if(i >= 6)	
								style = 16;
							
							var part = Parts [i];

							int targetPlayer = GameManager.GetTargetPlayer(Position, false);
							// There is no Y flip here, so frames run backwards (sector k uses
							// frame 16 - k) while FireAngle is the sector centre, k/16 turn.
							// Example: 0.2 turn is below 7/32 = 0.219, so sector 3, FireAngle 3/16
							// turn, frame 13 + style.
							double absangle = Vector2.Normalize(Vector2.Subtract(GameManager.Players [targetPlayer].Position, part.Position)).GetAngle();

							if (absangle < MathHelper.TwoPi * (1 / 32f) * 1) {
								Parts[i].FireAngle = 0;
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 3) {
								Parts[i].FireAngle = MathHelper.TwoPi*(1/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [15 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 5) {
								Parts[i].FireAngle = MathHelper.TwoPi*(2/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [14 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 7) {
								Parts[i].FireAngle = MathHelper.TwoPi*(3/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [13 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 9) {
								Parts[i].FireAngle = MathHelper.TwoPi*(4/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [12 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 11) {
								Parts[i].FireAngle = MathHelper.TwoPi*(5/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [11 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 13) {
								Parts[i].FireAngle = MathHelper.TwoPi*(6/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [10 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 15) {
								Parts[i].FireAngle = MathHelper.TwoPi*(7/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [9 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 17) {
								Parts[i].FireAngle = MathHelper.TwoPi*(8/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [8 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 19) {
								Parts[i].FireAngle = MathHelper.TwoPi*(9/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [7 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 21) {
								Parts[i].FireAngle = MathHelper.TwoPi*(10/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [6 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 23) {
								Parts[i].FireAngle = MathHelper.TwoPi*(11/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [5 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 25) {
								Parts[i].FireAngle = MathHelper.TwoPi*(12/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [4 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 27) {
								Parts[i].FireAngle = MathHelper.TwoPi*(13/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [3 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 29) {
								Parts[i].FireAngle = MathHelper.TwoPi*(14/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [2 + style]);
							} else if (absangle < MathHelper.TwoPi * (1 / 32f) * 31) {
								Parts[i].FireAngle = MathHelper.TwoPi*(15/16f);
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [1 + style]);
							} else {
								Parts[i].FireAngle = 0;
								Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + style]);
							}

						}
					}
					else
					{
						// Frame 32 is shown for parts with no life left; they are no longer moved
						// or aimed.
						Parts[i].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[32]);
					}
				}

				if(WaitTimer >= 0)
					UpdateWeaponry(_gameTime);

				// Last boss' funeral
				if(Position.X >= 4930)
				{
					// Explosions start on every frame from X 4930 on. The sound and flash need a
					// frame whose X lies between 4930 and 4931.
					GameManager.CreateExplosions(8, 2f, BoundingRectangleFullLocal);
					if(Position.X <= 4931)
					{
						ShmupGame.AudioManager.Play(Sounds.SoundBossExplosion);
						GameManager.FlashScreen(RenderingManager.ColorHud0*0.15f, 1.5f);
					}
				}
			}
			else
			{
				WaitTimer += elapsed;
			}
		}

		/// <summary>
		/// Once Life is zero or less it switches to the die animation on every frame. Awake, the
		/// head frame follows the last velocity, the head moves, and each body part moves along the
		/// same path with its own index and velocity, the last part using tail frames. When the
		/// head reaches the last waypoint, the boss jumps to its next phase with a new path and
		/// offset, or turns off after the final one. Asleep, it waits at its start with AnimStat
		/// held at Boss1.
		/// </summary>
		private void UpdateBossDragon(float elapsed)
		{
			if(Life <= 0)
			{
				spriteEntity.PlayAnimation(SpriteSet.AnimDie);
				AnimStat = AnimState.Die;
				IsAlive = false;
			}
			else
			{
			if(WaitTimer >= 0)
			{
				// Frame groups in AnimCustoms: 0 to 31 body, 32 to 63 tail and 64 to 95 head, each
				// covering 32 directions.
				int styleBase = 64;
				
				// Update head
				var head = Vec2andAngleExtensions.GetAngle(Vector2.Normalize(velocity));

				// 32 sectors of 1/32 turn centred on multiples of 1/32 turn. Example: a heading of
				// a quarter turn is 16/64 of a turn, below 17/64, so frame 8 + base. The frame
				// comes from last frame's velocity, since the move happens after.
				if (head < 2*MathHelper.Pi * (1/64f) * 1) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 3) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [1 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 5) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [2 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 7) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [3 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 9) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [4 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 11) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [5 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 13) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [6 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 15) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [7 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 17) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [8 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 19) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [9 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 21) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [10 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 23) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [11 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 25) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [12 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 27) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [13 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 29) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [14 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 31) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [15 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 33) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [16 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 35) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [17 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 37) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [18 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 39) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [19 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 41) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [20 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 43) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [21 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 45) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [22 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 47) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [23 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 49) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [24 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 51) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [25 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 53) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [26 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 55) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [27 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 57) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [28 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 59) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [29 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 61) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [30 + styleBase]);
				} else if (head < 2*MathHelper.Pi * (1/64f) * 63) {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [31 + styleBase]);
				} else {
					spriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + styleBase]);
				}

				// Update head
				MoveOnPath (ref pathID, ref Position, ref velocity, DefaultPosition);

				// Update body
				styleBase = 0;

				// Parts reuse MoveOnPath with their own PathID, Position and Velocity but the
				// head's behaviorState and Offset, so they trail the head over the same points.
				for(int i = 0; i < Parts.Length; i++)
				{
					if(i == Parts.Length - 1)
						styleBase = 32;

					head = Vec2andAngleExtensions.GetAngle(Vector2.Normalize(Parts[i].Velocity));

					if (head < 2*MathHelper.Pi * (1/64f) * 1) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 3) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [1 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 5) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [2 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 7) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [3 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 9) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [4 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 11) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [5 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 13) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [6 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 15) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [7 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 17) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [8 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 19) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [9 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 21) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [10 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 23) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [11 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 25) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [12 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 27) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [13 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 29) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [14 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 31) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [15 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 33) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [16 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 35) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [17 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 37) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [18 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 39) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [19 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 41) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [20 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 43) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [21 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 45) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [22 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 47) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [23 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 49) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [24 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 51) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [25 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 53) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [26 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 55) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [27 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 57) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [28 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 59) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [29 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 61) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [30 + styleBase]);
					} else if (head < 2*MathHelper.Pi * (1/64f) * 63) {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [31 + styleBase]);
					} else {
						Parts[i].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [0 + styleBase]);
					}

					MoveOnPath (ref Parts[i].PathID, ref Parts[i].Position, ref Parts[i].Velocity, Parts[i].DefaultPosition);
					// A part whose index reaches the last waypoint starts over from the first one.
					if(Parts[i].PathID == Path.Length - 1)
					{
						Parts[i].PathID = 0;
					}
				}

				// Phase change once the head reaches the last waypoint. A set whose move animation
				// has that name runs Boss1 to Boss4 and then turns off; other sets run Boss1,
				// Boss2, then reset their path and turn off. Each change puts the start X further
				// right (470, 848, 1216) and restarts through StartOffset, so the head glides onto
				// the new path.
				if(pathID == Path.Length - 1)
				{
					if(SpriteSet.AnimMove.Name == "EnemyBossAa")
					{
						if(AnimStat == AnimState.Boss1)
						{
							var defaultPlusOffset = DefaultPosition.Add(Offset);
							Position = new Vector2(defaultPlusOffset.X + 470*1, defaultPlusOffset.Y);
							AnimStat = AnimState.Boss2;
							Bhvr bhvrBossPath = new BhvrBossAPathC();
							Path = bhvrBossPath.PathPoints;
							behaviorState = BehaviorState.StartOffset;
							pathID = 0;

							for(int i = 0; i < Parts.Length; i++)
							{
								// The body is laid out again as a straight line, 16 px apart, to
								// the right of the new head position.
								Parts[i].Position = new Vector2(Position.X + (1+i)*16, Position.Y);
								Parts[i].PathID = 0;
							}
						}
						else if(AnimStat == AnimState.Boss2)
						{
							// The Y offsets +80, -160 and +80 over the phases add up to zero, so
							// Offset.Y is back at its starting value when the boss turns off.
							Offset.Y += 80;
							var defaultPlusOffset = DefaultPosition.Add(Offset);
							Position = new Vector2(defaultPlusOffset.X + 848, defaultPlusOffset.Y);
							AnimStat = AnimState.Boss3;
							Path = MyBehavior.PathPoints;
							behaviorState = BehaviorState.StartOffset;
							pathID = 0;

							for(int i = 0; i < Parts.Length; i++)
							{
								Parts[i].Position = new Vector2(Position.X + (1+i)*16, Position.Y);
								Parts[i].PathID = 0;
							}
						}
						else if(AnimStat == AnimState.Boss3)
						{
							Offset.Y -= 160;
							var defaultPlusOffset = DefaultPosition.Add(Offset);
							Position = new Vector2(defaultPlusOffset.X + 1216, defaultPlusOffset.Y);
							AnimStat = AnimState.Boss4;
							Bhvr bhvrBossPath = new BhvrBossAPathD();
							Path = bhvrBossPath.PathPoints;
							behaviorState = BehaviorState.StartOffset;
							pathID = 0;

							for(int i = 0; i < Parts.Length; i++)
							{
								Parts[i].Position = new Vector2(Position.X + (1+i)*16, Position.Y);
								Parts[i].PathID = 0;
							}
						}
						else
						{
							Offset.Y += 80;
							TurnOff();
						}
					}
					else
					{
						if(AnimStat == AnimState.Boss1)
						{
							var defaultPlusOffset = DefaultPosition.Add(Offset);
							Position = new Vector2(defaultPlusOffset.X + 470*1, defaultPlusOffset.Y);
							AnimStat = AnimState.Boss2;
							Bhvr bhvrBossPath = new BhvrBossAPathE();
							Path = bhvrBossPath.PathPoints;
							behaviorState = BehaviorState.StartOffset;
							pathID = 0;

							for(int i = 0; i < Parts.Length; i++)
							{
								Parts[i].Position = new Vector2(Position.X + (1+i)*16, Position.Y);
								Parts[i].PathID = 0;
							}
						}
						else
						{
							behaviorState = BehaviorState.StartOffset;
							pathID = 0;
							pathLoop++;
							TurnOff();
						}
					}
				}
			}
			else
			{
				// Asleep: the body stays at its start and the wake scroll is taken on every frame,
				// so it is current on the first awake frame.
				WaitTimer += elapsed;
				
				// Get offset and then add it
				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);

				// Make work the scrolling
				camOffsetOnWake = GameManager.Level.CamScrollPosition;
				// Make starft animation on play
				AnimStat = AnimState.Boss1;
			}}
		}

		/// <summary>
		/// Sinks at 45 units per second once dead. Awake, it alternates between a multi-beam mortar
		/// and a laser, both timed by fireTimer1, and fires homing shots on fireTimer2 whatever the
		/// attack. After waking, WaitTimer is reused as the shot cooldown inside both attacks.
		/// Asleep, it waits at its start with AnimStat at Boss1, which makes the mortar come first.
		/// </summary>
		private void UpdateBossCyberStrugg(float elapsed)
		{			
			if(Life <= 0)
			{
				if (IsAlive)
				{
				spriteEntity.PlayAnimation(SpriteSet.AnimDie);
				AnimStat = AnimState.Die;
				ShmupGame.AudioManager.Play(Sounds.SoundBossExplosion);
				IsAlive = false;
				}

				// moveDown is negative, so subtracting it increases Y for the body and every part
				// alike.
				var moveDown = -45 * elapsed;
				Position.Y -= moveDown;

				for(int i = 0; i < Parts.Length; i++)
				{
					Parts[i].Position.Y -= moveDown;
				}
			}
			else if(WaitTimer >= 0)
			{
				// The invincibility set in SetType ends on the first awake frame.
				IsInvincible = false;

				// Start firing the laser
				if(AnimStat == AnimState.Boss2 || AnimStat == AnimState.Boss4 || multiBeamCycles > 2)
				{
					// Time during trace charge
					var traceMid = 1.91f;
					// Laser timeline on fireTimer1: before 1.91 s the head relaxes toward 0, from
					// 1.91 to 3.91 s it tracks the target, from 3.91 to 5.66 s the charge
					// animations play, then the beam fires until 5.66 s plus the difficulty's beam
					// duration.
					var traceLoad = traceMid + 2f;
					// Fire together with head
					var toHeadEnd = traceLoad + 1.75f;
					// Duration of laser fire
					var toEnd = toHeadEnd + GameManager.DifficultyConstants.BossCyberStruggBeamDuration;

					// Laser firing state
					if(fireTimer1 >= traceMid)
					{
						// Part 3 is the aiming head; its position is both the target origin and
						// the beam origin.
						var headPosition = Parts[3].Position;

						int targetPlayer = GameManager.GetTargetPlayer(headPosition, false);
						float absangle = (float)Vector2.Subtract(GameManager.Players[targetPlayer].Position, headPosition).GetAngle();
						// Moves angles above π into the negative range, e.g. 1.5π becomes -0.5π,
						// so blending with an angle near 0 takes the smaller arc.
						if (absangle > MathHelper.Pi)
						{
							absangle -= 2*MathHelper.Pi;
						}

						// Trace is charging
						if(fireTimer1 < traceLoad)
						{
							// Enemy trying to cancel tir by going up the map
							if(	((GameManager.Players[0].Position.X >= Position.X - 37) && GameManager.Players[0].Position.Y < 30) ||
								((GameManager.Players[1].Position.X >= Position.X - 37) && GameManager.Players[1].Position.Y < 30))
							{
								// The aim is forced to π/8 while a player is at or beyond X - 37
								// with Y below 30. Either way the head angle then blends toward
								// the aim at 2.5 per second; at 60 frames per second each frame
								// moves it about 4 % of the way.
								absangle = MathHelper.PiOver4 * 0.5f;
							}

							// Focus targeted position
							Parts[3].Angle = Parts[3].Angle * (1-elapsed * 2.5f) + elapsed * 2.5f * absangle;
						}
						else if(fireTimer1 < toHeadEnd)
						{
							// The charge animations play until the beam starts.
							Parts[1].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [3]);
							Parts[3].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [6]);
						}
						// Trace is firing
						else
						{
							// Boss4 keeps the laser branch selected and tells Draw to show the
							// beam part.
							AnimStat = AnimState.Boss4;

							// Control target direction during light speed beam fire
							Parts[3].Angle = Parts[3].Angle * (1-elapsed * 0.5f) + elapsed * 0.5f * absangle;

							Parts[1].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [2]);
							Parts[3].SpriteEntity.PlayAnimation (SpriteSet.AnimCustoms [5]);

							ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggLaser);

							// Fire numerous bullets along the beam integrity
							if(WaitTimer >= 0.1f)
							{
								// WaitTimer acts as a 0.1 s bullet cooldown: each bullet spawns 80
								// units out along the head's aim with speed 20 and a 50 × 50 box,
								// then the cooldown restarts from 0. The tracking rate drops to
								// 0.5 per second while firing.
								var direction = Vec2andAngleExtensions.GetVector2(Parts[3].Angle);

								GameManager.FireBullet(
									new Point((int)(Parts[3].Position.X + 80*direction.X), (int)(Parts[3].Position.Y + 80*direction.Y)),
									Vector2.Multiply(direction, 20),
									0,
									0,
									false,
									FollowCamera,
									SpriteSet.AnimBullet,
									SpriteSet.AnimImpact,
									SpriteSet.WeapSheetID,
									BulletType.Classic,
									false,
									2f,
									new Rectangle(
										0,
										0,
										50,
										50),
									5);

								WaitTimer = 0f;

								GameManager.FlashScreen(Color.LightGreen*0.1f, 0.25f);
							}

							WaitTimer += elapsed;
						}

						// The beam part copies the head angle and sits 211 units out along it;
						// this is updated every frame past 1.91 s.
						Parts[4].Angle = Parts[3].Angle;
						var blueBarVector = Vec2andAngleExtensions.GetVector2(Parts[3].Angle);
						Vector2.Multiply(ref blueBarVector, 211f, out blueBarVector);
						Parts[4].Position = Vector2.Add(Parts[3].Position, blueBarVector);

						// End of the laser: the cycle counter and AnimStat are reset, so the next
						// frame starts the mortar.
						if(fireTimer1 >= toEnd)
						{
							fireTimer1 = 0;
							multiBeamCycles = 0; // Reset boss state to normal
							AnimStat = AnimState.Boss1;
							spriteEntity.PlayAnimation(SpriteSet.AnimIdle, true);
							Parts[0].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[0], true);
						}
					}
					// Next fire
					else
					{
						// Before 1.91 s the head angle decays toward 0 at 1.5 per second, and the
						// level is told every frame that this entity is the boss.
						Parts[3].Angle = Parts[3].Angle * (1f - elapsed * 1.5f);

						GameManager.Level.SetEntAsBoss(EntID);
					}
				}
				// Multi-beam homing mortar
				else
				{
					// Constants
					var mainFireRate = GameManager.DifficultyConstants.BossCyberStruggMultiFireRate;
					// Mortar timeline: charge animation until 2.2 s, hold until 2.7 s, fire until
					// 2.7 s plus the multi duration, then 0.6 s of closing animation before the
					// cycle resets.
					var chargeTime = 2.2f; // Loading animation time
					var toEnd = chargeTime+0.5f; // Idle charged after the complete charge
					var toEnd1 = toEnd+GameManager.DifficultyConstants.BossCyberStruggMultiDuration; // Beams fire during this time
					var toEnd2 = toEnd1+0.6f; // End of cycle

					if(fireTimer1 >= chargeTime)
					{
						// Boss state reset
						if(fireTimer1 >= toEnd2)
						{
							fireTimer1 = 0;
							// After a reset the phase depends on level time: the last 10 s of
							// every 40 s go to the laser. Example: 75 s gives 35 and Boss2, 95 s
							// gives 15 and Boss1. Three finished cycles also bring the laser on
							// through multiBeamCycles.
							multiBeamCycles++;

							// Threshold
							if(GameManager.Level.TimeLapsed.TotalSeconds%40 >= 30)
							{
								AnimStat = AnimState.Boss2;
							}
							else
							{
								AnimStat = AnimState.Boss1;
							}

							spriteEntity.PlayAnimation(SpriteSet.AnimIdle, true);
							Parts[0].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[0], true);
						}

						// End of the animated seq, during the beams fire
						else if(fireTimer1 > toEnd1)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[10]);
							Parts[0].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[13]);
						}

						// End of the loading, firing timeframe
						else if(fireTimer1 > toEnd)
						{
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[9]);
							Parts[0].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[12]);

							// Each weapon cool-down
							if(WaitTimer >= mainFireRate)
							{
								// Aimbot imposer during indexed lifepoints
								if(Life > DefaultLife/2)
								{
									// Fire a great in an evenly distibuted way unit cooldown of << MainFireRate >>
									float absangle;

									// Above half life a single shot sweeps linearly across the
									// firing window, from +5/32 to -3/16 turn when sweepRandom is
									// above 50 and the other way otherwise. Halfway through, the
									// angle is (5/32 - 6/32) / 2 = -1/64 turn.
									if(sweepRandom > 50)
									{
										absangle = MathHelper.Lerp((5f / 32) * MathHelper.TwoPi, -(3f / 16) * MathHelper.TwoPi, (fireTimer1 - toEnd) / (toEnd1- toEnd));
									}
									else
									{
										absangle = MathHelper.Lerp(-(5f / 32) * MathHelper.TwoPi, (3f / 16) * MathHelper.TwoPi, (fireTimer1 - toEnd) / (toEnd1- toEnd));
									}
									
									var direction = Vec2andAngleExtensions.GetVector2(absangle);

									GameManager.FireBullet(
										new Point((int)(Position.X + SpriteSet.BulletOffset.X), (int)(Position.Y + SpriteSet.BulletOffset.Y)),
										Vector2.Multiply(direction, GameManager.DifficultyConstants.BossCyberStruggMultiSpeed1),
										0,
										0,
										false,
										FollowCamera,
										new SpriteAnimation ("Default", true, 1/12f, new string[] { "bullet00", "bullet01", "bullet02", "bullet03" }),
										SpriteSet.AnimImpact,
										1,
										BulletType.Classic,
										false,
										2f,
										new Rectangle(
											0,
											0,
											6,
											6),
										5);

									ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggShot);

									// Starting from 0.26 instead of 0 shortens the next wait to
									// mainFireRate - 0.26 s.
									WaitTimer = 0.26f;
								}
								// Fire multiple bullets at once
								else
								{
									// Fire a great in an evenly distibuted way unit cooldown of << MainFireRate >>
									for(var i = 0; i < 8; i++)
									{
										// At half life or below, an eight-bullet fan fires. Its
										// lerp weight is i / 8 plus up to 1/16 turn times
										// progress, so the fan shifts as the window passes. Lerp
										// does not clamp, so weights above 1 go past the fixed
										// end. Example: i 0 at progress 0 gives -3/16 turn, about
										// -1.178 rad.
										var absangle = MathHelper.Lerp(-(3/16f) * MathHelper.TwoPi, 1.335177f, i/8f + ((1/32f) * MathHelper.TwoPi) * ((fireTimer1 - toEnd) / (toEnd1 - toEnd)));
										var direction = Vec2andAngleExtensions.GetVector2(absangle);

										GameManager.FireBullet(
											new Point((int)(Position.X + SpriteSet.BulletOffset.X), (int)(Position.Y + SpriteSet.BulletOffset.Y)),
											Vector2.Multiply(direction, GameManager.DifficultyConstants.BossCyberStruggMultiSpeed2),
											0,
											0,
											false,
											FollowCamera,
											new SpriteAnimation ("Default", true, 1/12f, new string[] { "bullet00", "bullet01", "bullet02", "bullet03" }),
											new SpriteAnimation ("ImpactBeam", false, 1/30f, new string[] { "impactBeam00", "impactBeam01", "impactBeam02", "impactBeam03", "impactBeam04", "impactBeam05", "impactBeam06" }),
											1,
											BulletType.Classic,
											false,
											2f,
											new Rectangle(
												0,
												0,
												14,
												14),
											5);
									}

									ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggShot);

									// After a full volley the cooldown restarts from 0.
									WaitTimer = 0;
								}
							}

							WaitTimer += elapsed;
						}
						// Wait during the loading before shooting
						else
						{
							// During the charge, sweepRandom is recomputed every frame as (Life +
							// current milliseconds) % 100, which gives 0..99 while Life is
							// positive.
							spriteEntity.PlayAnimation(SpriteSet.AnimCustoms[8]);
							Parts[0].SpriteEntity.PlayAnimation(SpriteSet.AnimCustoms[11]);

							// Randomizer
							sweepRandom = (Life + GameManager.Level.TimeLapsed.Milliseconds)%100;
						}
					}

					// Idle state
					else
					{
						// Idle: the head angle decays toward 0 and the boss registration is
						// refreshed, as in the laser's waiting phase.
						Parts[3].Angle = Parts[3].Angle * (1f - elapsed * 1.5f);

						GameManager.Level.SetEntAsBoss(EntID);
					}
				}

				// Homing shots run on their own clock. They spawn at (X - 34, Y + 74) aimed at the
				// targeted player; Easy and above add a second and Hard and above a third, which
				// differ only in the third FireBullet argument (0, 0.5, 1).
				if(fireTimer2 >= GameManager.DifficultyConstants.BossCyberStruggHomingFireRate)
				{
					fireTimer2 = 0;
					var headPosition = new Vector2(Position.X-34, Position.Y+74);

					int targetPlayer = GameManager.GetTargetPlayer(headPosition, false);
					var direction = Vector2.Subtract(GameManager.Players[targetPlayer].Position, headPosition);
					direction.Normalize();

					GameManager.FireBullet(
						new Point((int)headPosition.X, (int)headPosition.Y),
						Vector2.Multiply(direction, GameManager.DifficultyConstants.BossCyberStruggHomingSpeed),
						0,
						3f,
						false,
						FollowCamera,
						new SpriteAnimation ("Default", true, 0.25f/3f, new string[] { "bullet15_0", "bullet15_1", "bullet15_0", "bullet15_2" }),
						new SpriteAnimation ("ImpactD", false, 0.25f/4f, new string[] { "impactD01", "impactD02", "impactD03", "impactD04", "impactD05" }),
						0,
						BulletType.Homing,
						false,
						2f,
						new Rectangle(
							0,
							0,
							6,
							6),
						5);

					if(GameManager.Difficulty >= GameManager.DiffMode.Easy)
					{
						GameManager.FireBullet(
							new Point((int)headPosition.X, (int)headPosition.Y),
							Vector2.Multiply(direction, GameManager.DifficultyConstants.BossCyberStruggHomingSpeed),
							0.5f,
							3f,
							false,
							FollowCamera,
							new SpriteAnimation ("Default", true, 0.25f/3f, new string[] { "bullet15_0", "bullet15_1", "bullet15_0", "bullet15_2" }),
							new SpriteAnimation ("ImpactD", false, 0.25f/4f, new string[] { "impactD01", "impactD02", "impactD03", "impactD04", "impactD05" }),
							0,
							BulletType.Homing,
							false,
							2f,
							new Rectangle(
								0,
								0,
								6,
								6),
							5);
					}
					if(GameManager.Difficulty >= GameManager.DiffMode.Hard)
					{
						GameManager.FireBullet(
							new Point((int)headPosition.X, (int)headPosition.Y),
							Vector2.Multiply(direction, GameManager.DifficultyConstants.BossCyberStruggHomingSpeed),
							1,
							3f,
							false,
							FollowCamera,
							new SpriteAnimation ("Default", true, 0.25f/3f, new string[] { "bullet15_0", "bullet15_1", "bullet15_0", "bullet15_2" }),
							new SpriteAnimation ("ImpactD", false, 0.25f/4f, new string[] { "impactD01", "impactD02", "impactD03", "impactD04", "impactD05" }),
							0,
							BulletType.Homing,
							false,
							2f,
							new Rectangle(
								0,
								0,
								6,
								6),
							5);
					}

					ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggHoming);
				}

				// Both clocks only advance while awake and alive; the branches above reset
				// fireTimer1 at the end of each attack.
				fireTimer1 += elapsed;
				fireTimer2 += elapsed;
			}
			else
			{
				// Asleep: waits at the start, keeps taking the wake scroll and holds AnimStat at
				// Boss1.
				WaitTimer += elapsed;

				// Get offset and then add it
				var defaultPlusOffset = DefaultPosition.Add(Offset);
				Position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);

				// Make work the scrolling
				camOffsetOnWake = GameManager.Level.CamScrollPosition;
				// Make starft animation on play
				AnimStat = AnimState.Boss1;
			}
		}

		/// <summary>
		/// Fires for common enemies and the composed ship; for other types it only copies isFiring.
		/// While Born, fireTimer1 is held at the fire rate, so a common enemy shoots on the very
		/// frame it leaves Born.
		/// </summary>
		private void UpdateWeaponry(GameTime _gameTime)
		{
			if(AnimStat == AnimState.Born)
			{
				fireTimer1 = SpriteSet.FireRate;
			}

			// Fire pattern 0: single fire bullets toward player when alive
			else if((Type == EntityType.EnemyCommon || Type == EntityType.EnemyCommonZoomIn))
			{
				if(IsAlive && fireTimer1 >= SpriteSet.FireRate)
				{
					isFiring = true;
					// By default bullets go straight along -X; AimPlayer replaces this with a unit
					// vector toward the targeted player.
					Vector2 fireDirection = new Vector2(-1, 0);
					if(SpriteSet.AimPlayer)
					{
						fireDirection = Vector2.Subtract(GameManager.Players[GameManager.GetTargetPlayer(Position, false)].Position, Position);
						fireDirection.Normalize();
					}
					// Speed is the set's bullet speed times the difficulty multiplier.
					fireDirection = Vector2.Multiply(fireDirection, SpriteSet.BulletSpeed * GameManager.DifficultyConstants.EnemiesCommonBulletSpeedMul);

					// The spawn point scales each BulletOffset component by the matching velocity
					// component: offset (8, 4) and velocity (-2, 0) spawn at X - 16, Y. Animations
					// whose name contains Bullet03 get a 2 × 16 box instead of 2 × 2.
					GameManager.FireBullet(
						new Point((int)(Position.X + SpriteSet.BulletOffset.X*fireDirection.X), (int)(Position.Y + SpriteSet.BulletOffset.Y*fireDirection.Y)),
						fireDirection,
						0,
						0,
						false,
						FollowCamera,
						SpriteSet.AnimBullet,
						SpriteSet.AnimImpact,
						SpriteSet.WeapSheetID,
						BulletType.Classic,
						false,
						2f,
						SpriteSet.AnimBullet.Name.Contains("Bullet03")?new Rectangle(0, 0, 2, 16):new Rectangle(0, 0, 2, 2),
						5);
					fireTimer1 = 0;
					ShmupGame.AudioManager.Play(SpriteSet.SoundFire);
				}

				// The cooldown keeps accumulating between shots.
				fireTimer1 += (float)_gameTime.ElapsedGameTime.TotalSeconds;
			}

			// Fire pattern: each parts of the entity shotting bullets slightly offsetted toward player
			else if (Type == EntityType.EnemyShipComposed)
			{
				// Parts from index 3 on are the turrets; each one shoots along its FireAngle from
				// UpdateComposed once its own timer reaches 2 s.
				for(int i = 3; i < Parts.Length; i++)
				{
					if(IsAlive && Parts[i].FireTimer >= 2f && Parts[i].Life > 0)
					{
						isFiring = true;
						Vector2 fireDirection = Vec2andAngleExtensions.GetVector2 (Parts[i].FireAngle);
						fireDirection.Normalize();
						fireDirection = Vector2.Multiply(fireDirection, SpriteSet.BulletSpeed * GameManager.DifficultyConstants.EnemiesCommonBulletSpeedMul);

						GameManager.FireBullet(
							new Point((int)(Parts[i].Position.X + SpriteSet.BulletOffset.X*fireDirection.X), (int)(Parts[i].Position.Y + SpriteSet.BulletOffset.Y*fireDirection.Y)),
							fireDirection,
							0,
							0,
							false,
							FollowCamera,
							SpriteSet.AnimBullet,
							SpriteSet.AnimImpact,
							SpriteSet.WeapSheetID,
							BulletType.Classic,
							false,
							2f,
							new Rectangle(0,0,2,2),
							5);
						// The next shot comes after 1.5 + (X % 64) / 64 s. X 96 gives 32 / 64 =
						// 0.5, so the timer restarts at 0 and waits 2 s; X 70 waits about 1.59 s.
						// Turrets at different X therefore fire at different times.
						Parts[i].FireTimer = -((Parts[i].Position.X%64f)/64f)+0.5f;
						ShmupGame.AudioManager.Play(Sounds.SoundBlaster2);
					}

					Parts[i].FireTimer += (float)_gameTime.ElapsedGameTime.TotalSeconds;
				}
			}

			wasFiring = isFiring;
		}

		/// <summary>
		/// Moves a position along Path using the given index and velocity; the head passes its own
		/// fields and the dragon parts pass theirs. Targets are DefaultPosition plus Offset plus
		/// the waypoint, shifted by the scroll gained since waking for camera-following entities.
		/// Speed is a distance per call, scaled by difficulty except for the composed ship.
		/// </summary>
		private void MoveOnPath(ref int _pathID, ref Vector2 _position, ref Vector2 _velocity, Point _defaultPos)
		{
			var defaultPlusOffset = _defaultPos.Add(Offset);
			var speed = Speed * GameManager.DifficultyConstants.EnemiesCommonSpeedMul;

			if(Type == EntityType.EnemyShipComposed)
				speed = Speed;

			if(FollowCamera)
			{
				// Camera-following paths are shifted right by the scroll gained since waking, so
				// the waypoints move with the screen.
				defaultPlusOffset.X += GameManager.Level.CamScrollPosition - camOffsetOnWake;
			}

			if(behaviorState == BehaviorState.Zero)
			{
				// First call: snap to the start point and go straight to waypoint walking.
				_position = new Vector2(defaultPlusOffset.X, defaultPlusOffset.Y);
				behaviorState = BehaviorState.PathPoints;
			}
			else if(behaviorState == BehaviorState.StartOffset)
			{
				// Glides toward the current waypoint at speed. Once within one step it does not
				// snap; it switches to PathPoints and targets the next index, which then finishes
				// the approach.
				var pathPlusOffset = defaultPlusOffset.Add(Path[_pathID]);
				var nextPoint = new Vector2(pathPlusOffset.X, pathPlusOffset.Y);

				var direction = Vector2.Subtract(nextPoint, _position);
				if(Vector2.Distance(_position, nextPoint) > speed)
				{
					direction.Normalize();
					_velocity = Vector2.Multiply(direction, speed);
					_position = _position + _velocity;
				}
				else
				{
					behaviorState = BehaviorState.PathPoints;
					_pathID++;
				}
			}
			else if(behaviorState == BehaviorState.PathPoints)
			{
				// Spends the whole speed across as many waypoints as it reaches. Example: speed 3,
				// next point 1 away, the one after 5 away: move 1 and advance, then move the
				// remaining 2 toward the following point.
				float travelled = 0;

				if(FollowCamera)
				{
					// Carries the position along with this frame's scroll before walking.
					_position.X += GameManager.Level.CameraScrollFrameValue;
				}

				// At speed 0 the entity stays where it is.
				if(speed > 0)
				{
					while(travelled < speed)
					{
						var pathPlusOffset = defaultPlusOffset.Add(Path[_pathID]);
						var nextPoint = new Vector2(pathPlusOffset.X, pathPlusOffset.Y);

						var direction = Vector2.Subtract(nextPoint, _position);
						var distance = direction.Length();
						
						if(distance > speed - travelled)
						{
							direction.Normalize();
							_velocity = Vector2.Multiply(direction, speed - travelled);
							_position = _position + _velocity;
							travelled += (speed-travelled);
							break;
						}
						else if(_pathID == Path.Length-1)
						{
							direction.Normalize();
							_velocity = Vector2.Multiply(direction, distance);
							_position = _position + _velocity;
							travelled = speed;
							behaviorState = BehaviorState.End;
							break;
						}
						

						// Skips normalizing a zero vector, which would give NaN components; the
						// index still advances.
						if(distance != 0)
						{
							direction.Normalize();
							_velocity = Vector2.Multiply(direction, distance);
							_position = _position + _velocity;
						}

						_pathID++;
						travelled += distance;
					}
				}
			}
			else if(behaviorState == BehaviorState.End)
			{
				// Looping restarts the wait with the negative default time, so the entity pauses
				// and then glides back to the first waypoint.
				if(MyBehavior.LoopPath)
				{
					_pathID = 0;
					WaitTimer = DefaultWaitTime;
					behaviorState = BehaviorState.StartOffset;
				}
				else if(MyBehavior.FollowPlayerX && AnimStat == AnimState.Move)
				{
					// Moves toward the targeted player's X by at most speed: X 100, player at 90
					// and speed 2 give X 98.
					var direction = _position.X - GameManager.Players[GameManager.GetTargetPlayer(Position, false)].Position.X;
					if(direction != 0)
					{
						direction = MathHelper.Clamp(-direction, -speed, speed);
						_position = _position + new Vector2(direction, 0);
					}
				}
				// Checked separately from the branches above, so Y tracking can also run on a
				// frame that loops.
				if(MyBehavior.FollowPlayerY && AnimStat == AnimState.Move)
				{
					var direction = _position.Y - GameManager.Players[GameManager.GetTargetPlayer(Position, false)].Position.Y;
					if(direction != 0)
					{
						direction = MathHelper.Clamp(-direction, -speed, speed);
						_position = _position + new Vector2(0, direction);
					}
				}
			}
		}

		/// <summary>
		/// Draws in screen space by subtracting CamScrollPosition from X. Pickups bob, plain
		/// animations stop showing when finished, and other types draw until their death animation
		/// ends. Dragon and virus parts go behind the body, composed and cyber parts on top. The
		/// cyber boss is wrapped in a deform shader while it is still waiting.
		/// </summary>
		public void Draw(GameTime _gameTime)
		{
			if(((Type == EntityType.UltraCannon) && (IsConnectToPlayer)))
				return;

			SpriteEffects entityEffects = (int)direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

			// Over-coloured on hit case
			Color col = RenderingManager.ColorHud0;
			// Hit tint while HitTimer is positive; otherwise the HUD colour.
			if (HitTimer > 0.0f)
				col = new Color(1f, 0.8f, 0.8f);

			Vector2 p = Position;

			if(SpriteSet.AnimMove != null)
			{
			if(SpriteSet.AnimMove.Name.Contains("EnemyJ01"))
			{
				// Sprites whose move animation name contains EnemyJ01 are drawn 5 px higher.
				p.Y -= 5;
			}}

			if (Type == EntityType.PowerUp)
			{
				// Stationnary up-down force
				var floatEnt = new Point((int)p.X, (int)p.Y).Add(new Point(0, (int)Math.Round(1 * Math.Cos((p.X+p.Y)+_gameTime.TotalGameTime.TotalSeconds*5), 0, MidpointRounding.ToEven)));
				// The bob offset is cos((X + Y) + 5t) rounded half to even, so only -1, 0 or 1 px:
				// 0.5 rounds to 0 and 0.6 to 1.
				if(spritePOW.Animation != null)
					spritePOW.Draw(_gameTime, new Vector2(floatEnt.X - GameManager.Level.CamScrollPosition, floatEnt.Y), angle, entityEffects, RenderingManager.ColorHud0, GameManager.GameState == GameManager.GState.Pause);
			}
			else if (Type == EntityType.Animation)
			{
				if(!spriteEntity.IsOver)
					spriteEntity.Draw(_gameTime, new Vector2(p.X - GameManager.Level.CamScrollPosition, p.Y), angle, entityEffects, RenderingManager.ColorHud0, GameManager.GameState == GameManager.GState.Pause);
			}
			else
			{
				// The body stays visible until its death animation has played out.
				if(AnimStat != AnimState.Die || !spriteEntity.IsOver)
				{
					// Draw parts from behind
					if(Life > 0 && Parts != null)
					{
						if(Type == EntityType.BossDragon || Type == EntityType.EnemyVirus)
						{
							// Drawn from last to first, so parts nearer the head are drawn over
							// those further down the chain.
							for (int i = Parts.Length - 1; i >= 0; i--)
							{
								Parts[i].Draw(_gameTime, entityEffects, GameManager.GameState == GameManager.GState.Pause);
							}
						}
					}

					// The shader setup must come before the body draw; EndDrawWithBossShader below
					// closes it after the parts are drawn.
					if (Type == EntityType.BossCyberStrugg && WaitTimer < 0)
					{
						// Draw the shader !
						RenderingManager.PrepareDrawBossDeformShader();
					}

					// zoom scales the body only; parts are drawn at their own scale.
					spriteEntity.Draw(_gameTime, new Vector2(p.X - GameManager.Level.CamScrollPosition, p.Y), new Vector2(zoom), angle, entityEffects, col, GameManager.GameState == GameManager.GState.Pause);

					if (Type == EntityType.UltraCannon)
					{
						spritePOW.Draw(_gameTime, new Vector2(p.X - 8f - GameManager.Level.CamScrollPosition, p.Y-11), angle, entityEffects, RenderingManager.ColorHud0, GameManager.GameState == GameManager.GState.Pause);
					}

				}

				// Draw parts correctly
				if(Parts != null)
				{
					if(Type == EntityType.EnemyShipComposed)
					{
						for(int i = 0; i < Parts.Length; i++)
						{
							Parts[i].Draw(_gameTime, entityEffects, GameManager.GameState == GameManager.GState.Pause);
						}
					}
					else if (Type == EntityType.BossCyberStrugg)
					{
						for(int i = 0; i < Parts.Length; i++)
						{
							// Head
							if(i == 0)
							{
								// Only part 0 gets the hit tint.
								Parts[i].Draw(_gameTime, entityEffects, col, GameManager.GameState == GameManager.GState.Pause);
							}
							// Blue bar dirty
							else if(i == 4)
							{
								// The beam part is drawn only during the laser's firing phase.
								if(AnimStat == AnimState.Boss4)
								{
									Parts[i].Draw(_gameTime, entityEffects, GameManager.GameState == GameManager.GState.Pause);
								}
							}
							else
							{
								Parts[i].Draw(_gameTime, entityEffects, GameManager.GameState == GameManager.GState.Pause);
							}
						}
					}
				}
			}

			if (Type == EntityType.BossCyberStrugg && WaitTimer < 0)
			{
				// Both parameters are clamped from WaitTimer. At -3 the first is -1 and the second
				// 1.025; at -0.5 both are 0.
				RenderingManager.EndDrawWithBossShader (
					Math.Max(-3, Math.Min(0, WaitTimer + 2)),
					Math.Max(0, -Math.Max(-1.025f, WaitTimer + 0.85f)));
			}
		}

		/// <summary>
		/// Restores the live state from the Default* fields so the entity can spawn again: asleep
		/// with a negative wait, full life, spawn type and position, first waypoint and the
		/// behavior's own path, which the dragon may have replaced. Turret sprite sets start in the
		/// Turret state. Parts are reset through their own Default; zoom is not touched here and is
		/// set by TurnOn.
		/// </summary>
		public void Default()
		{
			IsActive = false;
			IsAlive = true;
			HasLived = false;
			Life = DefaultLife;

			Offset = DefaultOffset;
			Position = new Vector2(DefaultPosition.X + Offset.X, DefaultPosition.Y + Offset.Y);
			Type = DefaultType;

			behaviorState = BehaviorState.Zero;
			// Both turret sprite sets start aiming, which sends UpdateCommon to its angle-based
			// frames.
			if(SpriteSet.GetType() == typeof(SpriteSetEnemyC01) || SpriteSet.GetType() == typeof(SpriteSetEnemyC02))
			{
				AnimStat = AnimState.Turret;
			}
			else
			{
				AnimStat = AnimState.Idle;
			}

			WaitTimer = -Math.Abs (DefaultWaitTime);
			camOffsetOnWake = 0;

			if (SpriteSet.AnimIdle != null) {
				spriteEntity.PlayAnimation (SpriteSet.AnimIdle);
			} else {
				spriteEntity.PlayAnimation (SpriteSet.AnimMove);
			}

			pathID = 0;
			pathLoop = 0;
			angle = 0;
			isFiring = false;
			wasFiring = false;
			fireTimer1 = 0;
			fireTimer2 = 0;

			powTimer = 0;
			IsConnectToPlayer = false;
			ConnectedPlayerID = 0;

			if(Parts != null)
			{
				for(int i = 0; i < Parts.Length; i++)
				{
					Parts[i].Default();
				}
			}

			Path = MyBehavior.PathPoints;
		}

		/// <summary>
		/// Returns 0 when invincible or already dead. A hit the entity survives starts the hit tint
		/// and returns 5, or 500 for a cyber boss hit above 500 damage. A killing hit returns
		/// Points. Example: life 10 and damage 3 leave 7 and return 5; damage 12 leaves -2 and
		/// returns Points.
		/// </summary>
		public int Hurt(int _damage)
		{
			if(!IsInvincible)
			{
				if(Life > 0)
				{
					Life -= _damage;
					if (Life > 0)
					{
						HitTimer = MaxHitTime;

						// Screen flash at weak point hit
						if(Type == EntityType.BossDragon)
						{
							GameManager.FlashScreen(Color.Red*0.1f, 0.15f);
						}
						if(Type == EntityType.BossCyberStrugg)
						{
							// Big hit
							if(_damage > 500)
							{
								ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggHurt2);
								// Big hits return early, so the impact sound is not played.
								return 500;
							}

							// High-Pitched
							if(GameManager.StateTimer%5 > 4.65f)
							{
								// Extra cry only while StateTimer modulo 5 is above 4.65, about 7
								// % of the time.
								ShmupGame.AudioManager.Play(Sounds.SoundBossCyberStruggHurt1);
							}

							// Occasional hit
							ShmupGame.AudioManager.Play(SpriteSet.SoundImpact);
						}
						// Otherwise, simple hit
						else
						{
							ShmupGame.AudioManager.Play(SpriteSet.SoundImpact);
						}
						return 5; // Damage to player
					}
					else
					{
						// Counted once per kill: only a hit that takes Life from positive to zero
						// or below reaches this branch.
						GameManager.countMonsters++;

						if(Type == EntityType.EnemyCommonZoomIn)
						{
							GameManager.FlashScreen(RenderingManager.ColorHud0*0.15f, 1);
							GameManager.CreateExplosions(2, 0.3f, BoundingRectangleFullLocal);
						}
						else if((Type == EntityType.BossCyberStrugg))
						{
							GameManager.FlashScreen(Color.LightYellow*15, 2);
							GameManager.CreateExplosions(10, 8, new Rectangle(45*4, 64, 50*4, 140));
							GameManager.Level.SetEntAsBoss(-1); // -1 clear boss warning
						}

						ShmupGame.AudioManager.Play(SpriteSet.SoundDie);
						// Life is left at or below zero, so the update routines pick up the death
						// on the next frame.
						return Points; // Points to add to player score
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Attaches the entity for UpdateUltraCannon and hides it in Draw.
		/// </summary>
		public void ConnectToPlayer(int _playerID)
		{
			IsConnectToPlayer = true;
			ConnectedPlayerID = _playerID;
		}

		/// <summary>
		/// Detaches it, starts a 1.5 s wait that UpdateUltraCannon counts up, and moves the cannon
		/// by (-9, +3) from where it was pinned.
		/// </summary>
		public void UnconnectPlayer()
		{
			IsConnectToPlayer = false;
			WaitTimer = -1.5f;
			Position = new Vector2 (Position.X - 9, Position.Y + 3);
		}

		/// <summary>
		/// Starts the wake countdown from the negative default wait; the per-type update counts it
		/// up to 0. The cyber boss also triggers the warning screen, and zoom-in enemies start at
		/// half size.
		/// </summary>
		public void TurnOn() {
			IsActive = true;
			HasLived = true;
			WaitTimer = DefaultWaitTime;

			if(Type == EntityType.BossCyberStrugg)
			{
				GameManager.WarningScreen();
				ShmupGame.AudioManager.Play(Sounds.SoundWarning);
			}
			else if (Type == EntityType.EnemyCommonZoomIn)
			{
				zoom = 0.5f;
			}

			ShmupGame.AudioManager.Play(SpriteSet.SoundBorn);
		}

		/// <summary>
		/// Marks the entity inactive; for the cyber boss it also ends the level.
		/// </summary>
		public void TurnOff() {
			IsActive = false;

			if(Type == EntityType.BossCyberStrugg)
			{
				GameManager.Level.ExitLevel();
			}
		}
	}
}

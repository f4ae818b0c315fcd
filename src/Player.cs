/*
 * Runs one player ship for its whole life in the level: spawn cinematic, steering, shooting,
 * bombing, dodging, linking to an UltraCannon entity, dying and respawning, plus every sprite
 * drawn around the ship. The constructor runs LoadContent, which builds the shared animations, and
 * then Reset, which sets the spawn state; SetColor later builds the ship and capsule frame sets
 * for the chosen colour. Each frame, Update reads input through GetInput, then runs UpdateWeaponry
 * before UpdatePhysics, places the orbiting capsules, advances the explosion pool and steps the
 * AnimState machine; Draw renders from the same fields. Several values are written in Update and
 * read in Draw: timer, zoom, cinematicOffset, fireTimeA, fireTimeB, shadowPositions and
 * capsulePositions. The class reads and writes shared level state directly through
 * GameManager.Level entities and the GameManager.Bullets array.
 */
#region Using Statements

#region System

using System;

#endregion

#region Xna

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

#endregion

namespace Shmup_GL
{

    /// <summary>
    ///     Player ship.
    /// </summary>
    public class Player
    {
        // External components.
        public ShmupGame game;

        /// <summary>
        /// Hull sprite; its animation is swapped by the AnimState machine in Update and by
        /// KilledBy, and Draw scales it by zoom.
        /// </summary>
        private SpriteAnimated spriteShip;

        /// <summary>
        /// The ship animations below are only built by SetColor, which picks one of two frame sets;
        /// LoadContent does not create them.
        /// </summary>
        private SpriteAnimation animUpToDown;
        private SpriteAnimation animUpToIdle;
        private SpriteAnimation animDownToUp;
        private SpriteAnimation animDownToIdle;
        private SpriteAnimation animIdle;
        private SpriteAnimation animIdleToUp;
        private SpriteAnimation animIdleToDown;
        private SpriteAnimation animDodge;
        private SpriteAnimation animDie;
        private SpriteAnimation animIntro;

        /// <summary>
        /// Reactor flame behind the hull; Update picks one of the three reactor animations below
        /// each frame from horizontal input.
        /// </summary>
        private SpriteAnimated spriteReactor;

        private SpriteAnimation animReactorIdle;
        private SpriteAnimation animReactorForward;
        private SpriteAnimation animReactorBackward;

        /// <summary>
        /// Holds capsuleQuant + 2 muzzle sprites; all of them are restarted on each A shot, but
        /// Draw only renders entries 0 and 1.
        /// </summary>
        private SpriteAnimated[] spriteMuzzle;

        /// <summary>
        /// One non-looping flash per weapon level, indexed directly by powWeapon (0 to 3).
        /// </summary>
        private SpriteAnimation[] animMuzzleFlash;

        /// <summary>
        /// Shows the powBubble shield: animShield1 while one hit is left, animShield2 while two are
        /// left.
        /// </summary>
        private SpriteAnimated spriteShield;

        private SpriteAnimation animShield1;
        private SpriteAnimation animShield2;

        /// <summary>
        /// One-shot effect played at the ship's position, either the POW throw or the UltraCannon
        /// disconnect; Draw renders it every frame regardless of state.
        /// </summary>
        private SpriteAnimated spriteEffect;

        private SpriteAnimation animEffectPOWthrow;
        private SpriteAnimation animEffectUCDisconnect;

        /// <summary>
        /// Fixed pool of 16 explosion sprites; a slot counts as free when its animation is over or
        /// it has never been given one.
        /// </summary>
        private SpriteAnimated[] spriteExplosions;

        private SpriteAnimation animExplosion;

        // Explosion variable.
        private int expAmount;
        /// <summary>
        /// expTimer is the remaining spawn window set by CreateExplosions, and expLastSpawn is the
        /// delay before UpdateExplosions may start the next explosion.
        /// </summary>
        private float expTimer;
        private float expDuration;
        private float expLastSpawn;

        // Animation variables.
        private AnimState animState = AnimState.Idle;

        /// <summary>
        /// Seconds accumulated by Update on every frame; Reset sets it to -1 so the intro ends when
        /// it climbs back to 0, and KilledBy sets it to 0 to drive the death zoom.
        /// </summary>
        private float timer;
        /// <summary>
        /// Player slot, 0 or 1; it selects the gamepad, the colour set, the spawn height, the
        /// shield start frame, the capsule orbit phase and the death counter.
        /// </summary>
        private int index;

        /// <summary>
        /// True during the death countdown that KilledBy starts; once deathTimer falls to 0 or
        /// below, Update asks the level to respawn this player.
        /// </summary>
        public bool IsDying
        {
            get { return deathTimer > 0; }
        }

        /// <summary>
        /// Scale passed to the hull draw: Reset sets 1.5, the intro eases it down to 1, and the
        /// death state grows it back toward 1.5.
        /// </summary>
        private float zoom = 1;

        // Movement variables.
        public bool HasMoved;

        /// <summary>
        /// Die and Intro both stop UpdateWeaponry and UpdatePhysics in Update; Up and Down only
        /// pick the banking animations and the muzzle offsets in Draw.
        /// </summary>
        private enum AnimState
        {
            Idle = 0,
            Up = 1,
            Down = 2,
            Dodge = 3,
            Intro = 4,
            Die = 5
        }

        // Miscellaneous variables.
        public bool IsAlive;

        /// <summary>
        /// Set to 2 seconds by KilledBy and counted down only in Update's not-alive branch.
        /// </summary>
        private float deathTimer;
        public int Lives;
        public int Score;
        /// <summary>
        /// Set by UpdatePhysics when the hitbox overlaps world geometry; Update turns it into a
        /// KilledBy call once the level has run for more than one second.
        /// </summary>
        public bool HasCollision;
        /// <summary>
        /// Rebuilt every Update from invincibleTimer; KilledBy only plays an impact sound while it
        /// is true.
        /// </summary>
        public bool IsInvincible;
        private float invincibleTimer;

        /// <summary>
        /// IsDodging is requested by GetInput, and wasDodging latches after a dodge ends until the
        /// X button is released, so one press gives at most one dodge.
        /// </summary>
        public bool IsDodging;
        private bool wasDodging;
        private float dodgeTimer;
        /// <summary>
        /// A dodge ends once dodgeTimer reaches DODGEMAXTIMER - 0.05, which is 0.95 seconds.
        /// </summary>
        private const float DODGEMAXTIMER = 1.0f;

        /// <summary>
        /// Set by GetInput on the Y button and consumed on the next alive Update, which clears it
        /// whether or not a POW was stored.
        /// </summary>
        private bool isThrowing;
        private float throwTimer;

        // POW capsules.
        public int POWWeapon
        {
            get { return powWeapon; }
        }

        public int POWSpeed
        {
            get { return powSpeed; }
        }

        public int POWCapsules
        {
            get { return powCapsules; }
        }

        public int POWBubble
        {
            get { return powBubble; }
        }

        /// <summary>
        /// Three slots holding level entity IDs of collected weapon POWs (power-up ID 2), with -1
        /// for an empty slot; throwing and respawning both remove the highest filled slot first.
        /// </summary>
        private int[] throwIDs;

        /// <summary>
        /// UltraCannonEntityID indexes GameManager.Level.Entities; ultraCannonFirstShoot picks the
        /// start sound over the loop sound; ultraCannonDistance is the beam length in pixels ahead
        /// of the ship; ultraCannonTimer counts seconds since the last reported hit.
        /// </summary>
        public bool IsUltraCannonConnected;
        public int UltraCannonEntityID;
        private bool ultraCannonFirstShoot;
        private int ultraCannonDistance;
        private float ultraCannonTimer;

        /// <summary>
        /// World coordinates: X includes the camera scroll, so every draw call subtracts
        /// CamScrollPosition to get the screen position.
        /// </summary>
        public Vector2 Position;
        public Vector2 Velocity;

        /// <summary>
        /// Base speed in pixels per second; UpdatePhysics uses 80 + 15 * powSpeed, so powSpeed 2
        /// gives 110.
        /// </summary>
        private const float MoveAcceleration = 80;

        /// <summary>
        /// Each axis is -1, 0 or 1, written by GetInput.
        /// </summary>
        private Vector2 movement;

        /// <summary>
        /// CinematicMode blocks all input in GetInput; cinematicOffset is added to every drawn
        /// position, sliding the ship in during the intro and drifting it away during death.
        /// </summary>
        public bool CinematicMode;
        private Vector2 cinematicOffset;

        private const float AccelerometerScale = 1.5f;

        private const Buttons FireAButton = Buttons.A;
        private const Buttons FireBButton = Buttons.B;
        private const Buttons DodgeButton = Buttons.X;

        /// <summary>
        /// For weapon level w the capsule bullet is entry 2w and the main bullet is entry 2w+1,
        /// except level 3, which uses 12 and 13; entries 9 to 11 are the laser's rear shots and
        /// entry 14 is the UltraCannon shot.
        /// </summary>
        private SpriteAnimation[] animBullets;
        /// <summary>
        /// Entries 0 to 3 are the impacts for weapon levels 0 to 3; entry 4 is the single-frame
        /// impact used by UltraCannon shots.
        /// </summary>
        private SpriteAnimation[] animImpacts;

        /// <summary>
        /// wasFiringA holds the previous frame's IsFiringA so a fresh press fires at once;
        /// fireTimeA counts seconds since the last A shot and also times the muzzle flash and the
        /// UltraCannon beam.
        /// </summary>
        public bool IsFiringA;
        private bool wasFiringA;
        private float fireTimeA;
        /// <summary>
        /// Minimum seconds between A shots for weapon levels 0 to 3, with entry 4 for the
        /// UltraCannon; it stays all zero until UpdateWeaponry fills it on the first A shot.
        /// </summary>
        private float[] fireRates;

        /// <summary>
        /// The B button launches a bomb; fireRateB is the 1.5 second cooldown and fireTimeB counts
        /// seconds since the last launch.
        /// </summary>
        public bool IsFiringB;
        private bool wasFiringB;
        private float fireTimeB;
        private float fireRateB;

        /// <summary>
        /// BombInUse stays true from launch until fireTimeB passes fireRateB; bombDetonate marks a
        /// launch whose blast is due 0.5 seconds later; nextLaserID cycles 0, 1, 2, 3 through the
        /// laser's four rear-shot patterns.
        /// </summary>
        public bool BombInUse;
        private bool bombDetonate;
        private int nextLaserID;

        /// <summary>
        /// Ranges kept by PowerUp: powWeapon 0 to 3, powSpeed 0 to 2, powCapsules 0 to 4
        /// (capsuleQuant) and powBubble 0 to 2.
        /// </summary>
        private int powWeapon;
        private int powSpeed;
        private int powCapsules;
        private int powBubble;
        private int capsuleQuant;

        private SpriteAnimated[] spriteCapsules;
        private SpriteAnimation animCapsule;
        /// <summary>
        /// World positions of the orbiting capsules, recomputed each Update and used both as bullet
        /// origins and as draw positions.
        /// </summary>
        private Point[] capsulePositions;
        /// <summary>
        /// Trail of past screen positions, newest first, shifted by one entry every Update and read
        /// by Draw for the speed shadows.
        /// </summary>
        private Point[] shadowPositions;

        /// <summary>
        /// Offsets the fixed local box by the truncated position: at Position (100.7, 50.2) the
        /// result is X 88, Y 46, width 20, height 7.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int) Position.X + localBounds.X;
                int top = (int) Position.Y + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        /// <summary>
        /// Hitbox relative to Position, spanning X from -12 to +8 and Y from -4 to +3.
        /// </summary>
        private Rectangle localBounds;
        /// <summary>
        /// Scratch hitbox rebuilt before each FireBullet call and passed along with it.
        /// </summary>
        private Rectangle thisRect;

        /// <summary>
        ///     Class constructor.
        /// </summary>
        public Player(ShmupGame _game, int _index, Point _position)
        {
            // LoadContent has to run before Reset, because Reset plays animations on sprites that
            // LoadContent configures.
            this.game = _game;
            this.index = _index;

            this.LoadContent();
            this.Reset(_position);
        }

        /// <summary>
        /// Builds the animations shared by both colours, sizes the capsule, muzzle and shadow
        /// arrays, and starts the idle animations; hull animations and the capsule colour come from
        /// SetColor.
        /// </summary>
        public void LoadContent()
        {
            // Load animations.
            this.animReactorIdle = new SpriteAnimation("reactor", true, 0.085f, new[]
            {
                "reactor01",
                "reactor02",
                "reactor03"
            });

            this.animReactorForward = new SpriteAnimation("reactorFwd", true, 0.085f, new[]
            {
                "reactor02",
                "reactor04"
            });

            this.animReactorBackward = new SpriteAnimation("reactorBwd", true, 0.085f, new[]
            {
                "reactor03",
                "reactor05"
            });

            // Two-frame, non-looping flashes, one per weapon level, so a flash restarted on each
            // shot plays once and stops.
            this.animMuzzleFlash = new[]
            {
                new SpriteAnimation("muzzleA", false, 0.041666668f, new[]
                {
                    "muzzleA02",
                    "muzzleA01"
                }),
                new SpriteAnimation("muzzleB", false, 0.041666668f, new[]
                {
                    "muzzleB02",
                    "muzzleB01"
                }),
                new SpriteAnimation("muzzleC", false, 0.041666668f, new[]
                {
                    "muzzleC02",
                    "muzzleC01"
                }),
                new SpriteAnimation("muzzleD", false, 0.041666668f, new[]
                {
                    "muzzleD02",
                    "muzzleD01"
                })
            };

            this.animShield1 = new SpriteAnimation("shield1", true, 0.041666668f, new[]
            {
                "shield00",
                "shield01",
                "shield02",
                "shield03",
                "shield04"
            });

            this.animShield2 = new SpriteAnimation("shield2", true, 0.041666668f, new[]
            {
                "shield10",
                "shield11",
                "shield12",
                "shield13",
                "shield14"
            });

            this.animEffectPOWthrow = new SpriteAnimation("POWthrow", false, 0.041666668f, new[]
            {
                "pow_throw0",
                "pow_throw1",
                "pow_throw2",
                "pow_throw3",
                "pow_throw4",
                "pow_throw5",
                "empty"
            });

            this.animEffectUCDisconnect = new SpriteAnimation("UCDisconnect", false, 0.05f, new[]
            {
                "UC_disconnect0",
                "UC_disconnect1",
                "UC_disconnect2",
                "UC_disconnect3",
                "UC_disconnect4",
                "empty"
            });

            // Initialize explosions.
            this.spriteExplosions = new SpriteAnimated[16];
            // Fills the pool so UpdateExplosions and Draw can read IsOver and Animation on every
            // slot.
            for (int i = 0; i < 16; i++)
            {
                this.spriteExplosions[i] = new SpriteAnimated();
            }

            // Nine frames at 0.045 seconds give a 0.405 second explosion, which UpdateExplosions
            // uses to space its spawns.
            this.animExplosion = new SpriteAnimation("explosion", false, 0.045f, new[]
            {
                "explosionB01",
                "explosionB02",
                "explosionB03",
                "explosionB04",
                "explosionB05",
                "explosionB06",
                "explosionB07",
                "explosionB08",
                "explosionB09"
            });

            // The hitbox is 20 by 7 pixels, much smaller than the hull sprite.
            this.localBounds = new Rectangle(-12, -4, 20, 7);

            this.animImpacts = new[]
            {
                new SpriteAnimation("Impact_01", false, 0.045f, new[]
                {
                    "impact01",
                    "impact02",
                    "impact03",
                    "impact04",
                    "impact05",
                    "impact06",
                    "impact07"
                }),
                new SpriteAnimation("ImpactC", false, 0.045f, new[]
                {
                    "impactC01",
                    "impactC02",
                    "impactC03",
                    "impactC04",
                    "impactC05",
                    "impactC06",
                    "impactC07",
                    "impactC08",
                    "impactC09"
                }),
                new SpriteAnimation("ImpactE", false, 0.045f, new[]
                {
                    "impactE01",
                    "impactE02",
                    "impactE03",
                    "impactE04"
                }),
                new SpriteAnimation("ImpactF", false, 0.033333335f, new[]
                {
                    "impactF01",
                    "impactF02"
                }),
                new SpriteAnimation("Empty", false, 0.01f, new[]
                {
                    "empty"
                }),
            };

            // Only the laser's rear shots (entry 5) and the UltraCannon shot (entry 14) have more
            // than one frame; the others are still sprites.
            this.animBullets = new[]
            {
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet02"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet01"
                }),
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet08"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet04"
                }),
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet09"
                }),
                new SpriteAnimation("Default", false, 0.0625f, new[]
                {
                    "bullet06_4",
                    "bullet06_3",
                    "bullet06_2",
                    "bullet06_0",
                    "bullet06_1",
                    "bullet06_0",
                    "bullet06_1",
                    "bullet06_2",
                    "bullet06_3",
                    "bullet06_3",
                    "bullet06_4"
                }),
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet10"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet07"
                }),
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet12"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet13"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet12_0"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet12"
                }),
                new SpriteAnimation("CapsuleBullets", false, 1f, new[]
                {
                    "bullet14_0"
                }),
                new SpriteAnimation("Default", false, 1f, new[]
                {
                    "bullet14"
                }),
                new SpriteAnimation("UltraCannon", true, 0.041666668f, new[]
                {
                    "bulletUC_6",
                    "bulletUC_7"
                })
            };

            // Init fire rates array.
            this.fireRates = new float[5];

            // Init capsules.
            this.capsuleQuant = 4;
            // Two muzzle sprites for the ship itself plus one per possible capsule.
            this.spriteMuzzle = new SpriteAnimated[this.capsuleQuant + 2];

            // Capsule sprites and positions cover all four slots even when fewer capsules are
            // held; Update parks unused slots on the ship.
            this.spriteCapsules = new SpriteAnimated[this.capsuleQuant];
            this.capsulePositions = new Point[this.capsuleQuant];
            this.animCapsule = new SpriteAnimation("capsuleIdle", true, 0.041666668f, new[]
            {
                "capsuleP100"
            });

            // Twelve entries; Draw reads only indices 3 and 7, so the shadows lag 4 and 8 frames
            // behind the ship.
            this.shadowPositions = new Point[3 * 2 * 2];

            // Apply start animations.
            this.spriteReactor.PlayAnimation(this.animReactorIdle, RenderingManager.GameSheets[0]);

            this.spriteShield.PlayAnimation(this.animShield1, RenderingManager.GameSheets[0]);
            // Player 0 starts the shield on frame 0 and player 1 on frame 3.
            this.spriteShield.SetExplicitFrame(this.index * 3);

            this.spriteEffect.PlayAnimation(this.animEffectPOWthrow, RenderingManager.GameSheets[0]);

            for (int i = 0; i < this.capsuleQuant + 2; i++)
            {
                this.spriteMuzzle[i].PlayAnimation(this.animMuzzleFlash[0], RenderingManager.GameSheets[0]);
            }

            for (int i = 0; i < this.capsuleQuant; i++)
            {
                this.spriteCapsules[i].PlayAnimation(this.animCapsule, RenderingManager.GameSheets[0]);
            }
        }

        /// <summary>
        ///     Resets this player to his first living state.
        /// </summary>
        public void Reset(Point _position, bool _newLife)
        {
            // With timer at -1 the intro lasts about one second of Update time, and invincibility
            // lasts 2 seconds, counted only once HasMoved is true because Update returns before
            // the countdown otherwise.
            this.timer = -1.0f;
            this.invincibleTimer = 2;
            this.IsInvincible = true;
            this.fireTimeA = 0f;
            // Starting fireTimeB equal to fireRateB makes the bomb available at once and hides the
            // bomb indicator, which Draw shows only while fireTimeB is below fireRateB.
            this.fireTimeB = this.fireRateB = 1.5f;
            this.IsDodging = false;
            this.dodgeTimer = 0f;
            this.isThrowing = false;
            this.throwTimer = 0f;
            this.BombInUse = false;
            this.bombDetonate = false;
            this.nextLaserID = 0;
            this.zoom = 1.5f;

            this.IsUltraCannonConnected = false;

            // The two players spawn 24 pixels apart: player 0 at Y - 12, player 1 at Y + 12.
            this.Position = new Vector2(_position.X,
                _position.Y - 12 + (24 * this.index));
            this.Velocity = Vector2.Zero;

            this.IsAlive = true;
            this.HasCollision = false;

            // _newLife false means a fresh game that reloads every value from the difficulty
            // constants; true means a respawn that keeps lives and score and only subtracts death
            // penalties.
            if (!_newLife)
            {
                // Load difficulty POW parameters.
                this.powWeapon = GameManager.DifficultyConstants.PlayerStartPOWWeapon;
                this.powSpeed = 0;
                // Only Arcade mode starts with capsules; every other mode starts with none.
                if (GameManager.GameMode == GameManager.GMode.Arcade)
                {
                    this.powCapsules = GameManager.DifficultyConstants.PlayerStartPOWCapsules;
                }
                else
                {
                    this.powCapsules = 0;
                }

                this.HasMoved = false;

                // A new array drops any POW IDs stored in an earlier game.
                this.throwIDs = new int[3];
                for (int i = 0; i < this.throwIDs.Length; i++)
                {
                    this.throwIDs[i] = -1;
                }

                this.Lives = GameManager.DifficultyConstants.PlayerArcadeLives;
                this.Score = 0;
            }
            else
            {
                // Apply POW transition.
                this.powWeapon = Math.Max(0, this.powWeapon - GameManager.DifficultyConstants.PlayerDeathSubPOWWeapon);
                // Each penalty is clamped at zero: a weapon level of 1 with a penalty of 2 becomes
                // 0, not -1.
                this.powSpeed = Math.Max(0, this.powSpeed - GameManager.DifficultyConstants.PlayerDeathSubPOWSpeed);
                this.powCapsules = Math.Max(0,
                    this.powCapsules - GameManager.DifficultyConstants.PlayerDeathSubPOWCapsule);
                this.HasMoved = true;
                // Only the highest filled slot is cleared, so a death loses exactly one stored POW
                // and the rest stay throwable.
                for (int i = this.throwIDs.Length - 1; i >= 0; i--)
                {
                    if (this.throwIDs[i] != -1)
                    {
                        this.throwIDs[i] = -1;
                        break;
                    }
                }
            }

            // The shield never survives a reset, whichever branch ran.
            this.powBubble = 0;

            // Spawn cinematic initialization.
            this.animState = AnimState.Intro;
            // CinematicMode blocks input, and GetInput sets HasMoved only outside CinematicMode.
            this.CinematicMode = true;
            this.cinematicOffset = new Vector2(-128, 0);
            // The intro animation is a field filled by SetColor.
            this.spriteShip.PlayAnimation(this.animIntro, RenderingManager.GameSheets[0]);

            // Apply start animations.
            this.spriteReactor.PlayAnimation(this.animReactorIdle, RenderingManager.GameSheets[0]);

            this.spriteShield.PlayAnimation(this.animShield1, RenderingManager.GameSheets[0]);
            this.spriteShield.SetExplicitFrame(this.index * 3);

            // Plays the respawn sound on every reset, fresh game or new life.
            ShmupGame.AudioManager.Play(Sounds.SoundRespawn);
        }

        /// <summary>
        /// Fresh-game reset with full difficulty values.
        /// </summary>
        public void Reset(Point _position)
        {
            this.Reset(_position, false);
        }

        /// <summary>
        /// Reapplies the difficulty start values without moving the ship or touching Score; unlike
        /// Reset, it sets capsules whatever the game mode.
        /// </summary>
        public void SetDifficulty()
        {
            this.powWeapon = GameManager.DifficultyConstants.PlayerStartPOWWeapon;
            this.powCapsules = GameManager.DifficultyConstants.PlayerStartPOWCapsules;
            this.powSpeed = 0;
            this.powBubble = 0;

            // Lives come from the same constant as in Reset.
            this.Lives = GameManager.DifficultyConstants.PlayerArcadeLives;
        }

        /// <summary>
        ///     Sets the visual color of the player.
        /// </summary>
        public void SetColor()
        {
            // The first set is used when player 0 has P1ColorId 0 or player 1 has P1ColorId 1; any
            // other pairing, including other P1ColorId values, gets the second set, so with
            // P1ColorId 0 or 1 the two players never share a set.
            if ((this.index == 0 && GameManager.P1ColorId == 0) ||
                (this.index == 1 && GameManager.P1ColorId == 1))
            {
                // Red.
                this.animUpToDown = new SpriteAnimation("playerUpToDown", false, 0.041666668f, new[]
                {
                    "player10001",
                    "player10002",
                    "player10003",
                    "player10004",
                    "player10005",
                    "player10006",
                    "player10007"
                });

                // Each transition animation runs its frames once toward the neutral frame and
                // stops.
                this.animUpToIdle = new SpriteAnimation("playerUpToIdle", false, 0.041666668f, new[]
                {
                    "player10001",
                    "player10002",
                    "player10003",
                    "player10004"
                });

                this.animDownToUp = new SpriteAnimation("playerDownToUp", false, 0.041666668f, new[]
                {
                    "player10007",
                    "player10006",
                    "player10005",
                    "player10004",
                    "player10003",
                    "player10002",
                    "player10001"
                });

                this.animDownToIdle = new SpriteAnimation("playerDownToIdle", false, 0.041666668f, new[]
                {
                    "player10007",
                    "player10006",
                    "player10005",
                    "player10004"
                });

                this.animIdle = new SpriteAnimation("playerIdle", false, 0.041666668f, new[]
                {
                    "player10004"
                });

                this.animIdleToUp = new SpriteAnimation("playerIdleToUp", false, 0.041666668f, new[]
                {
                    "player10003",
                    "player10002",
                    "player10001"
                });

                this.animIdleToDown = new SpriteAnimation("playerIdleToDown", false, 0.041666668f, new[]
                {
                    "player10005",
                    "player10006",
                    "player10007"
                });

                // Sixteen frames at 0.0556 seconds last about 0.89 seconds, a little under the
                // 0.95 second dodge window in Update.
                this.animDodge = new SpriteAnimation("playerDodge", false, 0.055555556f, new[]
                {
                    "player10003",
                    "player10009",
                    "player10010",
                    "player10011",
                    "player10012",
                    "player10013",
                    "player10014",
                    "player10015",
                    "player10016",
                    "player10017",
                    "player10018",
                    "player10019",
                    "player10020",
                    "player10021",
                    "player10022",
                    "player10005"
                });

                // The only looping hull animation; it cycles three frames for as long as the intro
                // lasts.
                this.animIntro = new SpriteAnimation("Intro", true, 0.041666668f, new[]
                {
                    "player10004",
                    "player10024",
                    "empty"
                });

                // Twenty-nine frames at 0.0833 seconds last about 2.42 seconds, longer than the 2
                // second deathTimer after which Update requests the respawn.
                this.animDie = new SpriteAnimation("playerIdleToDown", false, 0.083333336f, new[]
                {
                    "player10005",
                    "empty",
                    "player10005",
                    "empty",
                    "player10006",
                    "empty",
                    "player10006",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007",
                    "empty",
                    "player10007"
                });

                // The capsule sprite also depends on colour, so SetColor rebuilds it here.
                this.animCapsule = new SpriteAnimation("capsuleIdle", true, 0.041666668f, new[]
                {
                    "capsuleP100"
                });
            }
            else
            {
                // Blue.
                this.animUpToDown = new SpriteAnimation("playerUpToDown", false, 0.041666668f, new[]
                {
                    "player20001",
                    "player20002",
                    "player20003",
                    "player20004",
                    "player20005",
                    "player20006",
                    "player20007"
                });

                this.animUpToIdle = new SpriteAnimation("playerUpToIdle", false, 0.041666668f, new[]
                {
                    "player20001",
                    "player20002",
                    "player20003",
                    "player20004"
                });

                this.animDownToUp = new SpriteAnimation("playerDownToUp", false, 0.041666668f, new[]
                {
                    "player20007",
                    "player20006",
                    "player20005",
                    "player20004",
                    "player20003",
                    "player20002",
                    "player20001"
                });

                this.animDownToIdle = new SpriteAnimation("playerDownToIdle", false, 0.041666668f, new[]
                {
                    "player20007",
                    "player20006",
                    "player20005",
                    "player20004"
                });

                this.animIdle = new SpriteAnimation("playerIdle", false, 0.041666668f, new[]
                {
                    "player20004"
                });

                this.animIdleToUp = new SpriteAnimation("playerIdleToUp", false, 0.041666668f, new[]
                {
                    "player20003",
                    "player20002",
                    "player20001"
                });

                this.animIdleToDown = new SpriteAnimation("playerIdleToDown", false, 0.041666668f, new[]
                {
                    "player20005",
                    "player20006",
                    "player20007"
                });

                this.animDodge = new SpriteAnimation("playerDodge", false, 0.055555556f, new[]
                {
                    "player20003",
                    "player20009",
                    "player20010",
                    "player20011",
                    "player20012",
                    "player20013",
                    "player20014",
                    "player20015",
                    "player20016",
                    "player20017",
                    "player20018",
                    "player20019",
                    "player20020",
                    "player20021",
                    "player20022",
                    "player20005"
                });

                this.animIntro = new SpriteAnimation("Intro", true, 0.041666668f, new[]
                {
                    "player20004",
                    "player20024",
                    "empty"
                });

                this.animDie = new SpriteAnimation("playerIdleToDown", false, 0.083333336f, new[]
                {
                    "player20005",
                    "empty",
                    "player20005",
                    "empty",
                    "player20006",
                    "empty",
                    "player20006",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007",
                    "empty",
                    "player20007"
                });

                this.animCapsule = new SpriteAnimation("capsuleIdle", true, 0.041666668f, new[]
                {
                    "capsuleP200"
                });
            }

            // Update player sprites.
            this.spriteShip.PlayAnimation(this.animIntro, RenderingManager.GameSheets[0]);

            // Restarting the intro on the hull and the capsule animation on every capsule slot
            // makes the newly chosen frame sets take effect at once.
            for (int i = 0; i < this.capsuleQuant; i++)
            {
                this.spriteCapsules[i].PlayAnimation(this.animCapsule, RenderingManager.GameSheets[0]);
            }
        }

        /// <summary>
        ///     Updates this player.
        /// </summary>
        /// <param name="_gameTime">Time elapsed since the last game frame.</param>
        public void Update(GameTime _gameTime)
        {
            // The timer advances even before the first input, so the intro clock keeps running
            // while Update returns early below.
            this.timer += (float) _gameTime.ElapsedGameTime.TotalSeconds;
            // Input flags are cleared each frame so a released button stops acting at once;
            // GetInput sets them again from the pads.
            this.movement = Vector2.Zero;
            this.IsFiringA = false;
            this.IsFiringB = false;

            this.GetInput();

            // Until the player gives any input nothing else updates, and Draw also skips the ship.
            if (!this.HasMoved)
            {
                return;
            }

            // The flag stays true on the frame the timer crosses zero: with 0.01 seconds left and
            // a 0.016 second frame it is still true, and turns false on the next frame.
            this.IsInvincible = false;
            if (this.invincibleTimer > 0)
            {
                this.IsInvincible = true;
                this.invincibleTimer -= (float) _gameTime.ElapsedGameTime.TotalSeconds;
            }

            // Update shadow.
            for (int i = this.shadowPositions.Length - 1; i > 0; i--)
            {
                // Shifts the trail one entry older and drops the oldest; entry 0 then receives
                // this frame's screen position.
                this.shadowPositions[i] = this.shadowPositions[i - 1];
            }

            this.shadowPositions[0] = new Point((int) (this.Position.X + this.cinematicOffset.X -
                                                GameManager.Level.CamScrollPosition), (int) (this.Position.Y + this.cinematicOffset.Y));

            // In the death state zoom follows min(1.5, 1 + t²/2) from the timer KilledBy reset to
            // 0, so it reaches 1.5 after one second.
            if (this.animState == AnimState.Die)
            {
                this.zoom = Math.Min(1.5f, 1f + (this.timer * this.timer * 0.5f));
            }
            else if (this.animState != AnimState.Intro)
            {
                // Weapons run before physics, so this frame's shots start from last frame's
                // position.
                this.UpdateWeaponry(_gameTime);
                this.UpdatePhysics(_gameTime);
            }
            else
            {
                // During the intro the timer climbs from -1 to 0, so 1 + t²/2 eases zoom from 1.5
                // down to 1.
                this.zoom = 1 + (this.timer * this.timer * 0.5f);
            }

            // Update capsules.
            for (int i = 0; i < this.capsuleQuant; i++)
            {
                // Active capsules orbit on an ellipse 26 pixels wide and 14 tall at 5 radians per
                // second, spaced 6 / powCapsules radians apart and phased by index * π/4; with two
                // capsules their phases differ by 3 radians.
                if (i < this.powCapsules)
                {
                    this.capsulePositions[i] =
                        new Point((int) (this.Position.X + this.cinematicOffset.X),
                            (int) (this.Position.Y + this.cinematicOffset.Y)).Add
                            (
                                new Point(
                                    (int) Math.Round(
                                        26 *
                                        Math.Sin(_gameTime.TotalGameTime.TotalSeconds * 5 +
                                                 6f / this.powCapsules * i + this.index * MathHelper.PiOver4), 0,
                                        MidpointRounding.ToEven),
                                    (int) Math.Round(
                                        14 *
                                        Math.Cos(_gameTime.TotalGameTime.TotalSeconds * 5 +
                                                 6f / this.powCapsules * i + this.index * MathHelper.PiOver4), 0,
                                        MidpointRounding.ToEven)));
                }
                else
                {
                    // Unused slots sit on the ship so they are never stale if a capsule is gained.
                    this.capsulePositions[i] = this.Position.ToPoint();
                }
            }

            // Update explosions.
            this.UpdateExplosions(_gameTime);

            // Don't handle input when dead.
            if (this.IsAlive)
            {
                // World collisions are ignored during the level's first second; while invincible,
                // KilledBy only plays an impact sound, yet the return still skips the rest of this
                // frame's state logic.
                if (this.HasCollision && GameManager.Level.TimeLapsed > TimeSpan.FromSeconds(1))
                {
                    this.KilledBy(false);
                    this.spriteReactor.PlayAnimation(this.animReactorForward);
                    return;
                }

                // The 0.5 thresholds only separate the -1, 0 and 1 values that GetInput produces.
                if (this.movement.X > 0.5f)
                {
                    this.spriteReactor.PlayAnimation(this.animReactorForward);
                }
                else if (this.movement.X < -0.5f)
                {
                    this.spriteReactor.PlayAnimation(this.animReactorBackward);
                }
                else
                {
                    this.spriteReactor.PlayAnimation(this.animReactorIdle);
                }

                // The intro ends once the timer reaches 0, switching to Idle, clearing
                // CinematicMode, zeroing the offset and restoring zoom 1.
                if (this.animState == AnimState.Intro)
                {
                    if (this.timer >= 0f)
                    {
                        this.animState = AnimState.Idle;
                        this.spriteShip.PlayAnimation(this.animIdle, true);
                        this.CinematicMode = false;
                        this.cinematicOffset = Vector2.Zero;
                        this.zoom = 1;
                    }

                    // The offset is -128 * t²/2, so the ship slides from 64 pixels left at t = -1
                    // to 16 at t = -0.5 and 0 at t = 0; the line runs after the end check too, so
                    // it also applies on the frame the intro ends.
                    this.cinematicOffset = new Vector2(
                        MathHelper.Lerp(0, -128f, (float) Math.Abs(Math.Pow(this.timer, 2)) / 2), 0);
                }
                else if (this.IsDodging && !this.wasDodging)
                {
                    // A dodge keeps running once started even if X is released, because GetInput
                    // never clears IsDodging; only this branch ends it.
                    if (!this.IsUltraCannonConnected)
                    {
                        // dodgeTimer is 0 only on the first dodge frame, so the animation, the
                        // sound and the 0.975 seconds of invincibility start once.
                        if (this.dodgeTimer == 0)
                        {
                            this.animState = AnimState.Dodge;
                            this.spriteShip.PlayAnimation(this.animDodge, true);
                            ShmupGame.AudioManager.Play(Sounds.SoundDodge);
                            this.invincibleTimer = 0.975f;
                        }

                        // At the end, wasDodging latches so the dodge cannot restart until X is
                        // released and GetInput clears the latch.
                        if (this.dodgeTimer >= DODGEMAXTIMER - 0.050f)
                        {
                            this.animState = AnimState.Idle;
                            this.spriteShip.PlayAnimation(this.animIdle);
                            this.IsDodging = false;
                            this.wasDodging = true;
                            this.dodgeTimer = 0.0f;
                        }
                        else
                        {
                            this.dodgeTimer += (float) _gameTime.ElapsedGameTime.TotalSeconds;
                        }
                    }
                    else
                    {
                        // While linked to the cannon, a dodge press breaks the link instead of
                        // dodging; the entity is told first, then the local flags are cleared and
                        // the disconnect effect plays at the ship.
                        if (!this.wasDodging)
                        {
                            GameManager.Level.Entities[this.UltraCannonEntityID].UnconnectPlayer();

                            this.IsUltraCannonConnected = false;
                            this.IsDodging = false;
                            this.wasDodging = true;
                            this.spriteEffect.PlayAnimation(this.animEffectUCDisconnect,
                                RenderingManager.GameSheets[0],
                                true, this.Position);
                        }
                    }
                }
                else if (this.movement.Y > 0.5f && !this.IsUltraCannonConnected)
                {
                    // Down is positive Y on screen; banking is skipped while the cannon is linked.
                    this.animState = AnimState.Down;
                    this.spriteShip.PlayAnimation(this.animIdleToDown);
                }
                else if (this.movement.Y < -0.5f && !this.IsUltraCannonConnected)
                {
                    this.animState = AnimState.Up;
                    this.spriteShip.PlayAnimation(this.animIdleToUp);
                }
                else if (this.animState == AnimState.Up)
                {
                    // Releasing up or down plays the transition back to neutral once, since the
                    // state becomes Idle.
                    this.animState = AnimState.Idle;
                    this.spriteShip.PlayAnimation(this.animUpToIdle);
                }
                else if (this.animState == AnimState.Down)
                {
                    this.animState = AnimState.Idle;
                    this.spriteShip.PlayAnimation(this.animDownToIdle);
                }

                // A throw releases the POW entity in the highest filled slot: it reappears 32
                // pixels behind the ship, is reactivated with SetPOW(2), and costs one weapon
                // level.
                if (this.isThrowing)
                {
                    for (int i = this.throwIDs.Length - 1; i >= 0; i--)
                    {
                        if (this.throwIDs[i] != -1)
                        {
                            this.spriteEffect.PlayAnimation(this.animEffectPOWthrow, RenderingManager.GameSheets[0],
                                true, this.Position);
                            GameManager.Level.Entities[this.throwIDs[i]].Position = new Vector2(
                                this.Position.X - 32,
                                this.Position.Y);
                            GameManager.Level.Entities[this.throwIDs[i]].IsActive = true;
                            GameManager.Level.Entities[this.throwIDs[i]].HasLived = true;
                            GameManager.Level.Entities[this.throwIDs[i]].SetPOW(2);
                            // The weapon level is not clamped here; each stored ID was added by a
                            // PowerUp call that also raised the level unless it was already at 3.
                            this.powWeapon--;
                            this.throwIDs[i] = -1;
                            break;
                        }
                    }

                    // The throw request is consumed even when no slot held an ID.
                    this.isThrowing = false;
                    return;
                }
            }
            else
            {
                // We died.
                if (this.deathTimer > 0)
                {
                    // The countdown only runs here, after KilledBy has cleared IsAlive.
                    this.deathTimer -= (float) _gameTime.ElapsedGameTime.TotalSeconds;
                    // The drift grows every frame: starting from 0, X goes 1, 2.025, 3.08 and Y
                    // goes 0.5, 1.025, 1.58, so the ship accelerates down and right, and the speed
                    // depends on frame rate.
                    this.cinematicOffset = new Vector2(
                        this.cinematicOffset.X
                        * 1.025f + 1, this.cinematicOffset.Y
                                      * 1.05f + 0.5f);
                }
                else
                {
                    // Respawn.
                    GameManager.Level.StartNewLife(this.index, false);
                }
            }
        }

        /// <summary>
        ///     Gets the game inputs and applies them.
        /// </summary>
        private void GetInput()
        {
            // Player 0 reads P1PadId and player 1 reads P2PadId; the -2 start value is overwritten
            // in both branches.
            int padID = -2;
            if (this.index == 0)
            {
                padID = InputManager.P1PadId;
            }
            else
            {
                padID = InputManager.P2PadId;
            }

            // Left wins over right and up over down; diagonals are not normalised, so diagonal
            // moves cover about 1.41 times the straight distance.
            this.movement = Vector2.Zero;

            // No input at all is read in cinematic mode, so HasMoved cannot be set here during the
            // intro or death.
            if (!this.CinematicMode)
            {
                // Moving.
                if (InputManager.IsPressingLeft(padID, true))
                    this.movement.X--;

                else if (InputManager.IsPressingRight(padID, true))
                    this.movement.X++;

                if (InputManager.IsPressingUp(padID, true))
                    this.movement.Y--;

                else if (InputManager.IsPressingDown(padID, true))
                    this.movement.Y++;


                // Dodging.
                if (InputManager.IsPressingX(padID, true))
                {
                    // Holding X keeps requesting a dodge only until the latch is set at the end of
                    // one.
                    if (!this.wasDodging)
                    {
                        this.IsDodging = true;
                    }
                }
                else
                {
                    // All other actions are read only while X is up, so holding X blocks throwing,
                    // bombing and A fire; releasing it also clears the dodge latch.
                    this.wasDodging = false;


                    // Throw POW.
                    if (InputManager.IsPressingY(padID, false))
                    {
                        // A throw is refused while dodging or while the cannon is linked.
                        if (!this.IsDodging && !this.IsUltraCannonConnected)
                        {
                            this.isThrowing = true;
                        }
                    }


                    // Firing B.
                    if (InputManager.IsPressingB(padID, true))
                    {
                        // The bomb request is refused while dodging.
                        if (!this.IsDodging)
                        {
                            this.IsFiringB = true;
                        }
                    }


                    // Firing A.
                    if (InputManager.IsPressingA(padID, true))
                    {
                        this.IsFiringA = true;
                    }
                }

                // Any input, or any P2PadId other than -2, marks the player as active, which
                // unblocks Update and Draw.
                if (this.movement != Vector2.Zero || this.IsFiringA || this.IsFiringB || this.IsDodging ||
                    this.isThrowing ||
                    InputManager.P2PadId != -2)
                {
                    this.HasMoved = true;
                }
            }
        }

        /// <summary>
        ///     Updates the player's physics (moving and collision).
        /// </summary>
        /// <param name="_gameTime">Last game update time.</param>
        public void UpdatePhysics(GameTime _gameTime)
        {
            // oldPosition is kept to detect, after clamping, which axes did not move.
            float deltaTime = (float) _gameTime.ElapsedGameTime.TotalSeconds;
            Vector2 oldPosition = this.Position;

            // Velocity is a per-frame displacement, not a per-second rate: at powSpeed 1 and 60
            // frames per second it is 95 / 60, about 1.58 pixels per frame on each pressed axis.
            this.Velocity = Vector2.Multiply(this.movement,
                (MoveAcceleration + (this.powSpeed * 15)) * deltaTime);

            // While the cannon is linked the ship cannot move within 0.2 seconds of the last A
            // shot, and otherwise moves at 40% speed.
            if (this.IsUltraCannonConnected)
            {
                if (this.fireTimeA < 0.2f)
                {
                    this.Velocity = Vector2.Zero;
                }
                else
                {
                    this.Velocity = Vector2.Multiply(this.Velocity, 0.4f);
                }
            }

            if (this.IsAlive)
            {
                this.Position = Vector2.Add(this.Position, this.Velocity);
            }

            // Adding the camera's per-frame scroll keeps the ship at the same screen spot when
            // there is no input.
            this.Position.X += GameManager.Level.CameraScrollFrameValue;

            // Vertical limits are fixed world values from 10 to 170.
            if (this.Position.Y > 170)
            {
                this.Position.Y = 170;
            }
            else if (this.Position.Y < 10)
            {
                this.Position.Y = 10;
            }

            // Horizontal limits follow the camera, from 20 to 310 pixels past the scroll position.
            if (this.Position.X < 20 + GameManager.Level.CamScrollPosition)
            {
                this.Position.X = 20 + GameManager.Level.CamScrollPosition;
            }
            else if (this.Position.X > 310 + GameManager.Level.CamScrollPosition)
            {
                this.Position.X = 310 + GameManager.Level.CamScrollPosition;
            }

            // The flag is recomputed on every call; the ship is not pushed out of walls, and
            // Update decides what the flag means.
            this.HasCollision = false;

            // Collision with walls.
            if (GameManager.Level.CheckForWorldCollisions(this.BoundingRectangle))
            {
                this.HasCollision = true;
            }

            // Stop in case of collision.
            if (this.Position.X == oldPosition.X)
            {
                // Velocity is rebuilt at the start of each call, so these zeroes last only until
                // the next UpdatePhysics.
                this.Velocity.X = 0;
            }

            if (this.Position.Y == oldPosition.Y)
            {
                this.Velocity.Y = 0;
            }
        }

        /// <summary>
        ///     Updates the weaponry features of the player.
        /// </summary>
        /// <param name="_gameTime">Last game update time.</param>
        private void UpdateWeaponry(GameTime _gameTime)
        {
            // Nothing fires while dead, but the timers at the end of this method still advance.
            if (this.IsAlive)
            {
                // Firing A.
                if (this.IsFiringA)
                {
                    // dodgeTimer is above zero for the whole dodge except its first frame, so A
                    // fire stops during a dodge.
                    if (this.dodgeTimer <= 0)
                    {
                        // Rates are reloaded on every shot; they are also what Draw compares
                        // against to time the muzzle flash.
                        this.fireRates[0] = 0.225f;
                        this.fireRates[1] = 0.175f;
                        this.fireRates[2] = 0.2f;
                        this.fireRates[3] = 0.325f;
                        this.fireRates[4] = 0.08f;

                        // powWeapon must stay within 0 to 3 here, because fireRates has five
                        // entries and entry 4 belongs to the cannon.
                        float fireRate = this.fireRates[this.powWeapon];

                        if (this.IsUltraCannonConnected)
                        {
                            fireRate = this.fireRates[4];
                        }

                        // A fresh press fires at once; holding fires once fireTimeA exceeds the
                        // rate: at 60 frames per second with rate 0.225, fireTimeA first passes it
                        // on the 14th frame (0.233 s), so shots come every 14 frames.
                        if (!this.wasFiringA || this.fireTimeA > fireRate)
                        {
                            int bulletCounter = 0;

                            // A linked cannon replaces every other weapon, capsule shots included.
                            if (this.IsUltraCannonConnected)
                            {
                                this.thisRect = new Rectangle(0, 0, 12, 24);
                                // The cannon shot starts 53 pixels ahead of and 10 below the ship
                                // and moves 12 pixels per step.
                                GameManager.FireBullet(
                                    new Point((int) (this.Position.X + 53 + this.cinematicOffset.X),
                                        (int) (this.Position.Y + 10 + this.cinematicOffset.Y)),
                                    new Vector2(12, 0), 0f, 0f, true, false, this.animBullets[14],
                                    this.animImpacts[4],
                                    0, BulletType.UltraCannon, false, 2f, this.thisRect, 25, this.index);

                                // The start sound plays on the first shot of each press, because
                                // the flag is re-armed whenever A is not held.
                                if (this.ultraCannonFirstShoot)
                                {
                                    ShmupGame.AudioManager.Play(Sounds.SoundUCStart);
                                    this.ultraCannonFirstShoot = false;
                                }
                                else
                                {
                                    ShmupGame.AudioManager.Play(Sounds.SoundUCLoop);
                                }

                                this.fireTimeA = 0;
                            }
                            else
                            {
                                // Iteration 0 is the ship's own shot and iterations 1 to
                                // powCapsules fire from capsulePositions[n - 1]; with two capsules
                                // the loop runs three times.
                                for (; bulletCounter <= this.powCapsules; bulletCounter++)
                                {
                                    if (bulletCounter > 0)
                                    {
                                        // The capsule hitbox depends on weapon level; level 3
                                        // overwrites it with the laser box further down.
                                        if (this.powWeapon == 1)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 6, 4);
                                        }
                                        else if (this.powWeapon == 2)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 4, 8);
                                        }
                                        else
                                        {
                                            this.thisRect = new Rectangle(0, 0, 4, 4);
                                        }

                                        // Capsule bullets use entry powWeapon * 2 of animBullets,
                                        // the capsule sprite for that level.
                                        if (this.powWeapon == 0)
                                        {
                                            GameManager.FireBullet(
                                                new Point(this.capsulePositions[bulletCounter - 1].X + 12,
                                                    this.capsulePositions[bulletCounter - 1].Y), new Vector2(8, 0), 0f, 0f,
                                                true,
                                                false, this.animBullets[this.powWeapon * 2], this.animImpacts[0], 0,
                                                BulletType.Classic,
                                                false, 2f, this.thisRect, 1, this.index);
                                        }
                                        else if (this.powWeapon == 1)
                                        {
                                            GameManager.FireBullet(
                                                new Point(this.capsulePositions[bulletCounter - 1].X + 12,
                                                    this.capsulePositions[bulletCounter - 1].Y), new Vector2(7, 0), 0f, 0f,
                                                true,
                                                false, this.animBullets[this.powWeapon * 2], this.animImpacts[1], 0,
                                                BulletType.Homing,
                                                false, 2f, this.thisRect, 2, this.index);
                                        }
                                        else if (this.powWeapon == 2)
                                        {
                                            // Screen Y grows downward, so a capsule level with or
                                            // below the ship fires down and one above it fires up.
                                            if (this.capsulePositions[bulletCounter - 1].Y >= this.Position.Y)
                                            {
                                                GameManager.FireBullet(
                                                    new Point(this.capsulePositions[bulletCounter - 1].X,
                                                        this.capsulePositions[bulletCounter - 1].Y + 2),
                                                    new Vector2(0, 5), 0f, 0.2f, true,
                                                    false, this.animBullets[this.powWeapon * 2], this.animImpacts[2], 0,
                                                    BulletType.Dual,
                                                    false, 2f, this.thisRect, 5, this.index);
                                            }
                                            else
                                            {
                                                GameManager.FireBullet(
                                                    new Point(this.capsulePositions[bulletCounter - 1].X,
                                                        this.capsulePositions[bulletCounter - 1].Y - 2),
                                                    new Vector2(0, -5), 0f, 0.2f, true,
                                                    false, this.animBullets[this.powWeapon * 2], this.animImpacts[2], 0,
                                                    BulletType.Dual,
                                                    false, 2f, this.thisRect, 5, this.index);
                                            }
                                        }
                                        else if (this.powWeapon == 3)
                                        {
                                            // The capsule laser is a 300 by 2 stationary box,
                                            // placed 172 pixels ahead of its capsule.
                                            this.thisRect = new Rectangle(0, 0, 300, 2);
                                            GameManager.FireBullet(
                                                new Point(this.capsulePositions[bulletCounter - 1].X + 172,
                                                    this.capsulePositions[bulletCounter - 1].Y), new Vector2(0, 0), 0f,
                                                0.15f, true, false, this.animBullets[12], this.animImpacts[3], 0,
                                                BulletType.Laser0, false, 2f, this.thisRect, 1, true, this.index);
                                        }
                                    }
                                    else
                                    {
                                        // Main-shot hitboxes per weapon level; level 3 is replaced
                                        // by the 320 by 2 laser box further down.
                                        if (this.powWeapon == 0)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 6, 4);
                                        }
                                        else if (this.powWeapon == 1)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 8, 8);
                                        }
                                        else if (this.powWeapon == 2)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 4, 38);
                                        }
                                        else
                                        {
                                            this.thisRect = new Rectangle(0, 0, 6, 20);
                                        }

                                        // Level 0 fires two parallel shots from staggered points,
                                        // 13 pixels ahead and 2 up, and 11 ahead and 3 down.
                                        if (this.powWeapon == 0)
                                        {
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X + 13, (int) this.Position.Y - 2),
                                                new Vector2(8, 0),
                                                0f, 0f, true,
                                                false, this.animBullets[this.powWeapon * 2 + 1], this.animImpacts[0], 0,
                                                BulletType.Classic,
                                                false, 2f, this.thisRect, 3, this.index);
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X + 11, (int) this.Position.Y + 3),
                                                new Vector2(8, 0),
                                                0f, 0f, true,
                                                false, this.animBullets[this.powWeapon * 2 + 1], this.animImpacts[0], 0,
                                                BulletType.Classic,
                                                false, 2f, this.thisRect, 3, this.index);
                                            ShmupGame.AudioManager.Play(Sounds.SoundPlayerFireA);
                                        }
                                        else if (this.powWeapon == 1)
                                        {
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X + 13, (int) this.Position.Y - 2),
                                                new Vector2(8, 0),
                                                0f, 0f, true,
                                                false, this.animBullets[this.powWeapon * 2 + 1], this.animImpacts[1], 0,
                                                BulletType.Homing,
                                                false, 2f, this.thisRect, 6, this.index);
                                            ShmupGame.AudioManager.Play(Sounds.SoundPlayerFireA);
                                        }
                                        else if (this.powWeapon == 2)
                                        {
                                            // Level 2 fires one shot backward at speed 4 from 12
                                            // pixels behind the ship and one forward from 14
                                            // pixels ahead.
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X - 12, (int) this.Position.Y),
                                                new Vector2(-4, 0),
                                                0f, 0.65f, true,
                                                false, this.animBullets[this.powWeapon * 2 + 1], this.animImpacts[2], 0,
                                                BulletType.Dual,
                                                false, 2f, this.thisRect, 15, this.index);
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X + 14, (int) this.Position.Y),
                                                new Vector2(4, 0),
                                                0f, 0.65f, true,
                                                false, this.animBullets[this.powWeapon * 2 + 1], this.animImpacts[2], 0,
                                                BulletType.Dual,
                                                false, 2f, this.thisRect, 10, this.index);
                                            ShmupGame.AudioManager.Play(Sounds.SoundPlayerFireA);
                                        }
                                        else if (this.powWeapon == 3)
                                        {
                                            this.thisRect = new Rectangle(0, 0, 320, 2);
                                            // The value Max(Min(3 - powCapsules, 2), 0) passed
                                            // here is 2 with 0 or 1 capsules, 1 with 2 capsules
                                            // and 0 with 3 or 4.
                                            GameManager.FireBullet(
                                                new Point((int) this.Position.X + 169,
                                                    (int) this.Position.Y), new Vector2(0, 0), 0f, 0.15f, true,
                                                false,
                                                this.animBullets[13], this.animImpacts[3], 0, BulletType.Laser0, false,
                                                2f,
                                                this.thisRect, Math.Max(Math.Min(3 - this.powCapsules, 2), 0), true,
                                                this.index);

                                            // Each laser shot also fires one of four rear
                                            // patterns, chosen by nextLaserID, made of a
                                            // stationary shot behind the ship and four shots
                                            // flying backward.
                                            this.thisRect = new Rectangle(0, 0, 2, 2);
                                            if (this.nextLaserID == 0)
                                            {
                                                GameManager.FireBullet(
                                                    new Point((int) this.Position.X - 19, (int) this.Position.Y - 2),
                                                    Vector2.Zero, 0f, 0.125f,
                                                    false,
                                                    false, this.animBullets[9], this.animImpacts[3], 0, BulletType.Classic,
                                                    false,
                                                    2f, this.thisRect, 1, this.index);

                                                // In each burst j staggers the third argument by
                                                // 0.045 per shot, sprite entry Min(10 + j, 11) gives
                                                // entry 10 to the first shot and entry 11 to the
                                                // rest, and Max(1 - j / 2, 0) uses integer division
                                                // to pass 1 for j = 0 and 1 and 0 for j = 2 and 3.
                                                for (int j = 0; j < 4; j++)
                                                {
                                                    GameManager.FireBullet(
                                                        new Point((int) this.Position.X - 36, (int) this.Position.Y - 4),
                                                        new Vector2(-12, -2), j * 0.045f, 0, true,
                                                        false,
                                                        this.animBullets[Math.Min(10 + j, 11)], this.animImpacts[3], 0,
                                                        BulletType.Laser1, false,
                                                        2f, this.thisRect, Math.Max(1 - (j / 2), 0), this.index);
                                                }

                                                // The sequence runs 0, 1, 2, 3 and back to 0,
                                                // alternating up and down rear bursts with shallow
                                                // and steep angles, even though the branches are
                                                // written in the order 0, 2, 3, 1.
                                                this.nextLaserID++;
                                            }
                                            else if (this.nextLaserID == 2)
                                            {
                                                GameManager.FireBullet(
                                                    new Point((int) this.Position.X - 17, (int) this.Position.Y - 6),
                                                    Vector2.Zero, 0f, 0.125f,
                                                    false,
                                                    false, this.animBullets[9], this.animImpacts[3], 0, BulletType.Classic,
                                                    false,
                                                    2f, this.thisRect, 1, this.index);

                                                for (int j = 0; j < 4; j++)
                                                {
                                                    GameManager.FireBullet(
                                                        new Point((int) this.Position.X - 34, (int) this.Position.Y - 14),
                                                        new Vector2(-10, -5), j * 0.045f, 0, true, false,
                                                        this.animBullets[Math.Min(10 + j, 11)], this.animImpacts[3], 0,
                                                        BulletType.Laser2, false,
                                                        2f, this.thisRect, Math.Max(1 - (j / 2), 0), this.index);
                                                }

                                                this.nextLaserID++;
                                            }
                                            else if (this.nextLaserID == 3)
                                            {
                                                GameManager.FireBullet(
                                                    new Point((int) this.Position.X - 19, (int) this.Position.Y + 2),
                                                    Vector2.Zero, 0f, 0.125f,
                                                    false,
                                                    false, this.animBullets[9], this.animImpacts[3], 0, BulletType.Classic,
                                                    false,
                                                    2f, this.thisRect, 1, this.index);

                                                for (int j = 0; j < 4; j++)
                                                {
                                                    GameManager.FireBullet(
                                                        new Point((int) this.Position.X - 36, (int) this.Position.Y + 4),
                                                        new Vector2(-12, 2), j * 0.045f, 0, true,
                                                        false,
                                                        this.animBullets[Math.Min(10 + j, 11)], this.animImpacts[3], 0,
                                                        BulletType.Laser3, false,
                                                        2f, this.thisRect, Math.Max(1 - (j / 2), 0), this.index);
                                                }

                                                // Pattern 3 wraps the cycle back to 0.
                                                this.nextLaserID = 0;
                                            }
                                            else if (this.nextLaserID == 1)
                                            {
                                                GameManager.FireBullet(
                                                    new Point((int) this.Position.X - 17, (int) this.Position.Y + 6),
                                                    Vector2.Zero, 0f, 0.125f,
                                                    false,
                                                    false, this.animBullets[9], this.animImpacts[3], 0, BulletType.Classic,
                                                    false,
                                                    2f, this.thisRect, 1, this.index);

                                                for (int j = 0; j < 4; j++)
                                                {
                                                    GameManager.FireBullet(
                                                        new Point((int) this.Position.X - 34, (int) this.Position.Y + 14),
                                                        new Vector2(-10, 5), j * 0.045f, 0, true,
                                                        false,
                                                        this.animBullets[Math.Min(10 + j, 11)], this.animImpacts[3], 0,
                                                        BulletType.Laser4, false,
                                                        2f, this.thisRect, Math.Max(1 - (j / 2), 0), this.index);
                                                }

                                                this.nextLaserID++;
                                            }

                                            ShmupGame.AudioManager.Play(Sounds.SoundPlayerFireA);
                                        }
                                    }
                                }

                                // Every muzzle sprite restarts with the current level's flash;
                                // without capsules the loop stops after sprites 0 and 1.
                                for (int j = 0; j < this.capsuleQuant + 2; j++)
                                {
                                    this.spriteMuzzle[j].PlayAnimation(this.animMuzzleFlash[this.powWeapon], true);
                                    if (j == 1 && this.powCapsules == 0) break;
                                }
                                // Resetting here, after every shot, starts both the next rate
                                // interval and the muzzle flash timing.
                                this.fireTimeA = 0;
                            }
                        }
                    }
                }

                // The cannon start sound is re-armed on any frame A is not held.
                if (!this.IsFiringA)
                {
                    this.ultraCannonFirstShoot = true;
                }

                // Firing B.
                if (this.IsFiringB)
                {
                    // A bomb needs a fresh B press, a finished cooldown, no dodge and no linked
                    // cannon.
                    if (this.dodgeTimer <= 0 && !this.IsUltraCannonConnected && !this.wasFiringB &&
                        this.fireTimeB >= this.fireRateB)
                    {
                        // Each bomb costs one capsule; without capsules the press does nothing.
                        if (this.powCapsules > 0)
                        {
                            this.BombInUse = true;
                            this.fireTimeB = 0;
                            this.bombDetonate = true;
                            this.powCapsules--;
                            // The 0.65 seconds of invincibility last longer than the 0.5 second
                            // fuse below.
                            this.invincibleTimer = 0.65f;
                        }
                    }
                }

                // The blast lands 0.5 seconds after launch and runs once, because bombDetonate is
                // cleared at the end.
                if (this.bombDetonate && this.fireTimeB >= 0.5f)
                {
                    // Entities.
                    for (int i = 0; i < GameManager.Level.Entities.Count; i++)
                    {
                        // Only alive, active entities whose box intersects the strict camera
                        // bounds are hit; parts are checked only when their owner is on screen.
                        if (GameManager.Level.Entities[i].IsAlive && GameManager.Level.Entities[i].IsActive)
                        {
                            if (GameManager.Level.GetCamStrictBounds().Intersects(
                                GameManager.Level.Entities[i].BoundingRectangle))
                            {
                                // Hurt returns the points awarded; a non-zero value shows a x8
                                // popup 8 pixels above the target and adds eight times the points.
                                int points =
                                    GameManager.Level.Entities[i].Hurt(8 * 100);

                                if (points != 0)
                                {
                                    GameManager.FireMultiplicator(8,
                                        Vector2.Add(GameManager.Level.Entities[i].Position,
                                            new Vector2(0, -8)));
                                    this.Score += 8 * points;
                                }

                                // Entities parts.
                                if (GameManager.Level.Entities[i].Parts != null)
                                {
                                    for (int j = 0; j < GameManager.Level.Entities[i].Parts.Length; j++)
                                    {
                                        // Parts are hurt with one tenth of the entity damage and
                                        // only while collidable with life left.
                                        if (GameManager.Level.Entities[i].Parts[j].Collidable &&
                                            GameManager.Level.Entities[i].Parts[j].Life > 0)
                                        {
                                            points =
                                                GameManager.Level.Entities[i].Parts[j].Hurt(8 * 10);
                                            if (points != 0)
                                            {
                                                GameManager.FireMultiplicator(8,
                                                    Vector2.Add(
                                                        GameManager.Level.Entities[i].Parts[j].Position,
                                                        new Vector2(0, -8)));
                                                this.Score += 8 * points;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Bullets.
                    for (int i = 0; i < GameManager.Bullets.Length; i++)
                    {
                        if (GameManager.Bullets[i].IsAlive)
                        {
                            // Every alive bullet in the array is destroyed, on screen or not, but
                            // only bullets inside the strict camera bounds give the 20 points and
                            // the x4 popup.
                            if (GameManager.Level.GetCamStrictBounds()
                                .Intersects(GameManager.Bullets[i].GetWorldBoundingBox()))
                            {
                                GameManager.FireMultiplicator(4,
                                    Vector2.Add(GameManager.Bullets[i].Position, new Vector2(0, -8)));
                                this.Score += 40 / 2;
                            }

                            GameManager.Bullets[i].IsAlive = false;
                        }
                    }

                    this.bombDetonate = false;
                }

                // While the cannon fires (last shot under 0.3 seconds ago) and no hit has been
                // reported for 0.2 seconds, the beam grows by 3050 pixels per second, truncated
                // per frame: at 60 frames per second that is 50 pixels per frame.
                if (this.IsUltraCannonConnected)
                {
                    if (this.fireTimeA < 0.3f)
                    {
                        if (this.ultraCannonTimer > 0.2f)
                        {
                            this.ultraCannonDistance +=
                                (int) (3050 * _gameTime.ElapsedGameTime.TotalSeconds);
                        }
                    }
                    else
                    {
                        // Once firing has stopped for 0.3 seconds the beam collapses to zero
                        // length.
                        this.ultraCannonDistance = 0;
                    }
                }
            }

            // Timers advance after this frame's shots, so the next rate check sees a whole frame
            // added.
            this.fireTimeA += (float) _gameTime.ElapsedGameTime.TotalSeconds;
            // fireTimeB stops advancing once it passes the cooldown; after a bomb it stays under
            // 1.5 seconds, and BombInUse clears on the first frame after it passes.
            if (this.fireTimeB <= this.fireRateB)
            {
                this.fireTimeB += (float) _gameTime.ElapsedGameTime.TotalSeconds;
            }
            else
            {
                this.BombInUse = false;
            }

            this.ultraCannonTimer += (float) _gameTime.ElapsedGameTime.TotalSeconds;
            // Storing this frame's buttons makes the next frame's fresh-press checks work.
            this.wasFiringA = this.IsFiringA;
            this.wasFiringB = this.IsFiringB;
        }

        /// <summary>
        ///     Updates the ship's explosions.
        /// </summary>
        /// <param name="_gameTime">Time elapsed since the last game frame.</param>
        private void UpdateExplosions(GameTime _gameTime)
        {
            // Spawns explosions one at a time over the window set by CreateExplosions, at random
            // points near the ship, reusing free slots of the pool.
            float deltaTime = (float) _gameTime.ElapsedGameTime.TotalSeconds;
            // expLeft is a budget that both new spawns and already running explosions use up,
            // which keeps live explosions near expAmount.
            int expLeft = this.expAmount;

            if (this.expTimer > 0)
            {
                // A new explosion may start only when the spawn delay has run out.
                if (this.expLastSpawn <= 0)
                {
                    for (int i = 0; i < this.expAmount; i++)
                    {
                        for (int j = 0; j < this.spriteExplosions.Length; j++)
                        {
                            // The first free slot gets the explosion at a random point from 8
                            // pixels left or above to 4 pixels right or below the ship, shifted by
                            // the cinematic offset.
                            if (this.spriteExplosions[j].IsOver || this.spriteExplosions[j].Animation == null)
                            {
                                this.spriteExplosions[j].PlayAnimation(this.animExplosion,
                                    RenderingManager.GameSheets[0], true,
                                    new Point(
                                        GameManager.Randomizer.Next((int) this.Position.X - 8,
                                            (int) this.Position.X + 4) +
                                        (int) this.cinematicOffset.X,
                                        GameManager.Randomizer.Next((int) this.Position.Y - 8,
                                            (int) this.Position.Y + 4) +
                                        (int) this.cinematicOffset.Y));
                                // The spawn delay is the explosion length divided by the amount:
                                // 0.405 / 4 = 0.101 seconds for the four explosions KilledBy asks
                                // for, so its 1.5 second window spawns about 15 in all.
                                this.expLastSpawn = this.animExplosion.FrameTime * this.animExplosion.FrameNames.Length /
                                                    this.expAmount;
                                expLeft--;
                                break;
                            }

                            // A running explosion scanned before a free slot uses up budget; with
                            // four busy slots ahead of a free one and an amount of 4, nothing
                            // spawns this tick.
                            if (!this.spriteExplosions[j].IsOver)
                            {
                                expLeft--;
                            }

                            if (expLeft <= 0)
                            {
                                break;
                            }
                        }

                        // After one spawn the new delay equals the full interval, so this break
                        // allows only one spawn per tick.
                        if (expLeft <= 0 ||
                            this.expLastSpawn >= this.animExplosion.FrameTime * this.animExplosion.FrameNames.Length /
                            this.expAmount)
                        {
                            break;
                        }
                    }
                }

                // Both timers count down even when nothing spawned, so a full pool just skips
                // spawn ticks.
                this.expLastSpawn -= deltaTime;
                this.expTimer -= deltaTime;
            }
        }

        /// <summary>
        ///     Reduces player's lives.
        /// </summary>
        public void KilledBy(bool _killedByEnemy)
        {
            // Invincibility, from a respawn, dodge, bomb or shield hit, turns any hit into an
            // impact sound only.
            if (!this.IsInvincible)
            {
                // A shield absorbs the hit and gives 1 second of invincibility; Lives are not
                // changed by this method.
                if (this.powBubble > 0)
                {
                    this.powBubble--;
                    this.invincibleTimer = 1.0f;
                    // Dropping from two layers to one switches to the single-layer shield; at zero
                    // Draw stops showing the shield.
                    if (this.powBubble == 1)
                    {
                        this.spriteShield.PlayAnimation(this.animShield1, RenderingManager.GameSheets[0]);
                        ShmupGame.AudioManager.Play(Sounds.SoundShield);
                    }
                }
                else
                {
                    // Death clears IsAlive, which routes Update into the 2 second death countdown
                    // and hides the capsules, reactor and muzzle flashes in Draw.
                    this.IsAlive = false;
                    this.deathTimer = 2.0f;
                    this.CinematicMode = true;
                    this.cinematicOffset = new Vector2(0, 0);
                    this.animState = AnimState.Die;
                    this.spriteShip.PlayAnimation(this.animDie);
                    // Four explosions spread over 1.5 seconds.
                    this.CreateExplosions(4, 1.5f);
                    // Resetting the timer restarts the death zoom curve in Update from 1.
                    this.timer = 0f;
                    // The linked cannon entity is told about the death before the local flag is
                    // cleared.
                    if (this.IsUltraCannonConnected)
                    {
                        GameManager.Level.Entities[this.UltraCannonEntityID].UnconnectPlayer();
                    }
                    this.IsUltraCannonConnected = false;

                    // The crash sound is for world collisions, which pass false from Update; true
                    // picks the killed sound.
                    if (!_killedByEnemy)
                    {
                        ShmupGame.AudioManager.Play(Sounds.SoundPlayerCrashed);
                    }
                    else
                    {
                        ShmupGame.AudioManager.Play(Sounds.SoundPlayerKilled);
                    }

                    // Deaths are counted per player slot in the shared game counters.
                    if (this.index == 0)
                    {
                        GameManager.countP1Deaths++;
                    }
                    else
                    {
                        GameManager.countP2Deaths++;
                    }
                }
            }
            else
            {
                ShmupGame.AudioManager.Play(Sounds.SoundImpacts0);
            }
        }

        public void Exit()
        {
        }

        /// <summary>
        ///     Creates a number of explosions on the player.
        /// </summary>
        /// <param name="_amount">Number of explosions to create.</param>
        /// <param name="_timer">Duration of the creation time.</param>
        public void CreateExplosions(int _amount, float _timer)
        {
            // Takes effect on the next UpdateExplosions; setting expLastSpawn to 0 makes the first
            // explosion spawn on that very tick.
            this.expAmount = _amount;
            this.expTimer = this.expDuration = _timer;
            this.expLastSpawn = 0f;
        }

        /// <summary>
        ///     Attributes power-up to this player.
        /// </summary>
        /// <param name="_powID">ID of the power-up (0=P100<->P200, 1=P101<->P201, 2=P102<->P202, 3=P103<->P203).</param>
        public void PowerUp(int _powID, int _powEntityID)
        {
            // Throwable POWs.
            for (int i = 0; i < this.throwIDs.Length; i++)
            {
                // Only weapon POWs (ID 2) are stored for throwing, in the first empty slot; with
                // all three slots full the ID is dropped, but the weapon level below still rises.
                if (this.throwIDs[i] == -1 && _powID == 2)
                {
                    this.throwIDs[i] = _powEntityID;
                    break;
                }
            }

            // Secret POW.
            if (_powID > 4)
            {
                // IDs above 4 only count a secret and return before any power-up sound; IDs 0 and
                // below change nothing but still play the power-up sound.
                GameManager.countSecrets++;
                return;
            }


            // Normal POWs. 
            if (_powID == 1)
            {
                // Each normal POW raises one stat by one up to its cap: capsules 4, weapon 3,
                // speed 2.
                this.powCapsules = Math.Min(this.powCapsules + 1, 4);
            }
            else if (_powID == 2)
            {
                this.powWeapon = Math.Min(this.powWeapon + 1, 3);
            }
            else if (_powID == 3)
            {
                this.powSpeed = Math.Min(this.powSpeed + 1, 2);
            }
            else if (_powID == 4)
            {
                // The first shield POW gives one layer and any later one sets two layers,
                // restarting the two-layer animation even if it was already full.
                if (this.powBubble == 0)
                {
                    this.spriteShield.PlayAnimation(this.animShield1, RenderingManager.GameSheets[0]);
                    this.powBubble = 1;
                }
                else
                {
                    this.spriteShield.PlayAnimation(this.animShield2, RenderingManager.GameSheets[0]);
                    this.powBubble = 2;
                }

                ShmupGame.AudioManager.Play(Sounds.SoundShield);
            }

            // Plays for every non-secret ID, after the shield sound when a shield was collected.
            ShmupGame.AudioManager.Play(Sounds.SoundPowerUp);
        }

        public void UltraCannonConnect(int _ultraCannonID)
        {
            // From now on UpdateWeaponry fires cannon shots, UpdatePhysics slows the ship, and a
            // dodge press breaks the link.
            this.IsUltraCannonConnected = true;
            this.UltraCannonEntityID = _ultraCannonID;
            ShmupGame.AudioManager.Play(Sounds.SoundUCConnect);
        }

        /// <summary>
        /// Reports a point along the beam; distance is the horizontal gap from the ship.
        /// </summary>
        public void UltraCannonSetDistance(Vector2 _position, bool _hit)
        {
            int distance = (int) (_position.X - this.Position.X);

            // A hit no farther than the current length plus 4 shortens the beam to it and pauses
            // growth for 0.2 seconds: with length 200, a hit at 150 sets 150, while a hit at 210
            // skips this branch and lengthens the beam below.
            if (_hit && distance <= this.ultraCannonDistance + 4)
            {
                this.ultraCannonDistance = distance;
                this.ultraCannonTimer = 0;
            }
            else if (distance > this.ultraCannonDistance)
            {
                // A point beyond the current length without a qualifying hit only extends the
                // beam: with length 200, a miss at 250 sets 250.
                this.ultraCannonDistance = distance;
            }
        }

        /// <summary>
        ///     Draws this player.
        /// </summary>
        /// <param name="_gameTime">Time elapsed since the last game frame.</param>
        public void Draw(GameTime _gameTime)
        {
            // Nothing is drawn before the first input, matching the early return in Update.
            if (!this.HasMoved)
            {
                return;
            }

            // A single tint is shared by the hull; the shield blink below dims it.
            Color color = RenderingManager.ColorHud0;

            // ylift_f and ylift_i move the two muzzle sprites vertically to follow the hull while
            // banking.
            int ylift_i = 0;
            int ylift_f = 0;

            // Shadow.
            if (this.animState != AnimState.Intro && this.animState != AnimState.Dodge)
            {
                // The number of shadows equals powSpeed, capped at 2; the older shadow is fainter,
                // index 7 at 0.4 alpha and index 3 at 0.6.
                for (int i = Math.Min(this.powSpeed, 2); i > 0; i--)
                {
                    // Trail points are already screen positions, so no scroll offset is subtracted
                    // here.
                    RenderingManager.GameSheets[0].DrawSprite("playerShadow",
                        this.shadowPositions[i * 4 - 1].ToVector2(),
                        new Color(1f, 1f, 1f) * (0.8f - 0.2f * i));
                }

                // Shield effect.
                if (this.IsAlive && this.powBubble > 0)
                {
                    // The shield is drawn 2 pixels right of the ship, translucent, and frozen
                    // while paused.
                    this.spriteShield.Draw(_gameTime,
                        new Vector2(this.Position.X - GameManager.Level.CamScrollPosition + this.cinematicOffset.X + 2, this.Position.Y + this.cinematicOffset.Y), SpriteEffects.None,
                        new Color(0.85f, 0.85f, 0.85f, 0.75f), GameManager.GameState == GameManager.GState.Pause);

                    // Blink while invincible.
                    if (this.invincibleTimer % 0.25f >= 0.125f)
                    {
                        // The hull blinks in 0.125 second phases only while a shield is active: an
                        // invincibleTimer of 0.9 gives 0.9 % 0.25 = 0.15, so the hull is dimmed;
                        // once the timer is negative the remainder is negative and the blink
                        // stops.
                        color *= 0.35f;
                    }
                }

                // Banking up lowers the rear flash by 4 and raises the front one by 5; banking
                // down mirrors it.
                if (this.animState == AnimState.Up)
                {
                    ylift_i = -5;
                    ylift_f = 4;
                }

                if (this.animState == AnimState.Down)
                {
                    ylift_i = 5;
                    ylift_f = -4;
                }

                // Muzzle flash.
                if (this.IsAlive && this.fireTimeA < this.fireRates[this.powWeapon] &&
                    !this.spriteMuzzle[0].IsOver)
                {
                    // The rear muzzle sprite is shown only while fireTimeA is under the current
                    // weapon's rate and its animation has not ended, so no flash appears before
                    // the first shot fills fireRates.
                    this.spriteMuzzle[0].Draw(_gameTime,
                        new Vector2(this.Position.X + 6 - GameManager.Level.CamScrollPosition + this.cinematicOffset.X,
                            this.Position.Y + ylift_f + this.cinematicOffset.Y), GameManager.GameState == GameManager.GState.Pause);
                }

                // Reactor flame.
                if (this.IsAlive && !this.IsDodging)
                {
                    // The reactor flame sits 20 pixels behind the ship and is hidden during a
                    // dodge.
                    this.spriteReactor.Draw(_gameTime,
                        new Vector2(this.Position.X - 20 - GameManager.Level.CamScrollPosition + this.cinematicOffset.X, this.Position.Y + this.cinematicOffset.Y),
                        GameManager.GameState == GameManager.GState.Pause);
                }
            }

            // Ship.
            this.spriteShip.Draw(_gameTime,
                new Vector2(this.Position.X - GameManager.Level.CamScrollPosition + this.cinematicOffset.X, this.Position.Y + this.cinematicOffset.Y),
                new Vector2(this.zoom), 0, SpriteEffects.None, color,
                GameManager.GameState == GameManager.GState.Pause);

            // The cannon overlay and beam are drawn after the hull, on top of it.
            if (this.IsUltraCannonConnected)
            {
                RenderingManager.GameSheets[0].DrawSprite("ultraCannon",
                    new Vector2(this.Position.X + 16 + this.cinematicOffset.X - GameManager.Level.CamScrollPosition, this.Position.Y + 10 + this.cinematicOffset.Y),
                    RenderingManager.ColorHud0);

                // The beam is shown for 0.275 seconds after each cannon shot and alternates
                // between two sprite sets every 50 milliseconds of level time.
                if (this.fireTimeA < 0.275f)
                {
                    if (GameManager.Level.TimeLapsed.TotalMilliseconds % 100 > 50)
                    {
                        // The beam is an 18 pixel start piece at +55, a middle stretched to
                        // ultraCannonDistance - 84 (never below 0) and an end cap after it: with a
                        // distance of 200 the middle is 116 wide and the cap sits at +198.
                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_0",
                            new Rectangle((int) (this.Position.X + 55 + this.cinematicOffset.X - GameManager.Level.CamScrollPosition),
                                (int) (this.Position.Y - 2 + this.cinematicOffset.Y),
                                18, 24),
                            RenderingManager.ColorHud0);

                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_2",
                            new Rectangle((int) (this.Position.X + 55 + 18 + this.cinematicOffset.X - GameManager.Level.CamScrollPosition),
                                (int) (this.Position.Y - 2 + this.cinematicOffset.Y),
                                Math.Max(this.ultraCannonDistance - 84, 0), 24),
                            RenderingManager.ColorHud0);

                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_4",
                            new Vector2(
                                this.Position.X + 55 + 18 + 9 + Math.Max(this.ultraCannonDistance - 84, 0) + this.cinematicOffset.X - GameManager.Level.CamScrollPosition,
                                this.Position.Y + 10 + this.cinematicOffset.Y), RenderingManager.ColorHud0);
                    }
                    else
                    {
                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_1",
                            new Rectangle((int) (this.Position.X + 55 + this.cinematicOffset.X - GameManager.Level.CamScrollPosition),
                                (int) (this.Position.Y - 2 + this.cinematicOffset.Y),
                                18, 24),
                            RenderingManager.ColorHud0);

                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_3",
                            new Rectangle((int) (this.Position.X + 55 + 18 + this.cinematicOffset.X - GameManager.Level.CamScrollPosition),
                                (int) (this.Position.Y - 2 + this.cinematicOffset.Y),
                                Math.Max(this.ultraCannonDistance - 84, 0), 24),
                            RenderingManager.ColorHud0);

                        RenderingManager.GameSheets[0].DrawSprite("bulletUC_5",
                            new Vector2(
                                this.Position.X + 55 + 18 + 9 + Math.Max(this.ultraCannonDistance - 84, 0) + this.cinematicOffset.X - GameManager.Level.CamScrollPosition,
                                this.Position.Y + 10 + this.cinematicOffset.Y), RenderingManager.ColorHud0);
                    }
                }
            }

            // The second muzzle flash, the explosions and the bomb indicator are all skipped
            // during the intro.
            if (this.animState != AnimState.Intro)
            {
                // Muzzle flash add.
                if (this.animState != AnimState.Dodge && this.IsAlive && this.fireTimeA < this.fireRates[this.powWeapon] &&
                    !this.spriteMuzzle[0].IsOver)
                {
                    // Unlike the first flash, this one is also hidden during a dodge.
                    this.spriteMuzzle[1].Draw(_gameTime,
                        new Vector2(this.Position.X + 7 - GameManager.Level.CamScrollPosition + this.cinematicOffset.X,
                            this.Position.Y + ylift_i + this.cinematicOffset.Y), GameManager.GameState == GameManager.GState.Pause);
                }

                // Explosions.
                for (int i = 0; i < this.spriteExplosions.Length; i++)
                {
                    // Slots never started or already finished are skipped; explosions use world
                    // positions, so only the scroll is passed.
                    if (!this.spriteExplosions[i].IsOver && this.spriteExplosions[i].Animation != null)
                    {
                        this.spriteExplosions[i].Draw(_gameTime,
                            GameManager.Level.CamScrollPosition,
                            GameManager.GameState == GameManager.GState.Pause);
                    }
                }

                // Bomb preparation indicator.
                if (this.IsAlive && this.fireTimeB < this.fireRateB)
                {
                    // The indicator grows with time since the bomb: size 6 at launch, 286 after 1
                    // second and 426 at 1.5 seconds, drawn as a square of twice that size centred
                    // on the ship.
                    int size = (int) (400 * (0.015f + (this.fireTimeB * 0.7f)));
                    Rectangle rect = new Rectangle((int) (this.Position.X - size - GameManager.Level.CamScrollPosition),
                        (int) (this.Position.Y - size), 2 * size, 2 * size);

                    // Alpha fades as the square grows, 0.43 at size 286, then pulses by a factor
                    // between 0.4 and 1.2 with sin(25t).
                    float alpha = 1f - size / 500f;
                    alpha *= 0.8f +
                             0.4f *
                             (float) Math.Sin(this.fireTimeB * 25);
                    // The same alpha both blends the colour from light sky blue toward the HUD
                    // colour and scales the final opacity.
                    Color newColor = Color.Lerp(Color.LightSkyBlue,
                        RenderingManager.ColorHud0,
                        alpha);

                    RenderingManager.GameSheets[0].DrawSprite("explosionX", rect, newColor * alpha);
                }
            }

            // Capsules.
            if (this.IsAlive)
            {
                // Only the held capsules are drawn, from slot 0 upward, matching the slots Update
                // places in orbit.
                if (this.powCapsules > 0)
                {
                    for (int i = 0; i < this.powCapsules; i++)
                    {
                        this.spriteCapsules[i].Draw(_gameTime,
                            new Vector2(this.capsulePositions[i].X - GameManager.Level.CamScrollPosition + this.cinematicOffset.X, this.capsulePositions[i].Y + this.cinematicOffset.Y),
                            GameManager.GameState == GameManager.GState.Pause);
                    }
                }
            }

            // POW use effects.
            this.spriteEffect.Draw(_gameTime, GameManager.Level.CamScrollPosition, GameManager.GameState == GameManager.GState.Pause);
        }
    }
}

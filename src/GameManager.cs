/*
 * Runs the shared game session from static state: the current screen state and sub-mode, the
 * difficulty settings, a fixed pool of bullets with their impact and explosion sprites, the score
 * multiplier popups, and the timers behind screen flashes, fades and the boss warning. The
 * constructor fills every pool once and loads the first level. Each frame, Update advances the
 * timers and, in gameplay states only, moves the level, bullets, explosions and popups and scores
 * hits. Draw then renders either the menu screen or the level with bullets and overlays. Other
 * code drives the session through the static methods that fire bullets, pick targets, start
 * effects and load levels.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Shmup_GL
{
    /// <summary>
    /// Nearly all state is static, so one constructed instance fills the pools and every other
    /// caller uses the static members directly.
    /// </summary>
    public class GameManager
    {
        #region Public Enums

        /// <summary>
        /// In covers the screen at the start and clears it, while Out starts clear and ends
        /// covered; DrawLevelFader turns this into an alpha.
        /// </summary>
        public enum FadeWays
        {
            In, Out
        }

        /// <summary>
        /// Demo is pinned at 50 so every gameplay state compares greater than or equal to Demo, and
        /// every menu state, Pause included, compares below it. Update and Draw branch on that
        /// comparison, so a new gameplay state must stay at or above Demo.
        /// </summary>
        public enum GState
        {
            //Loading screens
            RomCheck, Language, Intro, PressStart,
            //Main Menu and * Options
            MainMenu, HowToPlay, Scores, ScoreRecord, PlayerSelect, StoryBriefing, Options, Credits, GameOver, EndArcade, EndStory, Pause, 
            //Levels
            Demo = 50, GameArcade, GameStory, GameSurvival
        }

        public enum GMode
        {
            Arcade, Story, Survival, DemoEmpty, DemoAttract
        }

        /// <summary>
        /// The numbers only group the values; DrawLevelFader draws the fade overlay just for
        /// NoLevel, DifficultyChooser, Speech_DifficlutyChooser, LevelFadeIn and LevelFadeOut.
        /// </summary>
        public enum SMode
        {
            NoLevel, DifficultyChooser,
            //SpeechIn
            Speech_DifficlutyChooser = 10, Speech_WarningBoss,
            //LevelIn
            LevelFadeIn = 50, LevelFadeOut, None, EndLevelEasy = 60, EndLevelHard, EndLevelKaiju
        }

        /// <summary>
        /// The order Easy, Hard, Kaiju matters because the hit scoring tests Difficulty with
        /// greater-or-equal comparisons.
        /// </summary>
        public enum DiffMode
        {
            Easy, Hard, Kaiju
        }

        #endregion

        #region Public Fields

        public static GState GameState = GState.RomCheck;
        /// <summary>
        /// Update copies GameState into this at the end of each frame, so during a frame it holds
        /// the state the previous frame ended in.
        /// </summary>
        public static GState LastGameState;

        public static GMode GameMode = GMode.Story;
        public static SMode SubMode = SMode.None;
        private static DiffMode _diff = DiffMode.Easy;
        /// <summary>
        /// Read by other code for difficulty values; the Difficulty setter swaps it to one of the
        /// three instances below, so assign Difficulty rather than this field to keep the two in
        /// step.
        /// </summary>
        public static IDifficultyConstants DifficultyConstants = new EasyMode();
        private static IDifficultyConstants EasyConstants = new EasyMode();
        private static IDifficultyConstants HardConstants = new HardMode();
        private static IDifficultyConstants KaijuConstants = new KaijuMode();
        /// <summary>
        /// Setting a value outside the three named ones stores it but leaves DifficultyConstants
        /// unchanged.
        /// </summary>
        public static DiffMode Difficulty
        {
            get
            {
                return _diff;
            }
            set
            {
                _diff = value;
                if (value == DiffMode.Easy)
                {
                    DifficultyConstants = EasyConstants;
                }
                else if (value == DiffMode.Hard)
                {
                    DifficultyConstants = HardConstants;
                }
                else if (value == DiffMode.Kaiju)
                {
                    DifficultyConstants = KaijuConstants;
                }
            }
        }
        /// <summary>
        /// A fixed seed makes System.Random give the same sequence on every run, so spawn spots,
        /// target choices and impact offsets repeat across runs for the same sequence of calls.
        /// </summary>
        public static Random Randomizer = new Random(6);

        /// <summary>
        /// Both timers grow by the frame time in every Update, in every state; other code resets
        /// them to measure time spent in a state or sub-mode.
        /// </summary>
        public static float StateTimer = 0;
        public static float SubModeTimer = 0;

        /// <summary>
        /// Starting high score; Update raises it whenever a player's score passes it.
        /// </summary>
        public static int HiScore = 50000;
        
        #endregion

        #region Private Fields

        /// <summary>
        /// Kept so the static methods can build levels and exit the game without a reference being
        /// passed in.
        /// </summary>
        private static ShmupGame game;

        //Levels
        const int numberOfLevels = 1;
        /// <summary>
        /// Starts at -1 so the first LoadNextLevel moves it to 0.
        /// </summary>
        private static int levelIndex = -1;
        public static Level Level;

        // Players
        public static int P1ColorId = 0;
        public static Player[] Players;

        //Write Bullets into an array for performance :
        const int MAXBULLETS = 256;
        /// <summary>
        /// Fixed pool of MAXBULLETS slots; FireBullet reuses the first slot that is not alive, and
        /// a bullet's impact sprite lives at the same index in spriteImpacts.
        /// </summary>
        public static Bullet[] Bullets;
        //Explosions (redy animation of bullets)
        private static SpriteAnimated[] spriteImpacts;
        /// <summary>
        /// Indexed independently of the bullets: UpdateExplosions takes any slot whose animation is
        /// over or was never started.
        /// </summary>
        private static SpriteAnimated[] spriteExplosions;

        //Explode all the ennemies onscreen
        private static SpriteAnimation animExplosion;
        /// <summary>
        /// State for a burst of explosions spread over time inside expRectangle, set by
        /// CreateExplosions and consumed by UpdateExplosions.
        /// </summary>
        private static int expAmount;
        private static float expTimer;
        private static float expDuration;
        /// <summary>
        /// Countdown until the next batch may spawn; it can go negative, and a value of zero or
        /// less allows spawning.
        /// </summary>
        private static float expLastSpawn;
        /// <summary>
        /// Kept in screen space: UpdateExplosions adds the camera scroll to the X coordinate when
        /// placing each explosion.
        /// </summary>
        private static Rectangle expRectangle;

        //Multiplicators
        private static int spriteMulID = 0;
        /// <summary>
        /// World positions of the 32 popups, moved up by UpdateMultiplicators and shifted by the
        /// camera scroll when drawn.
        /// </summary>
        private static Vector2[] spriteMulPos;
        /// <summary>
        /// A ring of 32 popups; spriteMulID points at the next slot to overwrite, so a 33rd popup
        /// replaces the oldest.
        /// </summary>
        private static SpriteAnimated[] spriteMultiplicators;
        private static SpriteAnimation animMul2x;
        private static SpriteAnimation animMul4x;
        private static SpriteAnimation animMul8x;
        private static SpriteAnimation animMul16x;

        //DeathCount
        public static int countP1Deaths;
        /// <summary>
        /// Counters kept for other code; ReloadCurrentLevel clears the monster and secret counts on
        /// every reload and the death counts only on request.
        /// </summary>
        public static int countP2Deaths;
        public static int countMonsters;
        public static int countSecrets;

        //Flashes
        private static Color flashColor;
        /// <summary>
        /// The flash fades linearly from full strength to nothing over flashTotal seconds, drawn in
        /// Draw.
        /// </summary>
        private static float flashTimer;
        private static float flashTotal;
        private static Color fadeColor;
        /// <summary>
        /// Counts down in Update; fadeTotal holds the starting length so DrawLevelFader can take
        /// the fraction left.
        /// </summary>
        private static float fadeTimer;
        private static float fadeTotal;
        private static FadeWays fadeWay = FadeWays.Out;

        //Boss warning
        private static float warningTimer;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: pools are filled before the level loads, the level loads before
        /// Players exists, so LoadNextLevel skips its per-player restart the first time, and the
        /// save data is loaded only after that first level, which does not read it while GameMode
        /// still holds its Story default.
        /// </summary>
        public GameManager(ShmupGame _game, ContentManager _content)
        {
            game = _game;

            //Initialize Bullets
            Bullets = new Bullet[MAXBULLETS];
            spriteImpacts = new SpriteAnimated[MAXBULLETS];
            spriteExplosions = new SpriteAnimated[MAXBULLETS];

            // Every slot gets its object now, so later code reads Bullets[i], spriteImpacts[i] and
            // spriteExplosions[i] without null checks.
            for (int i = 0; i < MAXBULLETS; i++)
            {
                Bullets[i] = new Bullet();
                spriteImpacts[i] = new SpriteAnimated();
                spriteExplosions[i] = new SpriteAnimated();
            }

            //Initialize Explode
            animExplosion = new SpriteAnimation(
                "explosion", false, 0.045f,
                new string[] { "explosionA01", "explosionA02", "explosionA03", "explosionA04", "explosionA05", "explosionA06", "explosionA07", "explosionA08", "explosionA09" }
                );

            //Initialize Multiplicators
            spriteMultiplicators = new SpriteAnimated[32];
            spriteMulPos = new Vector2[32];
            spriteMulID = 0;

            // Each popup alternates plain and G frames five times and then holds the plain frame
            // for four more, at twelve frames per second.
            animMul2x =new SpriteAnimation(
                "multiplicator2x", false, 1f/12f,
                new string[] { "multiplicator2x", "multiplicator2xG", "multiplicator2x", "multiplicator2xG", "multiplicator2x", "multiplicator2xG", "multiplicator2x", "multiplicator2xG", "multiplicator2x", "multiplicator2xG", "multiplicator2x", "multiplicator2x", "multiplicator2x", "multiplicator2x"}
                );

            animMul4x =new SpriteAnimation(
                "multiplicator4x", false, 1f / 12f,
                new string[] { "multiplicator4x", "multiplicator4xG", "multiplicator4x", "multiplicator4xG", "multiplicator4x", "multiplicator4xG", "multiplicator4x", "multiplicator4xG", "multiplicator4x", "multiplicator4xG", "multiplicator4x", "multiplicator4x", "multiplicator4x", "multiplicator4x" }
                );

            animMul8x = new SpriteAnimation(
                "multiplicator8x", false, 1f / 12f,
                new string[] { "multiplicator8x", "multiplicator8xG", "multiplicator8x", "multiplicator8xG", "multiplicator8x", "multiplicator8xG", "multiplicator8x", "multiplicator8xG", "multiplicator8x", "multiplicator8xG", "multiplicator8x", "multiplicator8x", "multiplicator8x", "multiplicator8x" }
                );

            animMul16x = new SpriteAnimation(
                "multiplicator16x", false, 1f / 12f,
                new string[] { "multiplicator16x", "multiplicator16xG", "multiplicator16x", "multiplicator16xG", "multiplicator16x", "multiplicator16xG", "multiplicator16x", "multiplicator16xG", "multiplicator16x", "multiplicator16xG", "multiplicator16x", "multiplicator16x", "multiplicator16x", "multiplicator16x" }
                );

            // Every popup slot starts on the 2x animation.
            for (int i = 0; i < spriteMultiplicators.Length; i++)
            {
                spriteMultiplicators[i].PlayAnimation(animMul2x, RenderingManager.GameSheets[0]);
            }

            spriteMulID = 0;

            //Load first level
            LoadNextLevel();

            //Initialize Players
            Players = new Player[2];
            // Both players start at the same point; the second one takes part only once it is
            // marked as moved.
            Players[0] = new Player(_game, 0, new Point(96, 88));
            Players[1] = new Player(_game, 1, new Point(96, 88));

            // Set here so the first Update sees no state change.
            LastGameState = GameState;
            SaveManager.Load();
            // Called with 2 once at start-up; what the value selects lies in RenderingManager.
            RenderingManager.ApplyChanges(2);

        }

        #endregion

        #region Update & Draw

        /// <summary>
        /// Timers advance in every state, Pause included, but the level, bullets, explosions and
        /// popups advance only in states at or above Demo, so pausing freezes gameplay while
        /// flashes and fades still run out.
        /// </summary>
        public void Update(GameTime _gameTime)
        {
            // Elapsed seconds since the last frame, for example about 0.0167 at 60 frames per
            // second.
            float _deltat = (float)_gameTime.ElapsedGameTime.TotalSeconds;
            //Update timers
            StateTimer += _deltat;
            SubModeTimer += _deltat;
            // These timers are only decremented while positive, so each can end one frame slightly
            // below zero; the draw code checks for greater than zero or clamps at zero.
            if (flashTimer > 0)
            {
                flashTimer -= _deltat;
            }
            if (warningTimer > 0)
            {
                warningTimer -= _deltat;
            }
            if (fadeTimer > 0)
            {
                fadeTimer -= _deltat;
            }
            //Update game
            if (GameState >= GState.Demo)
            {
                // The level updates before the bullets so collision tests use this frame's entity
                // positions and camera scroll.
                Level.Update(_gameTime);
                UpdateBullets(_gameTime);
                UpdateExplosions(_gameTime);
                UpdateMultiplicators(_gameTime);
                // The high score follows the best live player score each frame; for example a
                // score of 52000 against 50000 lifts HiScore to 52000.
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].Score > HiScore)
                    {
                        HiScore = Players[i].Score;
                    }
                }
            }
            LastGameState = GameState;
        }

        /// <summary>
        /// Each live bullet is moved, then tested against walls and the expanded camera bounds,
        /// then against the opposite side: enemy bullets, owner -1, hit players and player bullets
        /// hit level entities and their parts. Scoring of a hit lives here, including the
        /// multiplier taken from how young the bullet was.
        /// </summary>
        private void UpdateBullets(GameTime _gameTime)
        {
            for (int i = 0; i < MAXBULLETS; i++)
            {
                // Dead slots are skipped, but their impact sprites keep playing and are drawn in
                // Draw.
                if (Bullets[i].IsAlive)
                {
                    //Calculate bullet 
                    Bullets[i].Update(_gameTime);

                    //Check bullet out of world bounds
                    bool _outOfWorld = !Level.GetCamExpandedBounds().Contains(Bullets[i].Position);

                    //Check each wall collision
                    if (Bullets[i].GetBulletType() != BulletType.Dual && Bullets[i].GetBulletType() != BulletType.UltraCannon && (Level.CheckForWorldCollisions(Bullets[i].GetWorldBoundingBox()) || _outOfWorld))
                    {
                        //Kill if not god power
                        if (!Bullets[i].Invincible)
                        {
                            // An invincible bullet goes on living after hitting a wall or leaving
                            // the bounds.
                            Bullets[i].IsAlive = false;
                        }

                        //Play impact if not invisible
                        if (Bullets[i].Invincible || !_outOfWorld)
                        {
                            // A bullet that only left the bounds shows no impact unless it is
                            // invincible.
                            spriteImpacts[i].PlayAnimation(Bullets[i].AnimImpact, RenderingManager.GameSheets[Bullets[i].SheetID], true, Bullets[i].Position);
                        }
                        
                        //Break everything if not laser
                        if (Bullets[i].GetBulletType() != BulletType.Laser0)
                        {
                            // After a wall or bounds hit, every type except Laser0 skips the hit
                            // tests for this frame, even when invincible; Laser0 goes on to test
                            // entities.
                            continue;
                        }
                    }

                    //Check player collisions (IF ENNEMY BULLET)
                    if (Bullets[i].OwnerID == -1)
                    {
                        // A player can be hit only once moved, alive, not dodging and within the
                        // playfield strip from camera scroll plus 8 to plus 312; the first player
                        // hit takes the bullet and the loop stops.
                        for (int j = 0; j < Players.Length; j++)
                        {
                            //If player
                            if (Players[j].HasMoved && Players[j].IsAlive && !Players[j].IsDodging && !(Players[j].Position.X < Level.CamScrollPosition + 8) && !(Players[j].Position.X > Level.CamScrollPosition + 312))
                            {
                                // The player's BoundingRectangle is used as it stands, while the
                                // bullet uses its world bounding box.
                                if (Bullets[i].GetWorldBoundingBox().Intersects(Players[j].BoundingRectangle))
                                {
                                    //Kill bullet
                                    if (!Bullets[i].Invincible)
                                    {
                                        Bullets[i].IsAlive = false;
                                    }

                                    // The impact plays even when the bullet is invincible and
                                    // survives.
                                    spriteImpacts[i].PlayAnimation(Bullets[i].AnimImpact, RenderingManager.GameSheets[Bullets[i].SheetID], true, Bullets[i].Position);

                                    //Hurt player
                                    Players[j].KilledBy(true);
                                    // Only one player can be hurt by one bullet in a frame.
                                    break;
                                }
                            }
                        }
                    }
                    //Player bullet
                    else
                    {
                        // An entity counts only if its bounding box overlaps the strip from camera
                        // scroll plus 8 to plus 312, it is alive and active, and it is not a
                        // PowerUp or UltraCannon entity.
                        for (int j = 0; j < Level.Entities.Count; j++)
                        {
                            if (Level.Entities[j].BoundingRectangle.Right >= Level.CamScrollPosition + 8 && Level.Entities[j].BoundingRectangle.Left <= Level.CamScrollPosition + 312 && Level.Entities[j].IsAlive && Level.Entities[j].IsActive && Level.Entities[j].Type != EntityType.PowerUp && Level.Entities[j].Type != EntityType.UltraCannon)
                            {
                                // Dual bullets pass through top and bottom door enemies.
                                if (!((Level.Entities[j].Type == EntityType.EnemyDoorTop || Level.Entities[j].Type == EntityType.EnemyDoorBottom) && Bullets[i].GetBulletType() == BulletType.Dual))
                                {
                                    // Animation entities are never hit.
                                    if (Level.Entities[j].Type != EntityType.Animation)
                                    {
                                        //Check for collision
                                        if (Bullets[i].GetWorldBoundingBox().Intersects(Level.Entities[j].BoundingRectangle))
                                        {
                                            //Kill bullet
                                            if (!Bullets[i].Invincible)
                                            {
                                                // Bullets that die here still finish this hit:
                                                // impact, damage and score all follow.
                                                Bullets[i].IsAlive = false;
                                            }

                                            //Play impact sprite bullet
                                            if (Bullets[i].GetBulletType() != BulletType.Laser0)
                                            {
                                                // Laser0 places its impact at the entity's left edge
                                                // plus 0 to 7 pixels at the bullet's height, not at
                                                // the bullet's own position.
                                                spriteImpacts[i].PlayAnimation(Bullets[i].AnimImpact, RenderingManager.GameSheets[Bullets[i].SheetID], true, Bullets[i].Position);
                                            }
                                            else
                                            {
                                                // Randomizer.Next(0, 8) excludes its upper bound, so
                                                // the offset is 0 to 7.
                                                spriteImpacts[i].PlayAnimation(Bullets[i].AnimImpact, RenderingManager.GameSheets[Bullets[i].SheetID], true, new Vector2(Level.Entities[j].BoundingRectangle.GetLeftCenter().X + Randomizer.Next(0, 8), Bullets[i].Position.Y));
                                            }

                                            //Calculate multiplicator
                                            int _multiplicator = 1;
                                            // An ultra cannon hit always scores at 20x and
                                            // restarts the owner's cannon distance from the hit
                                            // point; FireMultiplicator shows no popup for 20.
                                            if (Bullets[i].GetBulletType() == BulletType.UltraCannon)
                                            {
                                                //Ultra cannon hits ennemy, so reset the distance for the next one ...
                                                Players[Bullets[i].OwnerID].UltraCannonSetDistance(Bullets[i].Position, true);
                                                // Next the entity takes the bullet's damage, and
                                                // Hurt returns the points it releases.
                                                _multiplicator = 20;
                                                FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                            }

                                            //Hurt ennemy
                                            int _pointsReleased = Level.Entities[j].Hurt(Bullets[i].Damage);

                                            //If explosion, they won't receive DMG and give points to bullet's owner
                                            if(_pointsReleased==0)
                                            {
                                                // Zero points leaves the entity loop at once with no
                                                // score; a non-invincible bullet was already killed
                                                // above.
                                                break;
                                            }

                                            //Calculate multiplicator
                                            if (!Bullets[i].Invincible && Bullets[i].GetBulletType()!=BulletType.UltraCannon)
                                            {
                                                // Younger bullets score more, first match wins.
                                                // Kaiju and life up to 0.025 s gives 16x, except
                                                // against BossCyberStrugg; Hard or above and up to
                                                // 0.07 s gives 8x; up to 0.14 s gives 4x; up to
                                                // 0.225 s gives 2x; anything older stays at 1x. For
                                                // example on Easy a 0.05 s hit gives 4x, while on
                                                // Hard the same hit gives 8x, so 100 released points
                                                // add 800.
                                                if (Difficulty >= DiffMode.Kaiju && Bullets[i].LifeTime <= 0.025f && Level.Entities[j].Type != EntityType.BossCyberStrugg)
                                                {
                                                    _multiplicator = 16;
                                                    FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                }
                                                else if (Difficulty >= DiffMode.Hard && Bullets[i].LifeTime <= 0.07f)
                                                {
                                                    _multiplicator = 8;
                                                    FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                }
                                                else if (Bullets[i].LifeTime <= 0.14f)
                                                {
                                                    _multiplicator = 4;
                                                    FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                }
                                                else if (Bullets[i].LifeTime <= 0.225f)
                                                {
                                                    _multiplicator = 2;
                                                    FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                }
                                            }

                                            //Add points
                                            Players[Bullets[i].OwnerID].Score += _multiplicator * _pointsReleased;

                                            //Delete bullets unless if boss
                                            if (!Bullets[i].Invincible)
                                            {
                                                // A non-invincible bullet stops at the first entity
                                                // it scores on; an invincible one goes on to later
                                                // entities in the same frame.
                                                break;
                                            }
                                        }
                                        //Check child
                                        else if (Level.Entities[j].Parts != null)
                                        {
                                            //Check parts
                                            for (int k = 0; k < Level.Entities[j].Parts.Length; k++)
                                            {
                                                // Parts are tested only when the bullet misses the
                                                // entity's own box, and only parts that are
                                                // collidable with life left count.
                                                if (Level.Entities[j].Parts[k].Collidable && Level.Entities[j].Parts[k].Life > 0)
                                                {
                                                    if (Bullets[i].GetWorldBoundingBox().Intersects(Level.Entities[j].Parts[k].BoundingRectangle))
                                                    {
                                                        //Kill bullet
                                                        if (!Bullets[i].Invincible)
                                                        {
                                                            Bullets[i].IsAlive = false;
                                                        }

                                                        //Play impact sprite bullet
                                                        spriteImpacts[i].PlayAnimation(Bullets[i].AnimImpact, RenderingManager.GameSheets[Bullets[i].SheetID], true, Bullets[i].Position);

                                                        //Calculate multiplicator
                                                        int _multiplicator = 1;
                                                        // Hits on parts use the same scoring as whole
                                                        // entities, except that a 20x ultra cannon hit here
                                                        // shows no popup.
                                                        if (Bullets[i].GetBulletType() == BulletType.UltraCannon)
                                                        {
                                                            //Ultra cannon hits ennemy, so reset the distance for the next one ...
                                                            Players[Bullets[i].OwnerID].UltraCannonSetDistance(Bullets[i].Position, true);
                                                            _multiplicator = 20;
                                                        }

                                                        //Hurt ennemy
                                                        int _pointsReleased = Level.Entities[j].Parts[k].Hurt(Bullets[i].Damage);

                                                        //If explosion, they won't receive DMG and give points to bullet's owner
                                                        if (_pointsReleased == 0)
                                                        {
                                                            // This break, like the one below, leaves only the
                                                            // parts loop; the dead-bullet check after the loop
                                                            // then leaves the entity loop.
                                                            break;
                                                        }

                                                        //Calculate multiplicator
                                                        if (!Bullets[i].Invincible && Bullets[i].GetBulletType() != BulletType.UltraCannon)
                                                        {
                                                            // Same thresholds as for whole entities; the boss
                                                            // exception tests the parent entity's type, not the
                                                            // part's.
                                                            if (Difficulty >= DiffMode.Kaiju && Bullets[i].LifeTime <= 0.025f && Level.Entities[j].Type != EntityType.BossCyberStrugg)
                                                            {
                                                                _multiplicator = 16;
                                                                FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                            }
                                                            else if (Difficulty >= DiffMode.Hard && Bullets[i].LifeTime <= 0.07f)
                                                            {
                                                                _multiplicator = 8;
                                                                FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                            }
                                                            else if (Bullets[i].LifeTime <= 0.14f)
                                                            {
                                                                _multiplicator = 4;
                                                                FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                            }
                                                            else if (Bullets[i].LifeTime <= 0.225f)
                                                            {
                                                                _multiplicator = 2;
                                                                FireMultiplicator(_multiplicator, Bullets[i].Position + new Vector2(0, -8));
                                                            }
                                                        }

                                                        //Add points
                                                        Players[Bullets[i].OwnerID].Score += _multiplicator * _pointsReleased;

                                                        //Delete bullets unless if boss
                                                        if (!Bullets[i].Invincible)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            //A killed bullet hurts no further entity
                                            if (!Bullets[i].IsAlive)
                                            {
                                                // Stops a bullet killed by a part from also hitting
                                                // later entities in the list.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Menu states other than Pause draw only the screen manager; gameplay states and Pause
        /// draw the level, bullets, impacts, explosions and popups, passing the paused flag so
        /// animations hold. The flash, warning banner and a second screen-manager draw then follow
        /// in every state.
        /// </summary>
        public void Draw(GameTime _gameTime)
        {
            //First admin draw
            if (GameState < GState.Demo && GameState != GState.Pause)
            {
                ScreenManager.DrawScreen(game, _gameTime);
            }
            else
            {
                //Second level
                Level.Draw(_gameTime);

                //Draw bullets
                for (int i = 0; i < MAXBULLETS; i++)
                {
                    // Bullets still waiting to appear stay hidden, though UpdateBullets already
                    // moves and tests them.
                    if (Bullets[i].IsAlive && Bullets[i].WaitTime <= 0)
                    {
                        // World X turns into screen X by subtracting the camera scroll; Y needs no
                        // change.
                        if (Bullets[i].FollowAngle)
                        {
                            if (Bullets[i].GetBulletType() != BulletType.Laser0)
                            {
                                // Ordinary rotating bullets point along their velocity with the
                                // HUD colour.
                                if (Bullets[i].GetBulletType() != BulletType.Laser1 && Bullets[i].GetBulletType() != BulletType.Laser2 && Bullets[i].GetBulletType() != BulletType.Laser3 && Bullets[i].GetBulletType() != BulletType.Laser4)
                                {
                                   Bullets[i].SpriteBullet.Draw(_gameTime, new Vector2(Bullets[i].Position.X - Level.CamScrollPosition, Bullets[i].Position.Y), (float)Bullets[i].Velocity.GetAngle(), SpriteEffects.None, RenderingManager.ColorHud0, GameState == GState.Pause);
                                }
                                else
                                {
                                    // Laser1 to Laser4 are stretched along their direction by
                                    // 0.135 times their speed, held between 0.15 and 2.5; a speed
                                    // of 10 gives 1.35. Their colour swings between light cyan and
                                    // turquoise with time and bullet age.
                                    Bullets[i].SpriteBullet.Draw(_gameTime, new Vector2(Bullets[i].Position.X - Level.CamScrollPosition,Bullets[i].Position.Y), new Vector2(MathHelper.Clamp(0.135f*Bullets[i].Velocity.Length(), 0.15f, 2.5f),1f), (float)Bullets[i].Velocity.GetAngle(), SpriteEffects.None, Color.Lerp(Color.LightCyan, Color.Turquoise,0.5f + 0.5f * (float)Math.Sin(6 * Level.TimeLapsed.TotalSeconds + Bullets[i].LifeTime * 20)), GameState == GState.Pause);
                                }
                            }
                            else
                            {
                                // Laser0 is drawn unrotated, its colour moving from light cyan
                                // toward turquoise as its life time passes 0.025 s on toward 0.125
                                // s.
                                Bullets[i].SpriteBullet.Draw(_gameTime, new Vector2(Bullets[i].Position.X - Level.CamScrollPosition, Bullets[i].Position.Y), 0, SpriteEffects.None, Color.Lerp(Color.LightCyan, Color.Turquoise, -0.25f + Bullets[i].LifeTime / 0.1f), GameState == GState.Pause);
                            }
                        }
                        else
                        {
                            Bullets[i].SpriteBullet.Draw(_gameTime, new Vector2(Bullets[i].Position.X - Level.CamScrollPosition, Bullets[i].Position.Y), 0, SpriteEffects.None, RenderingManager.ColorHud0, GameState == GState.Pause);
                        }
                    }
                    // Impact and explosion sprites are drawn from the same loop index but are
                    // separate pools; slots never started have a null animation and are skipped.
                    if (!spriteImpacts[i].IsOver && spriteImpacts[i].Animation!=null)
                    {
                        spriteImpacts[i].Draw(_gameTime, Level.CamScrollPosition, GameState == GState.Pause);
                    }
                    if (!spriteExplosions[i].IsOver && spriteExplosions[i].Animation != null)
                    {
                        spriteExplosions[i].Draw(_gameTime, Level.CamScrollPosition, GameState == GState.Pause);
                    }
                }

                //Draw multiplicators
                if (GameMode == GMode.Arcade)
                {
                    // Popups are drawn only in Arcade mode, matching FireMultiplicator and
                    // UpdateMultiplicators.
                    for (int i = 0; i < spriteMultiplicators.Length; i++)
                    {
                        if (!spriteMultiplicators[i].IsOver)
                        {
                            spriteMultiplicators[i].Draw(_gameTime, new Vector2(spriteMulPos[i].X - Level.CamScrollPosition, spriteMulPos[i].Y), 0, SpriteEffects.None, RenderingManager.ColorHud0, GameState == GState.Pause);
                        }
                    }
                }
            }

            #region Screen flash
            if (flashTimer > 0)
            {
                // Fraction of the flash left, so strength falls linearly; a 0.5 s flash with 0.25
                // s left draws at half its colour.
                float _outInPower = flashTimer / flashTotal;

                // A blank texture stretched over the whole screen target and tinted with the flash
                // colour.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, flashColor * _outInPower);
            }

            if (warningTimer>0)
            {
                // The banner pulses between about 0.625 and 1.025 of the HUD colour at 5 radians
                // per second of level time.
                RenderingManager.GameSheets[0].DrawSprite("warning", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y), RenderingManager.ColorHud0 * (0.825f + 0.2f * (float)Math.Sin(Level.TimeLapsed.TotalSeconds*5)));
            }
            #endregion

            //Second admin draw
            ScreenManager.DrawScreen(game, _gameTime);
        }

        /// <summary>
        /// While expTimer is positive and the spawn cooldown has run out, explosions are placed in
        /// free pool slots at random points in expRectangle. Each placement resets the cooldown to
        /// ten explosion frames divided by expAmount, so larger bursts spawn more often.
        /// </summary>
        private void UpdateExplosions(GameTime _gameTime)
        {
            float _deltaT = (float)_gameTime.ElapsedGameTime.TotalSeconds;
            // Counts down both for placed explosions and for busy slots passed over, so it limits
            // how much of the pool one call scans.
            int _expLeft = expAmount;
            // LoadNextLevel sets expTimer to -2, which keeps this idle until CreateExplosions
            // starts a new burst.
            if (expTimer > 0)
            {

                if (expLastSpawn <= 0)
                {
                    // Each pass of the outer loop tries to place one more explosion.
                    for (int i = 0; i < expAmount; i++)
                    {
                        for (int j = 0; j < spriteExplosions.Length; j++)
                        {
                            // A slot is free when its animation is over or was never started.
                            if (spriteExplosions[j].IsOver || spriteExplosions[j].Animation==null)
                            {
                                // Random.Next excludes its upper bound, so points run from the
                                // rectangle's left and top edges up to one pixel short of its
                                // right and bottom.
                                spriteExplosions[j].PlayAnimation(animExplosion, RenderingManager.GameSheets[0], true, new Point(Randomizer.Next(expRectangle.X, expRectangle.Right) + Level.CamScrollPosition, Randomizer.Next(expRectangle.Y, expRectangle.Bottom)));
                                // With the 0.045 s frame time, ten frames make 0.45 s; for an
                                // amount of 10 the next batch may come after 0.045 s.
                                expLastSpawn = animExplosion.FrameTime * 10f / (float)expAmount;
                                _expLeft--;
                                break;
                            }
                            else if (!spriteExplosions[j].IsOver)
	                        {
                                // Busy slots also count down _expLeft, so a full pool ends the
                                // scan once expAmount slots have been passed.
                                _expLeft--;
                                if (_expLeft == 0)
                                {
                                    break;
                                }
	                        }
                        }
                        // Caps one batch at expAmount / expDuration / (ten frame times). For
                        // example 10 explosions over 2 s with 0.45 s per ten frames gives a cap of
                        // about 11.1, so the batch runs the full outer loop.
                        if (expAmount - _expLeft >= expAmount / expDuration / (animExplosion.FrameTime*10f))
                        {
                            break;
                        }
                    }
                }
                // The cooldown keeps falling between batches and may go negative, which just means
                // the next call spawns.
                expLastSpawn -= _deltaT;
                expTimer -= _deltaT;
            }
        }

        /// <summary>
        /// Popups rise 60 pixels per second in Arcade mode; all 32 positions move, finished ones
        /// included.
        /// </summary>
        private void UpdateMultiplicators(GameTime _gameTime)
        {
            if (GameMode == GMode.Arcade)
            {
                for (int i = 0; i < spriteMulPos.Length; i++)
                {
                    spriteMulPos[i].Y -= 60 * (float)_gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Takes the first dead slot; when all MAXBULLETS slots are alive the shot is dropped
        /// without notice. An owner of -1 marks an enemy bullet, and any other value is used as an
        /// index into Players when the bullet scores.
        /// </summary>
        public static void FireBullet(Point _pos, Vector2 _vel, float _waitTime, float _timeToLive, bool _followAngle, bool _followCam,
            SpriteAnimation _animBullet, SpriteAnimation _animImpact, int _sheetID, BulletType _type, bool _useBC, float _BCRadius, Rectangle _BBox,int _damage, bool _invincible,int _ownerID)
        {
            for (int i = 0; i < MAXBULLETS; i++)
            {
                if (!Bullets[i].IsAlive)
                {
                    Bullets[i].Fire(_animBullet, _animImpact, _sheetID, _waitTime, _timeToLive, _pos, _vel, _followAngle, _followCam, _type, _useBC, _BCRadius, _BBox, _damage, _invincible, _ownerID);
                    break;
                }
            }
        }

        /// <summary>
        /// Same as the full form with invincible set to false.
        /// </summary>
        public static void FireBullet(Point _pos, Vector2 _vel, float _waitTime, float _timeToLive, bool _followAngle, bool _followCam,
            SpriteAnimation _animBullet, SpriteAnimation _animImpact, int _sheetID, BulletType _type, bool _useBC, float _BCRadius, Rectangle _BBox, int _damage, int _ownerID)
        {
            FireBullet(_pos, _vel, _waitTime, _timeToLive, _followAngle, _followCam, _animBullet, _animImpact, _sheetID, _type, _useBC, _BCRadius, _BBox, _damage, false, _ownerID);
        }

        /// <summary>
        /// Same as the full form with invincible false and owner -1, so every bullet fired through
        /// this overload is an enemy bullet.
        /// </summary>
        public static void FireBullet(Point _pos, Vector2 _vel, float _waitTime, float _timeToLive, bool _followAngle, bool _followCam,
            SpriteAnimation _animBullet, SpriteAnimation _animImpact, int _sheetID, BulletType _type, bool _useBC, float _BCRadius, Rectangle _BBox, int _damage)
        {
            FireBullet(_pos, _vel, _waitTime, _timeToLive, _followAngle, _followCam, _animBullet, _animImpact, _sheetID, _type, _useBC, _BCRadius, _BBox, _damage, false, -1);
        }

        /// <summary>
        /// With _rand set and the second player moved, either player is picked at random. Otherwise
        /// a lone moved player is the target, and when both or neither have moved the nearer one to
        /// _entPos is chosen, ties going to the first player.
        /// </summary>
        public static int GetTargetPlayer(Vector2 _entPos, bool _rand)
        {
            if (_rand && Players[1].HasMoved)
            {
                // Next(0, 2) returns 0 or 1.
                return Randomizer.Next(0, 2);
            }
            else
            {
                if (Players[0].HasMoved && !Players[1].HasMoved)
                {
                    return 0;
                }
                else if (!Players[0].HasMoved && Players[1].HasMoved)
                {
                    return 1;
                }
                else
                {
                    // Vector2.Distance takes refs here, so the entity position is a local copy
                    // passed by reference.
                    float _dist1, _dist2;

                    Vector2.Distance(ref Players[0].Position, ref _entPos, out _dist1);
                    Vector2.Distance(ref Players[1].Position, ref _entPos, out _dist2);

                    if (_dist1 <= _dist2)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a popup only in Arcade mode and only for 2, 4, 8 or 16; any other value, such as
        /// the 20 passed for ultra cannon hits, returns without touching the ring.
        /// </summary>
        public static void FireMultiplicator(int _mul,Vector2 _pos)
        {
            if (GameMode == GMode.Arcade)
            {
                if (_mul == 16)
                {
                    // This PlayAnimation call passes no sheet, so the sprite keeps the sheet set
                    // in the constructor.
                    spriteMultiplicators[spriteMulID].PlayAnimation(animMul16x, true);
                }
                else if (_mul == 8)
                {
                    spriteMultiplicators[spriteMulID].PlayAnimation(animMul8x, true);
                }
                else if (_mul == 4)
                {
                    spriteMultiplicators[spriteMulID].PlayAnimation(animMul4x, true);
                }
                else if (_mul == 2)
                {
                    spriteMultiplicators[spriteMulID].PlayAnimation(animMul2x, true);
                }
                else
                {
                    return;
                }
                // The position is stored in world space; Draw subtracts the camera scroll.
                spriteMulPos[spriteMulID] = _pos;
                // Wraps the ring index, for example 31 goes back to 0.
                spriteMulID = (spriteMulID + 1) % 32;
            }
        }

        /// <summary>
        /// Builds a fresh Level for the next index, picks the starting sub-mode and difficulty from
        /// the game mode, restarts the players in the new level, and clears the flash, fade,
        /// warning and explosion timers so nothing from the last level shows.
        /// </summary>
        public static void LoadNextLevel()
        {
            ShmupGame.AudioManager.StopMusic();
            // With numberOfLevels at 1, the index is always 0 after this line, so next means the
            // same level again.
            levelIndex = (levelIndex + 1) % numberOfLevels;
            Level = new Level(game, levelIndex);
            // Story mode starts in NoLevel; every other mode skips straight to None and takes its
            // difficulty from the saved arcade setting, cast straight to DiffMode.
            if (GameMode == GMode.Story)
            {
                SubMode = SMode.NoLevel;
            }
            else
            {
                SubMode = SMode.None;
                Difficulty = (DiffMode)SaveManager.Data.ArcadeDifficulty;
            }
            //Players
            if (Players != null)
            {
                // Skipped when Players is still null, as in the constructor's first load.
                for (int i = 0; i < Players.Length; i++)
                {
                    Level.StartNewLife(i, true);
                }
            }
            // A pad id above -2 marks that player as active, so the second player joins a level
            // only once a pad is assigned.
            if (InputManager.P1PadId > -2)
            {
                Players[0].HasMoved = true;
            }
            if (InputManager.P2PadId > -2)
            {
                Players[1].HasMoved = true;
            }
            warningTimer = 0;
            flashTimer = 0;
            fadeTimer = 0;
            // Negative means no burst is running; -2 keeps UpdateExplosions idle until
            // CreateExplosions sets a new time.
            expTimer = -2;
        }

        /// <summary>
        /// Steps the index back one so LoadNextLevel builds the same level again; from index 0 it
        /// goes to -1 and returns to 0. All bullets are then cleared, while their impact sprites
        /// are left to finish.
        /// </summary>
        public static void ReloadCurrentLevel(bool _resetScoreCounters)
        {
            levelIndex--;
            LoadNextLevel();
            for (int i = 0; i < Bullets.Length; i++)
			{
			    Bullets[i].IsAlive = false;
			}
            // Death counts survive a reload unless asked otherwise; monster and secret counts
            // reset every time.
            if (_resetScoreCounters)
            {
                countP1Deaths = countP2Deaths = 0;
            }
            countMonsters = countSecrets = 0;
        }

        /// <summary>
        /// Draws the fade overlay only in the sub-modes listed below. The fraction of fade time
        /// left is cut to sixths, s = floor(left * 6) / 6, and squared, giving stepped alpha that
        /// eases at one end.
        /// </summary>
        public static void DrawLevelFader()
        {
            if (SubMode == SMode.NoLevel || SubMode == SMode.Speech_DifficlutyChooser || SubMode == SMode.DifficultyChooser || SubMode == SMode.LevelFadeIn || SubMode == SMode.LevelFadeOut)
            {
                float steps = 6;
                float alpha;

                if (fadeWay == FadeWays.In)
                {
                    // Fading in starts fully covered at s = 1 and clears to alpha 0 as s reaches
                    // 0; at half time s is 0.5 and alpha is 0.75. Math.Max stops a timer that went
                    // just below zero from giving a negative s.
                    double _steps = Math.Max(0, Math.Floor(fadeTimer / fadeTotal * steps) / steps);
                    alpha = 1.0f - (float)Math.Pow(1.0f - _steps, 2);
                }
                else
                {
                    // Fading out starts clear at s = 1 and reaches alpha 1 at s = 0; at half time
                    // alpha is 0.25.
                    double _steps = Math.Max(0, Math.Floor(fadeTimer / fadeTotal * steps) / steps);
                    alpha = (float)Math.Pow(1.0f - _steps, 2);
                }

                // Covers the whole screen target with the fade colour at the computed alpha.
                RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, fadeColor * alpha);
            }
        }

        /// <summary>
        /// Starts a fade of _time seconds; the timer counts down in Update and DrawLevelFader reads
        /// the fraction left.
        /// </summary>
        public static void FadeLevel(FadeWays _fadeWay, Color _fadeCol,float _time)
        {
            fadeWay = _fadeWay;
            fadeColor = _fadeCol;
            // A zero time leaves fadeTimer at zero, so Update never counts it down.
            fadeTimer = fadeTotal = _time;
        }

        /// <summary>
        /// Restarts any running flash with the new colour and length.
        /// </summary>
        public static void FlashScreen(Color _flashCol, float _time)
        {
            flashColor = _flashCol;
            flashTimer = flashTotal = _time;
        }

        /// <summary>
        /// Story mode shows the warning through a speech sub-mode with its timer restarted, while
        /// every other mode gets a faint red flash of 0.5 s and the pulsing banner for 5.9 s.
        /// </summary>
        public static void WarningScreen()
        {
            if (GameMode == GMode.Story)
            {
                SubMode = SMode.Speech_WarningBoss;
                SubModeTimer = 0;
            }
            else
            {
                FlashScreen(Color.Red * 0.1f, 0.5f);
                warningTimer = 5.9f;
            }
        }

        /// <summary>
        /// Starts a burst of _amount explosions per batch over _timer seconds, inside a
        /// screen-space rectangle; UpdateExplosions does the spawning.
        /// </summary>
        public static void CreateExplosions(int _amount, float _timer,Rectangle _rect)
        {
            expAmount = _amount;
            expTimer = expDuration = _timer;
            expRectangle = _rect;
        }

        /// <summary>
        /// Uses the game stored by the constructor, so the constructor must have run first.
        /// </summary>
        public static void ExitGame()
        {
            game.Exit();
        }

        #endregion
    }
}

/*
 * Tests bullets, the ultra cannon, tile collision and the angle helpers. The bullet tests step
 * Bullet.Update by hand with 0.1 s frames on the shared game thread, so GameManager and the level
 * exist. Tests that change shared state (the camera scroll, the bullet pool or the tile grid) put
 * it back or leave their bullets dead.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shmup_GL;
using Xunit;

namespace Hawkwing.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Each Update sees 0.1 s elapsed; Bullet reads only the elapsed time.
        /// </summary>
        private static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1));
        private static readonly SpriteAnimation Shot = new SpriteAnimation("Default", true, 0.1f, "bullet00_0");

        /// <summary>
        /// A Classic bullet of owner 0 at (100, 50), moving 2 px right each update, with a 6 by 4
        /// box.
        /// </summary>
        private static Bullet Fire(float _waitTime, float _timeToLive, bool _followCam)
        {
            Bullet bullet = new Bullet();
            bullet.Fire(Shot, Shot, 0, _waitTime, _timeToLive, new Point(100, 50), new Vector2(2, 0), false, _followCam,
                BulletType.Classic, false, 2f, new Rectangle(0, 0, 6, 4), 1, false, 0);
            return bullet;
        }

        [Fact]
        public void BulletWaitsThenMovesEachFrameUntilItsTimeIsOver()
        {
            Harness.Run(_game =>
            {
                // Wait 0.15 s: the first update leaves 0.05 and the second drops it below zero,
                // both without moving; the third counts 0.1 s of life and moves to (102, 50).
                Bullet bullet = Fire(0.15f, 0.25f, false);

                bullet.Update(Frame);
                Assert.Equal(new Vector2(100, 50), bullet.Position);
                Assert.Equal(Rectangle.Empty, bullet.GetWorldBoundingBox());

                bullet.Update(Frame);
                bullet.Update(Frame);
                Assert.Equal(new Vector2(102, 50), bullet.Position);
                Assert.Equal(0.1f, bullet.LifeTime, 3);
                // The 6 by 4 box is centred on (102, 50): 102 - 3 = 99 and 50 - 2 = 48.
                Assert.Equal(new Rectangle(99, 48, 6, 4), bullet.GetWorldBoundingBox());

                // At 0.2 s its life is still under 0.25; the fifth update reaches 0.3 s and ends
                // it.
                bullet.Update(Frame);
                Assert.True(bullet.IsAlive);
                bullet.Update(Frame);
                Assert.False(bullet.IsAlive);

                // A time to live of zero sets no limit.
                Bullet endless = Fire(0f, 0f, false);
                for (int i = 0; i < 100; i++)
                {
                    endless.Update(Frame);
                }
                Assert.True(endless.IsAlive);
            });
        }

        [Fact]
        public void BulletFollowingTheCameraMovesWithTheScroll()
        {
            Harness.Run(_game =>
            {
                // 2 px of velocity plus 1 of scroll takes X from 100 to 103; the scroll is set
                // back to 0 afterwards.
                GameManager.Level.CameraScrollFrameValue = 1;
                Bullet bullet = Fire(0f, 0f, true);

                bullet.Update(Frame);

                Assert.Equal(new Vector2(103, 50), bullet.Position);
                GameManager.Level.CameraScrollFrameValue = 0;
            });
        }

        [Fact]
        public void EnemyFireBelongsToNoPlayer()
        {
            Harness.Run(_game =>
            {
                // Empties the pool so Single finds only the new bullet.
                foreach (Bullet old in GameManager.Bullets)
                {
                    old.IsAlive = false;
                }

                // Fired through GameManager with no owner argument.
                GameManager.FireBullet(new Point(10, 10), Vector2.One, 0, 0, false, false, Shot, Shot, 0, BulletType.Homing, false, 2f, new Rectangle(0, 0, 6, 6), 5);

                Bullet bullet = GameManager.Bullets.Single(_bullet => _bullet.IsAlive);
                Assert.Equal(-1, bullet.OwnerID);
                Assert.Equal(BulletType.Homing, bullet.GetBulletType());
                Assert.False(bullet.Invincible);
                bullet.IsAlive = false;
            });
        }

        [Fact]
        public void HomingEnemyBulletTurnsTowardThePlayer()
        {
            Harness.Run(_game =>
            {
                GameManager.Players[0].Position = new Vector2(100, 150);
                GameManager.Players[1].HasMoved = false;
                Bullet bullet = new Bullet();
                bullet.Fire(Shot, Shot, 0, 0, 0, new Point(100, 50), new Vector2(2, 0), false, false, BulletType.Homing, false, 2f, new Rectangle(0, 0, 6, 6), 5, false, -1);

                // Each update bends the velocity 8% toward the player straight below and rescales
                // it to 2: the first gives (1.84, 0.16), rescaled to about (1.99, 0.17).
                for (int i = 0; i < 10; i++)
                {
                    bullet.Update(Frame);
                }

                Assert.True(bullet.Velocity.Y > 1);
                // The rescale keeps the speed at 2 however far it turns.
                Assert.Equal(2f, bullet.Velocity.Length(), 3);
            });
        }

        [Fact]
        public void UltraCannonConnectsOnTouchAndFiresItsOwnShots()
        {
            Harness.Run(_game =>
            {
                Harness.StartArcade(_game);
                Entity cannon = GameManager.Level.Entities.First(_entity => _entity.Type == EntityType.UltraCannon);
                // Puts the camera 200 px before the cannon, then runs two seconds of play.
                GameManager.Level.CamScrollPosition = (int)cannon.Position.X - 200;
                _game.Updates(120);

                for (int i = 0; i < 60 && !GameManager.Players[0].IsUltraCannonConnected; i++)
                {
                    // The ship is put back at the same offset from the cannon each frame, for up
                    // to 60 frames, until it connects.
                    GameManager.Players[0].Position = cannon.Position + new Vector2(-16, -6);
                    _game.Frames(1);
                }
                Assert.True(GameManager.Players[0].IsUltraCannonConnected);

                _game.Frames(30, Keys.Space);
                Assert.Contains(GameManager.Bullets, _bullet => _bullet.IsAlive && _bullet.GetBulletType() == BulletType.UltraCannon && _bullet.OwnerID == 0);

                //Shots that fly out of view end: the pool keeps room after a long burst
                GameManager.Players[0].IsInvincible = true;
                for (int second = 0; second < 25; second++)
                {
                    _game.Updates(60, false, Keys.Space);
                    //The null sound output ends a sound in wall time: let each second's sounds end before the next
                    Thread.Sleep(100);
                }
                Assert.True(GameManager.Players[0].IsUltraCannonConnected);
                // Shots leaving the expanded camera bounds end, so 25 s of firing leaves between 1
                // and 20 alive.
                Assert.InRange(GameManager.Bullets.Count(_bullet => _bullet.IsAlive && _bullet.GetBulletType() == BulletType.UltraCannon), 1, 20);
                int alive = GameManager.Bullets.Count(_bullet => _bullet.IsAlive);
                // The pool still has a free slot: one more bullet comes alive.
                GameManager.FireBullet(new Point(10, 10), Vector2.One, 0, 0, false, false, Shot, Shot, 0, BulletType.Classic, false, 2f, new Rectangle(0, 0, 6, 6), 5);
                Assert.Equal(alive + 1, GameManager.Bullets.Count(_bullet => _bullet.IsAlive));
            });
        }

        /// <summary>
        /// Each row gives the kind of tile at cell (1, 1), the corner of a 2 by 2 box, and whether
        /// the box hits. Rows that differ only in X or Y tell which half of a diagonal tile is
        /// solid: DiagUpLeft passes at (17, 17) and hits at (29, 17).
        /// </summary>
        [Theory]
        [InlineData(TileCollision.Passable, 17, 17, false)]
        [InlineData(TileCollision.Impassable, 17, 17, true)]
        [InlineData(TileCollision.Impassable, 40, 17, false)]
        [InlineData(TileCollision.DiagUpLeft, 17, 17, false)]
        [InlineData(TileCollision.DiagUpLeft, 29, 17, true)]
        [InlineData(TileCollision.DiagUpRight, 29, 17, false)]
        [InlineData(TileCollision.DiagUpRight, 17, 17, true)]
        [InlineData(TileCollision.DiagDownLeft, 17, 29, false)]
        [InlineData(TileCollision.DiagDownLeft, 29, 29, true)]
        [InlineData(TileCollision.DiagDownRight, 29, 29, false)]
        [InlineData(TileCollision.DiagDownRight, 17, 29, true)]
        public void WorldCollisionFollowsEachTileKind(TileCollision _kind, int _x, int _y, bool _collides)
        {
            Harness.Run(_game =>
            {
                // The level's grid is swapped for a 4 by 3 passable one and put back before the
                // assert, so a failure leaves the real grid in place.
                Tile[,] levelTiles = GameManager.Level.Tiles;
                GameManager.Level.Tiles = new Tile[4, 3];
                for (int x = 0; x < 4; x++)
                {
                    for (int y = 0; y < 3; y++)
                    {
                        GameManager.Level.Tiles[x, y] = new Tile(0, null, TileCollision.Passable);
                    }
                }
                GameManager.Level.Tiles[1, 1] = new Tile(1, null, _kind);

                bool collides = GameManager.Level.CheckForWorldCollisions(new Rectangle(_x, _y, 2, 2));

                GameManager.Level.Tiles = levelTiles;
                Assert.Equal(_collides, collides);
            });
        }

        [Fact]
        public void AnglesStartLeftAndTurnClockwiseOnScreen()
        {
            // Plain math, run without the harness.
            Assert.Equal(0, new Vector2(-3, 0).GetAngle(), 5);
            Assert.Equal(Math.PI / 2, new Vector2(0, -3).GetAngle(), 5);
            Assert.Equal(Math.PI, new Vector2(3, 0).GetAngle(), 5);
            Assert.Equal(3 * Math.PI / 2, Vec2andAngleExtensions.GetAngle(new Vector2(0, 3)), 5);

            // (3, 4) turned into an angle and back gives its unit vector (0.6, 0.8).
            Vector2 back = Vec2andAngleExtensions.GetVector2(new Vector2(3, 4).GetAngle());
            Assert.Equal(0.6f, back.X, 4);
            Assert.Equal(0.8f, back.Y, 4);
            Assert.Equal(new Point(5, 7), new Point(2, 3).Add(new Point(3, 4)));
        }
    }
}

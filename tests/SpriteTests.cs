/*
 * Drives SpriteAnimated through the game's sprite batch with a three-frame explosion animation,
 * checking how frames advance, end or wrap, how playing again and pausing act, and how explicit
 * frame numbers wrap into range. The last test compares a sprite's bounds in a loaded sheet with
 * the first line of that sheet's data file on disk. Each draw goes through Draw, which wraps the
 * calls in SpriteBatch.Begin and End because MonoGame rejects sprite batch draws outside that
 * pair.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Shmup_GL;
using Xunit;

namespace Hawkwing.Tests
{
    public class SpriteTests
    {
        /// <summary>
        /// The elapsed time of 0.1 s equals the frame time Explosion passes, so each Draw call
        /// moves an unpaused sprite on by one frame.
        /// </summary>
        private static readonly GameTime Step = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1));

        /// <summary>
        /// Three frames of 0.1 s each, so the animation lasts 0.3 s in total.
        /// </summary>
        private static SpriteAnimation Explosion(bool _isLooping)
        {
            return new SpriteAnimation("explosion", _isLooping, 0.1f, "explosionA01", "explosionA02", "explosionA03");
        }

        //Draws _times frames of 0.1 s into the game's sprite batch
        private static void Draw(ref SpriteAnimated _sprite, int _times, bool _paused = false)
        {
            // The sprite comes in by ref, so the frame it advances is kept in the caller's
            // variable.
            RenderingManager.SpriteBatch.Begin();
            for (int i = 0; i < _times; i++)
            {
                _sprite.Draw(Step, Vector2.Zero, _paused);
            }
            RenderingManager.SpriteBatch.End();
        }

        [Fact]
        public void OneShotEndsOnItsLastFrameWhileLoopWraps()
        {
            Harness.Run(_game =>
            {
                SpriteAnimated oneShot = new SpriteAnimated();
                SpriteAnimated loop = new SpriteAnimated();
                oneShot.PlayAnimation(Explosion(false), RenderingManager.GameSheets[0]);
                loop.PlayAnimation(Explosion(true), RenderingManager.GameSheets[0]);

                // Two steps from frame 0 reach index 2, the last of the three frames, without the
                // one-shot being over; two more steps mark it over and leave it on index 2.
                Draw(ref oneShot, 2);
                Assert.Equal(2, oneShot.FrameIndex);
                Assert.False(oneShot.IsOver);
                Draw(ref oneShot, 2);
                Assert.True(oneShot.IsOver);
                Assert.Equal(2, oneShot.FrameIndex);

                // Four steps on the loop run 0, 1, 2, 0, 1, so it wraps back to index 1 and is
                // never over.
                Draw(ref loop, 4);
                Assert.Equal(1, loop.FrameIndex);
                Assert.False(loop.IsOver);
                // Compared to three decimals because float arithmetic on 0.1 s steps need not give
                // exactly 0.3f.
                Assert.Equal(0.3f, loop.Animation.TotalLength, 3);
            });
        }

        [Fact]
        public void PlayingAgainKeepsTheFrameUnlessForced()
        {
            Harness.Run(_game =>
            {
                SpriteAnimation explosion = Explosion(false);
                SpriteAnimated sprite = new SpriteAnimated();
                // A new sprite has no animation until PlayAnimation runs.
                Assert.Null(sprite.Animation);
                sprite.PlayAnimation(explosion, RenderingManager.GameSheets[0]);
                Draw(ref sprite, 4);

                // Playing the same animation again without the force flag keeps its state, so the
                // finished one-shot stays over; passing true restarts it at frame 0.
                sprite.PlayAnimation(explosion);
                Assert.True(sprite.IsOver);

                sprite.PlayAnimation(explosion, true);
                Assert.False(sprite.IsOver);
                Assert.Equal(0, sprite.FrameIndex);
            });
        }

        [Fact]
        public void PausedDrawHoldsTheFrameAndExplicitFramesWrap()
        {
            Harness.Run(_game =>
            {
                SpriteAnimated sprite = new SpriteAnimated();
                sprite.PlayAnimation(Explosion(true), RenderingManager.GameSheets[0]);

                // Five paused draws leave the frame where it started.
                Draw(ref sprite, 5, true);
                Assert.Equal(0, sprite.FrameIndex);

                // Explicit frames wrap over the three frames: 7 gives 1, and -1 counts back from
                // the end to give 2.
                sprite.SetExplicitFrame(7);
                Assert.Equal(1, sprite.FrameIndex);
                sprite.SetExplicitFrame(-1);
                Assert.Equal(2, sprite.FrameIndex);
            });
        }

        [Fact]
        public void SheetFindsASpriteOfItsDataFile()
        {
            Harness.Run(_game =>
            {
                // The first line holds a sprite name, then x, y, width and height, separated by
                // spaces; the test expects sheet index 2 to be the one loaded from this file.
                string line = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Content", "Sprites", "sheetL01.txt")).First();
                string[] values = line.Split(' ');

                Rectangle bounds = RenderingManager.GameSheets[2].Sprites[values[0]].Bounds;

                Assert.Equal(new Rectangle(int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4])), bounds);
                // The sprite's rectangle must also lie inside the sheet's texture.
                Assert.True(RenderingManager.GameSheets[2].Texture.Bounds.Contains(bounds));
            });
        }
    }
}

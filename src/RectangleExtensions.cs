/*
 * Extension and static helpers on integer rectangles for edge midpoints, overlap depth, recentring
 * and scaling; midpoints use float division so odd sizes land on half pixels.
 */
using System;
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    /// <summary>
    /// Helpers on rectangles: edge midpoints, intersection depth, move and scale
    /// </summary>
    public static class RectangleExtensions
    {
        public static Vector2 GetBottomCenter(this Rectangle _rect)
        {
            // For X 10 and Width 5, the midpoint X is 12.5, not 12.
            return new Vector2(_rect.X + _rect.Width / 2.0f, _rect.Bottom);
        }

        public static Vector2 GetTopCenter(this Rectangle _rect)
        {
            return new Vector2(_rect.X + _rect.Width / 2.0f, _rect.Top);
        }

        public static Vector2 GetLeftCenter(this Rectangle _rect)
        {
            return new Vector2(_rect.Left, _rect.Y + _rect.Height / 2.0f);
        }

        public static Vector2 GetRightCenter(this Rectangle _rect)
        {
            return new Vector2(_rect.Right, _rect.Y + _rect.Height / 2.0f);
        }

        /// <summary>
        /// Signed depth of the overlap of two rectangles, zero when they are apart
        /// </summary>
        public static Vector2 GetIntersectionDepth(this Rectangle _rectA, Rectangle _rectB)
        {
            float halfWidthA = _rectA.Width / 2.0f;
            float halfHeightA = _rectA.Height / 2.0f;
            float halfWidthB = _rectB.Width / 2.0f;
            float halfHeightB = _rectB.Height / 2.0f;

            Vector2 centerA = new Vector2(_rectA.Left + halfWidthA, _rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(_rectB.Left + halfWidthB, _rectB.Top + halfHeightB);

            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            float minDistanceX = halfWidthA + halfWidthB;
            float minDistanceY = halfHeightA + halfHeightB;

            // Rectangles whose edges only touch count as apart, because the test is
            // greater-or-equal.
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
            {
                return Vector2.Zero;
            }

            // The sign gives the direction that pushes A out. For example, with A's centre X at
            // 10, B's at 4 and half widths of 5 each, the distance is 6 and the depth is 4, so
            // moving A by +4 separates them. Equal centres give the full negative sum.
            float depthX = distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX;
            float depthY = distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY;
            return new Vector2(depthX, depthY);
        }

        /// <summary>
        /// The rectangle centred on _center
        /// </summary>
        public static Rectangle MoveTo(Rectangle _rect, Vector2 _center)
        {
            // The int cast truncates toward zero, so centre 10 with width 5 gives X 7, from 7.5.
            return new Rectangle((int)(_center.X - _rect.Width / 2.0f), (int)(_center.Y - _rect.Height / 2.0f), _rect.Width, _rect.Height);
        }

        /// <summary>
        /// The rectangle scaled about its centre
        /// </summary>
        public static Rectangle Scale(Rectangle _rect, Vector2 _scale)
        {
            // Sizes truncate, and the result keeps the old integer Center: width 10 at X 0 scaled
            // by 1.5 gives width 15 and X 5 - 7 = -2.
            int width = (int)(_rect.Width * _scale.X);
            int height = (int)(_rect.Height * _scale.Y);
            return new Rectangle(_rect.Center.X - width / 2, _rect.Center.Y - height / 2, width, height);
        }
    }
}

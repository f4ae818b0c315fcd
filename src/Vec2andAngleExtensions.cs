using System;
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    /// <summary>
    /// Angles in radians, 0 pointing left (-X), growing clockwise on screen, in [0, 2 Pi)
    /// </summary>
    public static class Vec2andAngleExtensions
    {
        public static double GetAngle(this Vector2 _vector)
        {
            double angle = Math.Atan2(-_vector.Y, -_vector.X);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>
        /// Unit vector of an angle, the inverse of GetAngle
        /// </summary>
        public static Vector2 GetVector2(double _angle)
        {
            return new Vector2((float)-Math.Cos(_angle), (float)-Math.Sin(_angle));
        }

        public static Point Add(this Point _point, Point _other)
        {
            return new Point(_point.X + _other.X, _point.Y + _other.Y);
        }
    }
}

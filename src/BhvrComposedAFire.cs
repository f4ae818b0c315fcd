/*
 * Defines a firing Bhvr whose 14-point path makes axis-aligned moves around a rectangle before a
 * long diagonal exit.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrComposedAFire : Bhvr
    {
        public BhvrComposedAFire()
        {
            // The corners are (-216,-48), (-384,-48), (-216,36) and (-384,36); repeated points
            // retrace edges, and the final leg spans 660 in X and 192 in Y.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-216, 0),
                new Point(-216, -48),
                new Point(-216, 36),
                new Point(-216, -48),
                new Point(-384, -48),
                new Point(-216, -48),
                new Point(-216, 36),
                new Point(-384, 36),
                new Point(-384, -48),
                new Point(-384, 36),
                new Point(-370, 24),
                new Point(-340, 8),
                new Point(-1000, 200)
            };
            CanFire = true;
        }
    }
}

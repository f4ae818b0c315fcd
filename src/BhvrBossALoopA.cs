/*
 * Defines a Bhvr whose only setup is a 33-point path that starts and ends at (0,0) and traces one
 * closed loop, assigned to the inherited PathPoints.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrBossALoopA : Bhvr
    {
        public BhvrBossALoopA()
        {
            // The points sit on a circle of radius about 100 centred on (-100,0), heading toward
            // negative Y first through (-100,-100), (-200,0) and (-100,100); for example (-62,-92)
            // lies 38 and 92 units off the centre, about 99.5 away.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-2, -19),
                new Point(-8, -38),
                new Point(-17, -56),
                new Point(-29, -71),
                new Point(-44, -83),
                new Point(-62, -92),
                new Point(-81, -98),
                new Point(-100, -100),
                new Point(-119, -98),
                new Point(-138, -92),
                new Point(-156, -83),
                new Point(-171, -71),
                new Point(-183, -56),
                new Point(-192, -38),
                new Point(-198, -19),
                new Point(-200, 0),
                new Point(-198, 19),
                new Point(-192, 38),
                new Point(-183, 56),
                new Point(-171, 71),
                new Point(-156, 83),
                new Point(-138, 92),
                new Point(-119, 98),
                new Point(-100, 100),
                new Point(-81, 98),
                new Point(-62, 92),
                new Point(-44, 83),
                new Point(-29, 71),
                new Point(-17, 56),
                new Point(-8, 38),
                new Point(-2, 19),
                new Point(0, 0)
            };
        }
    }
}

/*
 * Defines a Bhvr whose setup is a fixed 50-point path, stored in the inherited PathPoints, that
 * starts at (0,0), curls through a loop and leaves toward positive X and Y.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrBossAPathC : Bhvr
    {
        /// <summary>
        /// Each construction makes a new array, so instances do not share one PathPoints array
        /// through this code.
        /// </summary>
        public BhvrBossAPathC()
        {
            // Heading toward negative X, the route bends toward negative Y to its lowest Y of -128
            // at x -230 and reaches its furthest X of -324 at y -40. It curls back to y 35, then
            // runs toward (64,504), crossing x 0 between (-20,160) and (2,238). The last step adds
            // only 4 in Y.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-21, 2),
                new Point(-52, 6),
                new Point(-84, 8),
                new Point(-110, 8),
                new Point(-127, 5),
                new Point(-140, 0),
                new Point(-150, -7),
                new Point(-158, -18),
                new Point(-164, -34),
                new Point(-167, -53),
                new Point(-170, -73),
                new Point(-176, -90),
                new Point(-187, -103),
                new Point(-200, -115),
                new Point(-215, -124),
                new Point(-230, -128),
                new Point(-247, -127),
                new Point(-265, -122),
                new Point(-282, -114),
                new Point(-296, -104),
                new Point(-307, -91),
                new Point(-316, -74),
                new Point(-322, -57),
                new Point(-324, -40),
                new Point(-322, -23),
                new Point(-316, -6),
                new Point(-307, 10),
                new Point(-296, 22),
                new Point(-282, 29),
                new Point(-266, 34),
                new Point(-248, 35),
                new Point(-230, 34),
                new Point(-213, 29),
                new Point(-195, 20),
                new Point(-178, 12),
                new Point(-160, 8),
                new Point(-142, 8),
                new Point(-125, 10),
                new Point(-108, 18),
                new Point(-90, 32),
                new Point(-73, 52),
                new Point(-56, 76),
                new Point(-38, 111),
                new Point(-20, 160),
                new Point(2, 238),
                new Point(26, 338),
                new Point(49, 434),
                new Point(64, 500),
                new Point(64, 504)
            };
        }
    }
}

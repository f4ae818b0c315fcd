/*
 * Defines a Bhvr with a 30-point path from (0,0) to (-480,0) that rises 96 units toward negative Y
 * and drops back, turning through rounded corners.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrLULDL01 : Bhvr
    {
        public BhvrLULDL01()
        {
            // Each of the four corners bends with radius 32, as from (-64,0) to (-96,-32), using
            // five points between its ends. Straight runs join the corners, including (-128,-96)
            // to (-192,-96) across the top.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-64, 0),
                new Point(-76, -1),
                new Point(-83, -4),
                new Point(-88, -8),
                new Point(-92, -15),
                new Point(-95, -23),
                new Point(-96, -32),
                new Point(-96, -64),
                new Point(-97, -73),
                new Point(-100, -81),
                new Point(-104, -88),
                new Point(-109, -92),
                new Point(-116, -95),
                new Point(-128, -96),
                new Point(-192, -96),
                new Point(-204, -95),
                new Point(-211, -92),
                new Point(-216, -88),
                new Point(-220, -81),
                new Point(-223, -73),
                new Point(-224, -64),
                new Point(-224, -32),
                new Point(-225, -23),
                new Point(-228, -15),
                new Point(-232, -8),
                new Point(-237, -4),
                new Point(-244, -1),
                new Point(-256, 0),
                new Point(-480, 0)
            };
        }
    }
}

/*
 * Defines a Bhvr with a 41-point path from (0,0): a straight run to x -161, two laps round one
 * circle, then a straight run on to (-480,0).
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrCircleX2Down01 : Bhvr
    {
        public BhvrCircleX2Down01()
        {
            // The laps follow a circle of radius about 40 centred on (-180,40), passing (-180,0),
            // (-219,40), (-180,80) and (-141,40). The second lap repeats the first's points, with
            // a few coordinates off by one, such as (-219,32) against (-219,33). The exit through
            // (-195,0) then adds a final 285-unit leg.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-161, 0),
                new Point(-184, 2),
                new Point(-199, 6),
                new Point(-209, 12),
                new Point(-215, 20),
                new Point(-219, 32),
                new Point(-219, 47),
                new Point(-215, 60),
                new Point(-206, 70),
                new Point(-193, 77),
                new Point(-180, 80),
                new Point(-167, 77),
                new Point(-154, 70),
                new Point(-145, 60),
                new Point(-141, 47),
                new Point(-141, 33),
                new Point(-145, 20),
                new Point(-154, 10),
                new Point(-167, 3),
                new Point(-180, 0),
                new Point(-193, 3),
                new Point(-206, 10),
                new Point(-215, 20),
                new Point(-219, 33),
                new Point(-219, 47),
                new Point(-215, 60),
                new Point(-206, 70),
                new Point(-193, 77),
                new Point(-180, 80),
                new Point(-167, 77),
                new Point(-154, 70),
                new Point(-145, 60),
                new Point(-141, 47),
                new Point(-141, 32),
                new Point(-145, 20),
                new Point(-151, 12),
                new Point(-161, 6),
                new Point(-176, 2),
                new Point(-195, 0),
                new Point(-480, 0)
            };
        }
    }
}

/*
 * Defines a Bhvr whose setup is a fixed 53-point path, stored in the inherited PathPoints, running
 * from (0,0) through a wide swing and a peak to (-3,704).
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrBossAPathB : Bhvr
    {
        /// <summary>
        /// A new array is built on each construction, so every instance is handed its own
        /// PathPoints array by this code.
        /// </summary>
        public BhvrBossAPathB()
        {
            // The route heads toward negative X to about -293, swings toward positive Y near 200,
            // then climbs to a peak at (-100,-60), where nearby points mirror about x -100, such
            // as (-110,-51) and (-90,-51); it then drops, with closing gaps in Y of 62, 111, 148
            // and 143 before a last step of 2.
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(-52, -4),
                new Point(-128, -11),
                new Point(-205, -14),
                new Point(-260, -10),
                new Point(-285, 5),
                new Point(-293, 28),
                new Point(-292, 54),
                new Point(-290, 80),
                new Point(-289, 106),
                new Point(-284, 134),
                new Point(-275, 160),
                new Point(-260, 180),
                new Point(-236, 192),
                new Point(-205, 199),
                new Point(-174, 202),
                new Point(-150, 200),
                new Point(-135, 193),
                new Point(-126, 181),
                new Point(-121, 166),
                new Point(-120, 150),
                new Point(-126, 134),
                new Point(-139, 116),
                new Point(-153, 97),
                new Point(-160, 80),
                new Point(-160, 65),
                new Point(-155, 51),
                new Point(-148, 36),
                new Point(-140, 20),
                new Point(-131, -2),
                new Point(-121, -29),
                new Point(-110, -51),
                new Point(-100, -60),
                new Point(-90, -51),
                new Point(-79, -29),
                new Point(-69, -2),
                new Point(-60, 20),
                new Point(-53, 36),
                new Point(-46, 50),
                new Point(-42, 64),
                new Point(-40, 80),
                new Point(-44, 97),
                new Point(-51, 115),
                new Point(-58, 135),
                new Point(-60, 160),
                new Point(-54, 182),
                new Point(-42, 204),
                new Point(-30, 238),
                new Point(-20, 300),
                new Point(-13, 411),
                new Point(-8, 559),
                new Point(-3, 702),
                new Point(-3, 704)
            };
        }
    }
}

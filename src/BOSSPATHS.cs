/*
 * Defines fixed movement paths as Bhvr subclasses, each of which does nothing but fill the
 * inherited PathPoints array in its constructor. Every path starts at (0, 0), and its points keep
 * moving to negative x. Each constructor builds a new array, so instances do not share a path
 * array.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
    /// <summary>
    /// A long winding path of more than a hundred closely spaced points. It swings between about x
    /// = 94 and x = -390 while y stays between -14 and 300, then runs out to (-700, 400).
    /// </summary>
    public class BhvrBossAPathE : Bhvr
    {
        public BhvrBossAPathE()
        {
            // The last two points differ only by 4 in y, so the path ends with a very short final
            // segment.
            PathPoints = new Point[] { new Point(0, 0), new Point(-52, -4), new Point(-127, -10), new Point(-204, -14), new Point(-260, -10), new Point(-287, 5), new Point(-296, 27), new Point(-300, 51), new Point(-310, 70), new Point(-331, 82), new Point(-356, 91), new Point(-378, 100), new Point(-390, 110), new Point(-389, 125), new Point(-378, 141), new Point(-364, 157), new Point(-350, 170), new Point(-339, 179), new Point(-328, 185), new Point(-316, 189), new Point(-300, 190), new Point(-281, 187), new Point(-258, 179), new Point(-234, 172), new Point(-210, 170), new Point(-186, 172), new Point(-161, 178), new Point(-135, 186), new Point(-110, 200), new Point(-85, 224), new Point(-60, 256), new Point(-35, 285), new Point(-10, 300), new Point(18, 296), new Point(48, 280), new Point(73, 259), new Point(90, 240), new Point(94, 225), new Point(90, 210), new Point(81, 195), new Point(70, 180), new Point(58, 164), new Point(42, 146), new Point(26, 131), new Point(10, 120), new Point(-5, 117), new Point(-20, 120), new Point(-35, 123), new Point(-50, 120), new Point(-65, 108), new Point(-79, 91), new Point(-94, 74), new Point(-110, 60), new Point(-129, 51), new Point(-149, 45), new Point(-170, 41), new Point(-190, 40), new Point(-209, 41), new Point(-228, 45), new Point(-246, 51), new Point(-260, 60), new Point(-271, 73), new Point(-279, 89), new Point(-286, 105), new Point(-290, 120), new Point(-293, 132), new Point(-294, 142), new Point(-293, 151), new Point(-290, 160), new Point(-285, 169), new Point(-278, 177), new Point(-269, 184), new Point(-260, 190), new Point(-251, 194), new Point(-241, 198), new Point(-231, 199), new Point(-220, 200), new Point(-208, 200), new Point(-194, 198), new Point(-181, 195), new Point(-170, 190), new Point(-161, 182), new Point(-153, 173), new Point(-147, 162), new Point(-145, 150), new Point(-147, 136), new Point(-153, 121), new Point(-162, 106), new Point(-170, 95), new Point(-179, 89), new Point(-189, 85), new Point(-200, 84), new Point(-210, 85), new Point(-219, 87), new Point(-228, 92), new Point(-237, 98), new Point(-245, 105), new Point(-252, 115), new Point(-257, 127), new Point(-263, 139), new Point(-270, 150), new Point(-279, 157), new Point(-289, 163), new Point(-300, 169), new Point(-310, 180), new Point(-319, 197), new Point(-328, 219), new Point(-337, 242), new Point(-350, 260), new Point(-365, 271), new Point(-382, 279), new Point(-403, 287), new Point(-430, 300), new Point(-470, 323), new Point(-520, 352), new Point(-567, 381), new Point(-700, 400), new Point(-700, 404) };
        }
    }

    /// <summary>
    /// Goes 64 left, then 48 left and 48 in +y in one diagonal step, then straight on to x = -800
    /// at y = 48.
    /// </summary>
    public class BhvrLDDL48 : Bhvr
    {
        public BhvrLDDL48()
        {
            PathPoints = new Point[] { new Point(0, 0), new Point(-64, 0), new Point(-112, 48), new Point(-800, 48) };
        }
    }
    /// <summary>
    /// Mirrors BhvrLDDL48. Only the sign of y on the last two points changes, so the path ends at y
    /// = -48 instead of 48.
    /// </summary>
    public class BhvrLDUL48 : Bhvr
    {
        public BhvrLDUL48()
        {
            PathPoints = new Point[] { new Point(0, 0), new Point(-64, 0), new Point(-112, -48), new Point(-800, -48) };
        }
    }
}

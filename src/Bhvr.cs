/*
 * Defines movement presets as plain data: a base class with four flags and an array of integer
 * points, and many subclasses whose constructors only overwrite those fields. None of the classes
 * has logic; code that is handed a Bhvr reads the flags and PathPoints from it. Every preset path
 * starts at (0,0), and each subclass with the Fire suffix also sets CanFire. Most Fire classes
 * repeat their plain counterpart's points exactly, so a path edit usually has to be made twice. Up
 * and Down pairs are the same path with the sign of y flipped.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Shmup_GL {
    /// <summary>
    /// Defaults are every flag false and a one-point path at the origin. Field initializers run
    /// before a subclass constructor body, so a subclass keeps a default only for fields it does
    /// not assign. Each construction allocates fresh arrays, so changing one instance's PathPoints
    /// does not affect any other instance.
    /// </summary>
    public class Bhvr {
        public bool			LoopPath = false;
        public bool			FollowPlayerX = false;
        public bool			FollowPlayerY = false;
        public bool			CanFire = false;
        public Point[]		PathPoints = { Point.Zero };
    }

    #region FOLLOW
    /// <summary>
    /// The follow presets share a two-point path that is a single step of 8 toward negative x. They
    /// differ only in which of FollowPlayerX, FollowPlayerY and CanFire they set.
    /// </summary>
    public class BhvrFollowX : Bhvr {
        public BhvrFollowX() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-8, 0) };
            FollowPlayerX = true;
        }
    }

    public class BhvrFollowY : Bhvr {
        public BhvrFollowY() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-8, 0) };
            FollowPlayerY = true;
        }
    }

    public class BhvrFollowXY : Bhvr {
        public BhvrFollowXY() {
            // The second point here is (-1,0), one eighth of the (-8,0) step used by the other
            // follow presets, including BhvrFollowXYFire.
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-1, 0) };
            FollowPlayerX = true;
            FollowPlayerY = true;
        }
    }



    public class BhvrFollowXFire : Bhvr {
        public BhvrFollowXFire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-8, 0) };
            FollowPlayerX = true;
            CanFire = true;
        }
    }

    public class BhvrFollowYFire : Bhvr {
        public BhvrFollowYFire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-8, 0) };
            FollowPlayerY = true;
            CanFire = true;
        }
    }

    public class BhvrFollowXYFire : Bhvr {
        public BhvrFollowXYFire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-8, 0) };
            FollowPlayerX = true;
            FollowPlayerY = true;
            CanFire = true;
        }
    }
    #endregion

    #region LINE
    /// <summary>
    /// The line presets are two-point paths: horizontal moves reach 448 units and vertical moves
    /// reach 320 units from the start.
    /// </summary>
    public class BhvrLineLeft : Bhvr {
        public BhvrLineLeft() {
            PathPoints = new Point[2] { new Point(0, 0), new Point(-448, 0) };
        }
    }

    public class BhvrLineLeftFire : Bhvr {
        public BhvrLineLeftFire() {
            PathPoints = new Point[2] { new Point(0, 0), new Point(-448, 0) };
            CanFire = true;
        }
    }

    public class BhvrLineLeftUp01 : Bhvr {
        public BhvrLineLeftUp01() {
            // y changes by -64 over the 448 of x, a slope of 1/7. Up02 doubles that to -128 (2/7),
            // and the LeftDown classes use +64 and +128.
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, -64) };
        }
    }

    public class BhvrLineLeftUp01Fire : Bhvr {
        public BhvrLineLeftUp01Fire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, -64) };
            CanFire = true;
        }
    }

    public class BhvrLineLeftUp02 : Bhvr {
        public BhvrLineLeftUp02() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, -128) };
        }
    }

    public class BhvrLineLeftUp02Fire : Bhvr {
        public BhvrLineLeftUp02Fire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, -128) };
            CanFire = true;
        }
    }

    public class BhvrLineUp : Bhvr {
        public BhvrLineUp() {
            // This is a purely vertical move of 320 toward negative y; BhvrLineDown is the same
            // move toward positive y.
            PathPoints = new Point[2]{ new Point(0, 0), new Point(0, -320) };
        }
    }

    public class BhvrLineUpFire : Bhvr {
        public BhvrLineUpFire() {
            PathPoints = new Point[2] { new Point(0, 0), new Point(0, -320) };
            CanFire = true;
        }
    }

    public class BhvrLineLeftDown01 : Bhvr {
        public BhvrLineLeftDown01() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, 64) };
        }
    }

    public class BhvrLineLeftDown01Fire : Bhvr {
        public BhvrLineLeftDown01Fire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, 64) };
            CanFire = true;
        }
    }

    public class BhvrLineLeftDown02 : Bhvr {
        public BhvrLineLeftDown02() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, 128) };
        }
    }

    public class BhvrLineLeftDown02Fire : Bhvr {
        public BhvrLineLeftDown02Fire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(-448, 128) };
            CanFire = true;
        }
    }

    public class BhvrLineDown : Bhvr {
        public BhvrLineDown() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(0, 320) };
        }
    }

    public class BhvrLineDownFire : Bhvr {
        public BhvrLineDownFire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(0, 320) };
            CanFire = true;
        }
    }

    public class BhvrLineRight : Bhvr {
        public BhvrLineRight() {
            // This is the only line preset that moves toward positive x, reaching 448.
            PathPoints = new Point[2]{ new Point(0, 0), new Point(448, 0) };
        }
    }

    public class BhvrLineRightFire : Bhvr {
        public BhvrLineRightFire() {
            PathPoints = new Point[2]{ new Point(0, 0), new Point(448, 0) };
            CanFire = true;
        }
    }
    #endregion

    #region SQUARE
    /// <summary>
    /// The path runs 400 toward negative x, steps 48 in negative y, and comes back 232 toward
    /// positive x to -168. It then turns through a one-point bevel at (-160,-56), runs down to
    /// -166, bevels again at (-168,-174) and leaves toward negative x to -520.
    /// </summary>
    public class BhvrBackSquareDown : Bhvr {
        public BhvrBackSquareDown() {
            // The array size is written out, and C# rejects an initializer whose element count
            // differs from that size, so adding or removing a point means changing the 9 as well.
            // The point (-400,0) is listed twice in a row, which makes a segment of zero length.
            PathPoints = new Point[9]{ 
                new Point(  0,     0), 
                new Point(-400,    0), 
                new Point(-400,    0),
                new Point(-400,  -48), 
                new Point(-168,  -48), 
                new Point(-160,  -56), 
                new Point(-160, -166),
                new Point(-168, -174), 
                new Point(-520, -174) };
        }
    }

    /// <summary>
    /// This is the same nine points as BhvrBackSquareDown with every y negated.
    /// </summary>
    public class BhvrBackSquareUp : Bhvr {
        public BhvrBackSquareUp() {
            PathPoints = new Point[9]{ 
                new Point(  0,    0), 
                new Point(-400,   0),
                new Point(-400,   0),
                new Point(-400,  48), 
                new Point(-168,  48),
                new Point(-160,  56), 
                new Point(-160, 166),
                new Point(-168, 174), 
                new Point(-520, 174) };
        }
    }
    #endregion

    #region ZIGZAG

    /// <summary>
    /// The path goes straight to x -179, then hooks back: x reaches -193 and returns to -159 while
    /// y climbs steadily to -32. It then goes straight to -448. The result is a 32-unit sideways
    /// step with a small backward loop.
    /// </summary>
    public class BhvrZUpLeft01 : Bhvr {
        public BhvrZUpLeft01() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point(-179,   0), 
                new Point(-192,  -2),
                new Point(-193,  -6), 
                new Point(-184, -11), 
                new Point(-176, -16),
                new Point(-168, -21), 
                new Point(-159, -26), 
                new Point(-160, -30),
                new Point(-169, -32), 
                new Point(-448, -32) };
        }
    }

    /// <summary>
    /// These are the same eleven points as BhvrZUpLeft01; only CanFire differs.
    /// </summary>
    public class BhvrZUpLeft01Fire : Bhvr {
        public BhvrZUpLeft01Fire() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point(-179,   0), 
                new Point(-192,  -2),
                new Point(-193,  -6), 
                new Point(-184, -11), 
                new Point(-176, -16),
                new Point(-168, -21), 
                new Point(-159, -26), 
                new Point(-160, -30),
                new Point(-169, -32), 
                new Point(-448, -32) };
            CanFire = true;
        }
    }

    /// <summary>
    /// This is BhvrZUpLeft01 with every y negated, so the 32-unit step goes toward positive y.
    /// </summary>
    public class BhvrZDownLeft01 : Bhvr {
        public BhvrZDownLeft01() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point(-179,   0), 
                new Point(-192,   2),
                new Point(-193,   6), 
                new Point(-184,  11), 
                new Point(-176,  16),
                new Point(-168,  21), 
                new Point(-159,  26), 
                new Point(-160,  30),
                new Point(-169,  32), 
                new Point(-448,  32) };
        }
    }

    /// <summary>
    /// These are the same eleven points as BhvrZDownLeft01; only CanFire differs.
    /// </summary>
    public class BhvrZDownLeft01Fire : Bhvr {
        public BhvrZDownLeft01Fire() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point(-179,   0), 
                new Point(-192,   2),
                new Point(-193,   6), 
                new Point(-184,  11), 
                new Point(-176,  16),
                new Point(-168,  21), 
                new Point(-159,  26), 
                new Point(-160,  30),
                new Point(-169,  32), 
                new Point(-448,  32) };
            CanFire = true;
        }
    }




    /// <summary>
    /// The path goes straight to x -144, then bows out to x -192 at y -48 and comes back to x -144
    /// at y -96. That arc stays about 48 units from (-144,-48). The last point then jumps to x
    /// 1000, so the final leg reverses toward positive x.
    /// </summary>
    public class BhvrCurveLeftUpRight01 : Bhvr {
        public BhvrCurveLeftUpRight01() {
            PathPoints = new Point[21] { 
                new Point(   0,      0), 
                new Point(-144,      0), 
                new Point(-154,     -1), 
                new Point(-161,     -3), 
                new Point(-168,     -6), 
                new Point(-175,    -11), 
                new Point(-181,    -17), 
                new Point(-186,    -24), 
                new Point(-189,    -32), 
                new Point(-191,    -40), 
                new Point(-192,    -48), 
                new Point(-191,    -56), 
                new Point(-189,    -64), 
                new Point(-186,    -72), 
                new Point(-181,    -79), 
                new Point(-175,    -85), 
                new Point(-168,    -90), 
                new Point(-161,    -93), 
                new Point(-154,    -95), 
                new Point(-144,    -96),
                new Point( 1000,   -96) 
            };
        }
    }

    /// <summary>
    /// These are the same 21 points as BhvrCurveLeftUpRight01; only CanFire differs.
    /// </summary>
    public class BhvrCurveLeftUpRight01Fire : Bhvr {
        public BhvrCurveLeftUpRight01Fire() {
            PathPoints = new Point[21] { 
                new Point(   0,      0), 
                new Point(-144,      0), 
                new Point(-154,     -1), 
                new Point(-161,     -3), 
                new Point(-168,     -6), 
                new Point(-175,    -11), 
                new Point(-181,    -17), 
                new Point(-186,    -24), 
                new Point(-189,    -32), 
                new Point(-191,    -40), 
                new Point(-192,    -48), 
                new Point(-191,    -56), 
                new Point(-189,    -64), 
                new Point(-186,    -72), 
                new Point(-181,    -79), 
                new Point(-175,    -85), 
                new Point(-168,    -90), 
                new Point(-161,    -93), 
                new Point(-154,    -95), 
                new Point(-144,    -96),
                new Point( 1000,   -96) 
            };
            CanFire = true;
        }
    }


    /// <summary>
    /// The path is a smooth wave sampled roughly every 12 units of x. It crosses y 0 at x 0, -100,
    /// -200, -300 and -400, peaks near +32 at -48 and -250, and dips to -32 at -150 and -350. That
    /// gives a period of 200. It ends at (-448,31).
    /// </summary>
    public class BhvrZigZag01 : Bhvr {
        public BhvrZigZag01() {
            PathPoints = new Point[38]{ 
                new Point(   0,   0),
                new Point(  -4,   5), 
                new Point(  -9,  13), 
                new Point( -16,  21), 
                new Point( -25,  26), 
                new Point( -36,  29),
                new Point( -48,  31), 
                new Point( -62,  30), 
                new Point( -75,  26), 
                new Point( -88,  15), 
                new Point(-100,   0), 
                new Point(-112, -15),
                new Point(-125, -26), 
                new Point(-138, -31), 
                new Point(-150, -32), 
                new Point(-162, -31), 
                new Point(-175, -26), 
                new Point(-188, -15), 
                new Point(-200,   0), 
                new Point(-212,  15), 
                new Point(-225,  26), 
                new Point(-238,  31),
                new Point(-250,  32), 
                new Point(-262,  31), 
                new Point(-275,  26), 
                new Point(-288,  15), 
                new Point(-300,   0), 
                new Point(-312, -15), 
                new Point(-325, -26), 
                new Point(-338, -31),
                new Point(-350, -32), 
                new Point(-362, -31), 
                new Point(-375, -26), 
                new Point(-388, -15), 
                new Point(-400,   0), 
                new Point(-412,  15), 
                new Point(-425,  26), 
                new Point(-448,  31) };
        }
    }

    /// <summary>
    /// These are the same 38 points as BhvrZigZag01; only CanFire differs.
    /// </summary>
    public class BhvrZigZag01Fire : Bhvr {
        public BhvrZigZag01Fire() {
            PathPoints = new Point[38]{ 
                new Point(   0,   0),
                new Point(  -4,   5), 
                new Point(  -9,  13), 
                new Point( -16,  21), 
                new Point( -25,  26), 
                new Point( -36,  29),
                new Point( -48,  31), 
                new Point( -62,  30), 
                new Point( -75,  26), 
                new Point( -88,  15), 
                new Point(-100,   0), 
                new Point(-112, -15),
                new Point(-125, -26), 
                new Point(-138, -31), 
                new Point(-150, -32), 
                new Point(-162, -31), 
                new Point(-175, -26), 
                new Point(-188, -15), 
                new Point(-200,   0), 
                new Point(-212,  15), 
                new Point(-225,  26), 
                new Point(-238,  31),
                new Point(-250,  32), 
                new Point(-262,  31), 
                new Point(-275,  26), 
                new Point(-288,  15), 
                new Point(-300,   0), 
                new Point(-312, -15), 
                new Point(-325, -26), 
                new Point(-338, -31),
                new Point(-350, -32), 
                new Point(-362, -31), 
                new Point(-375, -26), 
                new Point(-388, -15), 
                new Point(-400,   0), 
                new Point(-412,  15), 
                new Point(-425,  26), 
                new Point(-448,  31) };
            CanFire = true;
        }
    }

    /// <summary>
    /// These are straight segments alternating y between +48 and -48. After a first 32-unit step,
    /// each one advances 64 in x, so the turns fall at x -32, -96, -160 and so on down to -480. No
    /// Fire counterpart is defined here.
    /// </summary>
    public class BhvrZigZag02 : Bhvr {
        public BhvrZigZag02() {
            PathPoints = new Point[9]{ 
                new Point(   0,   0), 
                new Point( -32,  48),
                new Point( -96, -48), 
                new Point(-160,  48), 
                new Point(-224, -48), 
                new Point(-288,  48),
                new Point(-352, -48), 
                new Point(-416,  48), 
                new Point(-480, -48) };
        }
    }
    #endregion

    #region PYRAMIDE
    /// <summary>
    /// After 28 units straight, y rises to a peak of 36 at x -100 and falls back to 0 at x -169.
    /// The path then runs straight to -448. The bump is close to symmetric about x -100, with y 32
    /// at both -92 and -108.
    /// </summary>
    public class BhvrPyramidDown01 : Bhvr {
        public BhvrPyramidDown01() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point( -28,   0), 
                new Point( -50,   4), 
                new Point( -72,  18),
                new Point( -92,  32), 
                new Point(-100,  36), 
                new Point(-108,  32), 
                new Point(-128,  18),
                new Point(-150,   4), 
                new Point(-169,   0), 
                new Point(-448,   0) };
        }
    }

    /// <summary>
    /// These are the same eleven points as BhvrPyramidDown01; only CanFire differs.
    /// </summary>
    public class BhvrPyramidDown01Fire : Bhvr {
        public BhvrPyramidDown01Fire() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point( -28,   0), 
                new Point( -50,   4), 
                new Point( -72,  18),
                new Point( -92,  32), 
                new Point(-100,  36), 
                new Point(-108,  32), 
                new Point(-128,  18),
                new Point(-150,   4), 
                new Point(-169,   0), 
                new Point(-448,   0) };
            CanFire = true;
        }
    }

    /// <summary>
    /// This is BhvrPyramidDown01 with every y negated, so the bump peaks at y -36.
    /// </summary>
    public class BhvrPyramideUp01 : Bhvr {
        public BhvrPyramideUp01() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point( -28,   0), 
                new Point( -50,  -4), 
                new Point( -72, -18),
                new Point( -92, -32), 
                new Point(-100, -36), 
                new Point(-108, -32), 
                new Point(-128, -18),
                new Point(-150,  -4), 
                new Point(-169,   0), 
                new Point(-448,   0) };
        }
    }

    /// <summary>
    /// These are the same eleven points as BhvrPyramideUp01; only CanFire differs.
    /// </summary>
    public class BhvrPyramideUp01Fire : Bhvr {
        public BhvrPyramideUp01Fire() {
            PathPoints = new Point[11]{ 
                new Point(   0,   0), 
                new Point( -28,   0), 
                new Point( -50,  -4), 
                new Point( -72, -18),
                new Point( -92, -32), 
                new Point(-100, -36), 
                new Point(-108, -32), 
                new Point(-128, -18),
                new Point(-150,  -4), 
                new Point(-169,   0), 
                new Point(-448,   0) };
            CanFire = true;
        }
    }
    #endregion

    #region CIRCLE
    /// <summary>
    /// The path goes straight to x -161, then circles a ring spanning x -219 to -141 and y -80 to
    /// 0, roughly 40 around (-180,-40). It goes round twice, passing through (-180,0) between the
    /// loops. It then exits at (-195,0) and runs straight to -480.
    /// </summary>
    public class BhvrCircleX2Up01 : Bhvr {
        public BhvrCircleX2Up01() {
            PathPoints = new Point[41] { 
                new Point(   0,   0), 
                new Point(-161,   0), 
                new Point(-184,  -2),
                new Point(-199,  -6), 
                new Point(-209, -12), 
                new Point(-215, -20),
                new Point(-219, -32), 
                new Point(-219, -47), 
                new Point(-215, -60),
                new Point(-206, -70), 
                new Point(-193, -77), 
                new Point(-180, -80),
                new Point(-167, -77), 
                new Point(-154, -70), 
                new Point(-145, -60), 
                new Point(-141, -47), 
                new Point(-141, -33), 
                new Point(-145, -20), 
                new Point(-154, -10), 
                new Point(-167,  -3),
                new Point(-180,   0), 
                new Point(-193,  -3), 
                new Point(-206, -10), 
                new Point(-215, -20), 
                new Point(-219, -33), 
                new Point(-219, -47), 
                new Point(-215, -60), 
                new Point(-206, -70),
                new Point(-193, -77), 
                new Point(-180, -80), 
                new Point(-167, -77), 
                new Point(-154, -70), 
                new Point(-145, -60), 
                new Point(-141, -47),
                new Point(-141, -32), 
                new Point(-145, -20), 
                new Point(-151, -12), 
                new Point(-161,  -6), 
                new Point(-176,  -2), 
                new Point(-195,   0),
                new Point(-480,   0) 
            };
        }
    }

    /// <summary>
    /// These are the same 41 points as BhvrCircleX2Up01; only CanFire differs.
    /// </summary>
    public class BhvrCircleX2Up01Fire : Bhvr {
        public BhvrCircleX2Up01Fire() {
            PathPoints = new Point[41] { 
                new Point(   0,   0), 
                new Point(-161,   0), 
                new Point(-184,  -2),
                new Point(-199,  -6), 
                new Point(-209, -12), 
                new Point(-215, -20),
                new Point(-219, -32), 
                new Point(-219, -47), 
                new Point(-215, -60),
                new Point(-206, -70), 
                new Point(-193, -77), 
                new Point(-180, -80),
                new Point(-167, -77), 
                new Point(-154, -70), 
                new Point(-145, -60), 
                new Point(-141, -47), 
                new Point(-141, -33), 
                new Point(-145, -20), 
                new Point(-154, -10), 
                new Point(-167,  -3),
                new Point(-180,   0), 
                new Point(-193,  -3), 
                new Point(-206, -10), 
                new Point(-215, -20), 
                new Point(-219, -33), 
                new Point(-219, -47), 
                new Point(-215, -60), 
                new Point(-206, -70),
                new Point(-193, -77), 
                new Point(-180, -80), 
                new Point(-167, -77), 
                new Point(-154, -70), 
                new Point(-145, -60), 
                new Point(-141, -47),
                new Point(-141, -32), 
                new Point(-145, -20), 
                new Point(-151, -12), 
                new Point(-161,  -6), 
                new Point(-176,  -2), 
                new Point(-195,   0),
                new Point(-480,   0) 
            };
            CanFire = true;
        }
    }
    #endregion
}

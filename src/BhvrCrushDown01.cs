/*
 * Defines a Bhvr that moves 32 units along positive Y and back, with LoopPath set.
 */
using Microsoft.Xna.Framework;

namespace Shmup_GL
{
    public class BhvrCrushDown01 : Bhvr
    {
        public BhvrCrushDown01()
        {
            PathPoints = new[]
            {
                new Point(0, 0),
                new Point(0, 32),
                new Point(0, 0)
            };
            LoopPath = true;
        }
    }
}

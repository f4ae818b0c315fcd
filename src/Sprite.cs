/*
 * Pairs a name with a rectangle built from x, y, width and height.
 */
using Microsoft.Xna.Framework;


namespace Shmup_GL {

    public class Sprite {

        /// Public Vars
        public string Name;
        public Rectangle Bounds;

        public Sprite( string _name, int _x, int _y, int _width, int _height ) {

            Name = _name;
            Bounds = new Rectangle( _x, _y, _width, _height );

        }

        public Sprite() { }

    }

}

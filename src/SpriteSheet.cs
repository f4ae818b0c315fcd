/*
 * Loads a texture from path.png and its sprite regions from path.txt, then draws a named region
 * either centred on a point or stretched into a rectangle through RenderingManager.SpriteBatch.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace Shmup_GL {

    /// <summary>
    /// A texture and its named sprites, listed in a data file beside it ("name x y width height" a line)
    /// </summary>
    public class SpriteSheet {

        /// Public Vars
        public Texture2D Texture;
        public Dictionary<string, Sprite> Sprites = new Dictionary<string, Sprite>();

        public SpriteSheet( ContentManager _content, string _path ) {

            var graphics = (IGraphicsDeviceService) _content.ServiceProvider.GetService( typeof( IGraphicsDeviceService ) );

            // The PNG is read straight from the title's files, not through the content pipeline,
            // using the device from the content manager's services.
            using ( var stream = TitleContainer.OpenStream( _path + ".png" ) )
                Texture = Texture2D.FromStream( graphics.GraphicsDevice, stream );

            using ( var reader = new StreamReader( TitleContainer.OpenStream( _path + ".txt" ) ) ) {

                string line;
                while ( ( line = reader.ReadLine() ) != null ) {

                    // Five space-separated fields, e.g. "ship 0 16 32 24"; a repeated name
                    // replaces the earlier sprite, and a line with fewer fields or a non-number
                    // throws.
                    var values = line.Split( ' ' );
                    Sprites[values[0]] = new Sprite( values[0], int.Parse( values[1] ), int.Parse( values[2] ), int.Parse( values[3] ), int.Parse( values[4] ) );

                }

            }

        }

        public void DrawSprite( string _name, Vector2 _center, Color _color ) {

            DrawSprite( _name, _center, _color, SpriteEffects.None );

        }

        public void DrawSprite( string _name, Vector2 _center, Color _color, SpriteEffects _effects ) {

            var bounds = Sprites[_name].Bounds;
            // Centred on _center by a half-size origin, unrotated, at scale 1.
            RenderingManager.SpriteBatch.Draw( Texture, _center, bounds, _color, 0f, new Vector2( bounds.Width / 2f, bounds.Height / 2f ), 1f, _effects, 0f );

        }

        public void DrawSprite( string _name, Rectangle _destination, Color _color ) {

            DrawSprite( _name, _destination, _color, SpriteEffects.None );

        }

        public void DrawSprite( string _name, Rectangle _destination, Color _color, SpriteEffects _effects ) {

            // Stretched to fill _destination, with the region's top-left at the rectangle's
            // top-left.
            RenderingManager.SpriteBatch.Draw( Texture, _destination, Sprites[_name].Bounds, _color, 0f, Vector2.Zero, _effects, 0f );

        }

    }

}

/*
 * Draws one background layer that tiles horizontally. The constructor copies a sheet index, the
 * segment sprite names and a scroll rate from the level data. Draw turns a camera position into a
 * pixel offset and lays segments left to right until the screen width is covered.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
#endregion

namespace Shmup_GL {
    class Layer {
        #region Fields

        ShmupGame game;
        
        public string[] SpriteNameBase;

        int sheetID, segments;
        public float ScrollRate;

        #endregion
        #region Ctor & Initialize

        public Layer(ShmupGame _game, DataLevelBase.LayerInfos _layerInfos) {
            game = _game;

            sheetID = _layerInfos.SheetID;
            SpriteNameBase = _layerInfos.Segments;
            segments = _layerInfos.Segments.Length;
            ScrollRate = _layerInfos.ScrollSpeed;
        } // Ctor

        #endregion
        #region Methods

        #region Update & Draw

        public void Draw(float _camScrollPosition) {
            // Every segment is placed at a stride equal to the width of the first segment's
            // sprite.
            int segWidth = RenderingManager.GameSheets[sheetID].Sprites[
                    SpriteNameBase[0]
                    ].Bounds.Width;
            // The camera position is scaled by ScrollRate, then split into a whole segment index
            // and a leftward pixel offset within that segment. For example, segWidth 100 and
            // scroll 250 give segFirst 2 and offset -50, so segment 2 is drawn at -50 and segment
            // 3 at 50.
            float scroll = _camScrollPosition * ScrollRate;
            int segFirst = (int)Math.Floor(scroll / segWidth);
            scroll = ((scroll / segWidth) - segFirst) * -segWidth;

            for (int s = 0; scroll + s * segWidth < RenderingManager.ScreenSize.X; s++) {
                RenderingManager.SpriteBatch
                    .Draw(
                        RenderingManager.GameSheets[sheetID].Texture,
                        new Vector2(scroll + s * segWidth, 0),
                        RenderingManager.GameSheets[sheetID].Sprites[
                            SpriteNameBase[(segFirst + s) % segments]
                        ].Bounds,
                        RenderingManager.ColorHud0
                    );
            } // draw layer loop (s)
        } // Draw

        #endregion

        #endregion
    } // class Layer
} // namespace Shmup_GL

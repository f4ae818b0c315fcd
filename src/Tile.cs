using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
	///<summary>
	///How a tile collides: not at all, fully, or on one side of its diagonal
	///</summary>
	public enum TileCollision
	{
		Passable, Impassable, DiagUpRight, DiagUpLeft, DiagDownRight, DiagDownLeft
	}

	///<summary>
	///One cell of the level's collision grid
	///</summary>
	public struct Tile
	{
		public int Index;
		public Texture2D Texture;
		public TileCollision Collision;

		/// <summary>
		/// Tile is a struct, so a copy taken from an array or list must be written back before
		/// changes stick.
		/// </summary>
		public Tile(int _index, Texture2D _texture, TileCollision _collision)
		{
			Index = _index;
			Texture = _texture;
			Collision = _collision;
		}
	}
}

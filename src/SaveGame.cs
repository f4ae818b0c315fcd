/*
 * Plain data holding display, audio and difficulty options plus the score table, all as public
 * fields.
 */
using System;
using System.Xml.Serialization;

namespace Shmup_GL
{
	[Serializable]
	public class SaveGame
	{
		//Options
		public int ArcadeDifficulty;
		
		public bool FullScreen;
		public bool BorderLess;
		public int Resolution; //Res from array, store index
		public int Filter; //Current filter

		public int Brightness;
		public int Rotation;
		public bool ShowIPS;
		public bool ShowFPS;
		public int VolumeMusic;
		public int VolumeSFX;
		public bool DemoModeSound;

		//Scores
		public ScoreEntry[] Scores;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, and it writes only public fields
		/// and properties like these.
		/// </summary>
		public SaveGame()
		{
		}
	}
}

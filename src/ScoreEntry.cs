/*
 * A serializable high-score record: player name, points and the difficulty played.
 */
using System;

namespace Shmup_GL
{
	[Serializable]
	public class ScoreEntry
	{
		public string Name;
		public int Points;
		public int Difficulty; //0 easy, 1 hard, 2 kaiju

		public ScoreEntry()
		{
		}
	}
}

/*
 * Checks the save system on the running game that Harness.Run provides: values written by
 * SaveManager.Save come back after SaveManager.Load, a Load with no file on disk writes one
 * holding the defaults, and NewScore slots an entry into the eight-row ranking. The tests share
 * SaveManager.Data and the save file on disk, so most of them put the default ranking back before
 * returning, leaving the next test the state it expects.
 */
using System.IO;
using Shmup_GL;
using Xunit;

namespace Hawkwing.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Path of the game's save file, which the second test deletes and then expects Load to
        /// recreate.
        /// </summary>
        private static readonly string SaveFile = Path.Combine(Harness.SaveFolder, "Hawkwing", "Savegame.gre");

        [Fact]
        public void OptionsAndScoresSurviveSaveAndLoad()
        {
            Harness.Run(_game =>
            {
                SaveManager.Data.VolumeMusic = 2;
                SaveManager.Data.Scores[3].Name = "ZZZ";
                SaveManager.Save();

                // These values differ from the ones saved just before, so the asserts after Load
                // can only pass if Load replaces them with what the file holds.
                SaveManager.Data.VolumeMusic = 5;
                SaveManager.Data.Scores[3].Name = "QQQ";
                SaveManager.Load();

                Assert.Equal(2, SaveManager.Data.VolumeMusic);
                Assert.Equal("ZZZ", SaveManager.Data.Scores[3].Name);
                // Load keeps the ranking at eight rows.
                Assert.Equal(8, SaveManager.Data.Scores.Length);

                // Puts back the default ranking and a music volume of 5 and saves them, so the
                // file on disk no longer holds ZZZ for later tests.
                SaveManager.SetDefaultScores();
                SaveManager.Data.VolumeMusic = 5;
                SaveManager.Save();
            });
        }

        [Fact]
        public void FirstLoadWithoutFileWritesTheDefaults()
        {
            Harness.Run(_game =>
            {
                // With the file gone and Brightness set to 0, the asserts show that Load fell back
                // to defaults and wrote them out: brightness 3 and a ranking from AAA on 75000
                // down to HHH on 25000.
                File.Delete(SaveFile);
                SaveManager.Data.Brightness = 0;

                SaveManager.Load();

                Assert.True(File.Exists(SaveFile));
                Assert.Equal(3, SaveManager.Data.Brightness);
                Assert.Equal("AAA", SaveManager.Data.Scores[0].Name);
                Assert.Equal(75000, SaveManager.Data.Scores[0].Points);
                Assert.Equal("HHH", SaveManager.Data.Scores[7].Name);
                Assert.Equal(25000, SaveManager.Data.Scores[7].Points);
            });
        }

        /// <summary>
        /// Each case gives a score and the index the test expects among the defaults: 90000 beats
        /// every row and goes first, 47000 and 45000 land at indices 3 and 4, and 1000 is below HHH
        /// and is not kept.
        /// </summary>
        [Theory]
        [InlineData(90000, 0)]
        [InlineData(47000, 3)]
        [InlineData(45000, 4)]
        [InlineData(1000, -1)]
        public void NewScoreTakesItsRankAndPushesTheRestDown(int _points, int _rank)
        {
            Harness.Run(_game =>
            {
                SaveManager.SetDefaultScores();
                ScoreEntry entry = new ScoreEntry() { Name = "NEW", Points = _points, Difficulty = 1 };

                SaveManager.NewScore(entry);

                Assert.Equal(8, SaveManager.Data.Scores.Length);
                // An index of -1 means the entry did not get into the ranking.
                Assert.Equal(_rank, System.Array.IndexOf(SaveManager.Data.Scores, entry));
                // When the entry gets in, GGG moves down to the last slot and HHH drops out;
                // otherwise HHH stays last.
                if (_rank >= 0)
                {
                    Assert.Equal("GGG", SaveManager.Data.Scores[7].Name);
                }
                else
                {
                    Assert.Equal("HHH", SaveManager.Data.Scores[7].Name);
                }
                // Resets the ranking so the next case starts from the defaults again.
                SaveManager.SetDefaultScores();
            });
        }
    }
}

/*
 * Holds the game's single SaveGame in the static Data property and stores it as XML in a storage
 * container named by folderName under the file saveName. Load and Save each pick a storage device
 * and open the container by blocking on the async wait handles, so they run synchronously on the
 * calling thread. When no file exists, Load writes the defaults out straight away. NewScore keeps
 * the fixed-length Scores table in descending order in memory only; a later Save call is what puts
 * it on disk.
 */
using System.IO;

using Microsoft.Xna.Framework.Storage;

using System.Xml.Serialization;


namespace Shmup_GL {

    public class SaveManager {

        public static SaveGame Data { get; set; }

        private const string folderName = "Hawkwing";
        private const string saveName = "Savegame.gre";

        public SaveManager() {

            // SetDefaultDatas below replaces this object entirely, so after construction Data
            // holds only the defaults.
            Data = new SaveGame() {
                Brightness = 3
            };

            SetDefaultDatas();

        }

        /// <summary>
        /// Called again on every Load and Save; passing null callbacks and waiting on the handle
        /// turns the selector into a blocking call.
        /// </summary>
        private static StorageDevice getStorageDevice() {

            var asyncResult = StorageDevice.BeginShowSelector( null, null );
            asyncResult.AsyncWaitHandle.WaitOne();

            var device = StorageDevice.EndShowSelector( asyncResult );
            asyncResult.AsyncWaitHandle.Close();

            return device;

        }

        public static void Load() {

            var storageDevice = getStorageDevice();

            var asyncResult = storageDevice.BeginOpenContainer( folderName, null, null );

            asyncResult.AsyncWaitHandle.WaitOne();
            // The container is disposed at the end of this block, after the file stream inside it.
            using ( var storageContainer = storageDevice.EndOpenContainer( asyncResult ) ) {

                asyncResult.AsyncWaitHandle.Close();

                // If save doesn't exist yet, create a new one and save it
                if ( !storageContainer.FileExists( saveName ) ) {
                    // Save runs only after the defaults are in place, so the file written is the
                    // default data and the next Load finds it.
                    SetDefaultDatas();
                    Save();
                    return;
                }

                // File exists, load it
                using ( var stream = storageContainer.OpenFile( saveName, FileMode.Open ) ) {

                    var serializer = new XmlSerializer( typeof( SaveGame ) );
                    // If the XML cannot be read, Deserialize throws before the assignment, leaving
                    // the previous Data untouched.
                    Data = (SaveGame) serializer.Deserialize( stream );

                }

            }

        }

        public static void Save() {

            var storageDevice = getStorageDevice();

            var asyncResult = storageDevice.BeginOpenContainer( folderName, null, null );
            asyncResult.AsyncWaitHandle.WaitOne();

            using ( var storageContainer = storageDevice.EndOpenContainer( asyncResult ) ) {

                asyncResult.AsyncWaitHandle.Close();

                // If file exists, we first delete it
                if ( storageContainer.FileExists( saveName ) )
                    storageContainer.DeleteFile( saveName );

                // Save file
                using ( var stream = storageContainer.CreateFile( saveName ) ) {

                    var serializer = new XmlSerializer( typeof( SaveGame ) );
                    serializer.Serialize( stream, Data );

                }

            }

        }

        private static void SetDefaultDatas() {

            // Builds a new SaveGame, discarding anything loaded; scores are set afterwards because
            // SetDefaultScores writes into this new Data.
            Data = new SaveGame() {
                // Set default menus options
                ArcadeDifficulty = 0, // Normal
                FullScreen = false,
                BorderLess = false,
                Resolution = 0,
                Filter = 0,
                Brightness = 3,
                Rotation = 0, // Auto
                ShowIPS = false,
                ShowFPS = false,
                VolumeMusic = 5,
                VolumeSFX = 5,
                DemoModeSound = false
            };

            SetDefaultScores();

        }

        public static void SetDefaultScores() {

            // Eight entries in descending points order; NewScore relies on that order to find an
            // insertion point.
            Data.Scores = new ScoreEntry[] {
                new ScoreEntry() { Name = "AAA", Points = 75000, Difficulty = 2 },
                new ScoreEntry() { Name = "BBB", Points = 60000, Difficulty = 1 },
                new ScoreEntry() { Name = "CCC", Points = 50000, Difficulty = 0 },
                new ScoreEntry() { Name = "DDD", Points = 45000, Difficulty = 1 },
                new ScoreEntry() { Name = "EEE", Points = 40000, Difficulty = 0 },
                new ScoreEntry() { Name = "FFF", Points = 35000, Difficulty = 1 },
                new ScoreEntry() { Name = "GGG", Points = 30000, Difficulty = 0 },
                new ScoreEntry() { Name = "HHH", Points = 25000, Difficulty = 1 }
            };

        }

        /// <summary>
        /// Finds the first entry the new score strictly beats; with the defaults, 55000 passes
        /// 75000 and 60000 and stops at 50000, so index is 2. Ties go after existing scores, so
        /// 25000 reaches index 8 and is dropped.
        /// </summary>
        public static void NewScore( ScoreEntry _entry ) {

            var index = 0;
            for ( var i = 0 ; i < Data.Scores.Length ; i++ ) {

                if ( _entry.Points > Data.Scores[i].Points ) {
                    break;
                }

                index++;

            }

            if ( index >= Data.Scores.Length ) {
                return;
            }

            // Walks backwards so each entry is copied before its slot is overwritten; the last
            // entry falls off the table.
            for ( var i = Data.Scores.Length - 1 ; i > index ; i-- ) {
                Data.Scores[i] = Data.Scores[i - 1];
            }

            Data.Scores[index] = _entry;

        }

    }

}

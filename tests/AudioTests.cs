/*
 * Checks through reflection that AudioManager keeps a playing sound's timer when Play is repeated
 * mid-sound and restarts it once the sound has ended, and that the music volume follows the saved
 * option.
 */
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Shmup_GL;
using Xunit;

namespace Hawkwing.Tests
{
    public class AudioTests
    {
        /// <summary>
        /// Reads the private sound field _sfx of the shared AudioManager, then the public field
        /// _field of that object.
        /// </summary>
        private static object Field(string _sfx, string _field)
        {
            object sfx = typeof(AudioManager).GetField(_sfx, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ShmupGame.AudioManager);
            return sfx.GetType().GetField(_field).GetValue(sfx);
        }

        [Fact]
        public void SoundEffectIsNotRestartedWhilePlayingOutsideItsTolerance()
        {
            Harness.Run(_game =>
            {
                float half = (float)((SoundEffect)Field("sfxVoiceIga", "Sound")).Duration.TotalSeconds / 2;
                ShmupGame.AudioManager.Update(10f);
                ShmupGame.AudioManager.Play(Sounds.SoundVoiceIga);
                ShmupGame.AudioManager.Update(half);

                ShmupGame.AudioManager.Play(Sounds.SoundVoiceIga);
                // The repeated Play midway left the timer at half the duration.
                Assert.Equal(half, (float)Field("sfxVoiceIga", "Timer"), 3);

                // Half plus half plus 0.01 s passes the full duration, so the sound is over and
                // the next Play starts the timer at zero.
                ShmupGame.AudioManager.Update(half + 0.01f);
                Assert.False((bool)Field("sfxVoiceIga", "IsPlaying"));
                ShmupGame.AudioManager.Play(Sounds.SoundVoiceIga);
                Assert.Equal(0f, (float)Field("sfxVoiceIga", "Timer"));
            });
        }

        [Fact]
        public void MusicTakesItsVolumeFromTheOptions()
        {
            Harness.Run(_game =>
            {
                int volume = SaveManager.Data.VolumeMusic;
                SaveManager.Data.VolumeMusic = 2;

                ShmupGame.AudioManager.Play(Sounds.MusicStage01);

                // Option 2 maps to a volume of 0.3.
                Assert.Equal(0.3f, MediaPlayer.Volume, 3);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                SaveManager.Data.VolumeMusic = volume;
                ShmupGame.AudioManager.StopMusic();
            });
        }
    }
}

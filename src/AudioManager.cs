/*
 * Loads every music track and sound effect once and plays them by enum value, keeping one
 * MediaPlayer song and a set of throttled SoundEffect slots. Music goes through the global
 * MediaPlayer, so starting a track replaces the current one. Each sound effect lives in an SFX
 * slot whose timer blocks replays until the clip is near its end. The per-sound tolerance in Play
 * sets how near that is. Update must be called every frame with elapsed seconds to advance those
 * timers. Dispose stops the player and releases every loaded asset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System;

namespace Shmup_GL {
    public class AudioManager : IDisposable {

        /// <summary>
        /// Holds one sound effect plus its playback clock, so the same clip is not stacked many
        /// times while it is still sounding. The slots are stored as struct fields, and calling
        /// Play or Update on a field mutates that field in place. Copying a slot into a local, an
        /// array element read by value, or a property would update only the copy and lose the timer
        /// state.
        /// </summary>
        private struct SFX {
            public SoundEffect Sound;
            public float Timer;
            public bool IsPlaying;

            /// <summary>
            /// _volume is passed straight to SoundEffect.Play, and _tolerance is the number of
            /// seconds before the clip's end at which a new start is allowed.
            /// </summary>
            public void Play(float _volume, float _tolerance) {
                // Example: a 1.0 s clip with tolerance 0.15 replays only once Timer reaches 0.85.
                // When the tolerance exceeds the duration, the threshold goes negative, so every
                // call plays and copies overlap. A tolerance of 0 waits for the whole clip.
                if (!IsPlaying || (Timer >= (float)Sound.Duration.TotalSeconds - _tolerance)) {
                    // Plays a fire-and-forget instance with pitch 0 and pan 0, meaning unshifted
                    // and centred; the slot does not track or stop that instance.
                    Sound.Play(_volume, 0f, 0f);
                    IsPlaying = true;
                    // The restart window is measured from this start, so resetting here is what
                    // makes the tolerance check in the condition above meaningful.
                    Timer = 0f;
                }
            }

            /// <summary>
            /// _time must be in seconds, because it is compared against Duration.TotalSeconds.
            /// Timer keeps growing after the clip ends, which keeps the replay condition true.
            /// </summary>
            public void Update(float _time) {
                Timer += _time;
                // Clears the flag once the clip's full length has elapsed, so the next Play starts
                // unconditionally regardless of tolerance.
                if (Timer > (float)Sound.Duration.TotalSeconds) {
                    IsPlaying = false;
                }
            }
        }

        // Members
        private ShmupGame game;

        /// <summary>
        /// Songs are streamed through MediaPlayer, which plays one song at a time.
        /// </summary>
        private Song musicIntroP1;
        private Song musicMenuChoice;
        private Song musicDialogVillain;
        private Song musicStage01;
        private Song musicBoss01;
        private Song musicGameOver;
        private Song musicCredits;
        private Song musicLogo;

        /// <summary>
        /// One slot per effect, each with its own independent timer, so throttling one sound never
        /// delays another.
        /// </summary>
        private SFX sfxAlarm0;
        private SFX sfxArrival;
        private SFX sfxBlaster0;
        private SFX sfxBlaster2;
        private SFX sfxBossScream;
        private SFX sfxBossCyberStruggHoming;
        private SFX sfxBossCyberStruggHurt1;
        private SFX sfxBossCyberStruggHurt2;
        private SFX sfxBossCyberStruggLaser;
        private SFX sfxBossCyberStruggShot;
        private SFX sfxBossExplosion;
        private SFX sfxCollected;
        private SFX sfxCongratulations;
        private SFX sfxDodge;
        private SFX sfxDoorClose;
        private SFX sfxDoorOpen;
        private SFX sfxGameOver;
        private SFX sfxGetReady;
        private SFX sfxImpacts0;
        private SFX sfxMenuMove;
        private SFX sfxMenuBack;
        private SFX sfxMonsterFireA;
        private SFX sfxMonsterHurt;
        private SFX sfxMonsterKilled;
        private SFX sfxPlayerCrashed;
        private SFX sfxPlayerKilled;
        private SFX sfxPlayerFireA;
        private SFX sfxPlayerFireAalt;
        private SFX sfxPowerUp;
        private SFX sfxShield;
        private SFX sfxWarning;
        private SFX sfxRespawn;
        private SFX sfxTitleImpact;
        private SFX sfxUCConnect;
        private SFX sfxUCStart;
        private SFX sfxUCLoop;
        private SFX sfxVirus;
        private SFX sfxVoiceIga;
        private SFX sfxVoiceOce;
        private SFX sfxVoiceVillain;

        /// <summary>
        /// Alternation flag for player fire, flipped on every SoundPlayerFireA request to pick
        /// between the two player-fire slots.
        /// </summary>
        private bool playerFireAused;

        private SFX sfxLogoLGS;

        // Constructors
        public AudioManager(ShmupGame _game) {
            // Every asset is loaded eagerly here, so construction needs a ready ContentManager. A
            // missing asset makes Load throw and aborts the constructor.
            game = _game;
            musicIntroP1 = game.Content.Load<Song>("Sounds/Musics/Intro_p1");
            musicMenuChoice = game.Content.Load<Song>("Sounds/Musics/MenuChoice");
            musicDialogVillain = game.Content.Load<Song>("Sounds/Musics/Dialog_villain");
            musicStage01 = game.Content.Load<Song>("Sounds/Musics/Stage_01");
            musicBoss01 = game.Content.Load<Song>("Sounds/Musics/Boss_01");
            musicGameOver = game.Content.Load<Song>("Sounds/Musics/GameOver");
            musicCredits = game.Content.Load<Song>("Sounds/Musics/Credits");
            musicLogo = game.Content.Load<Song>("Sounds/Musics/Logo_EvraNorStudio");

            // All slots start idle with a zero timer, so the first Play of each sound always goes
            // through.
            sfxAlarm0 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Alarm0"), Timer = 0f, IsPlaying = false };
            sfxArrival = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Arrival"), Timer = 0f, IsPlaying = false };
            sfxBlaster0 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Blaster0"), Timer = 0f, IsPlaying = false };
            sfxBlaster2 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Blaster2"), Timer = 0f, IsPlaying = false };
            sfxBossScream = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Boss_Scream"), Timer = 0f, IsPlaying = false };
            sfxBossCyberStruggHoming = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossA2_Homing"), Timer = 0f, IsPlaying = false };
            sfxBossCyberStruggHurt1 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossA2_Hurt"), Timer = 0f, IsPlaying = false };
            sfxBossCyberStruggHurt2 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossA2_Hurt2"), Timer = 0f, IsPlaying = false };
            sfxBossCyberStruggLaser = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossA2_Laser"), Timer = 0f, IsPlaying = false };
            sfxBossCyberStruggShot = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossA2_Shot"), Timer = 0f, IsPlaying = false };
            sfxBossExplosion = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/BossExplosion"), Timer = 0f, IsPlaying = false };
            sfxCollected = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Collected"), Timer = 0f, IsPlaying = false };
            sfxCongratulations = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Congratulations"), Timer = 0f, IsPlaying = false };
            sfxDodge = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Dodge"), Timer = 0f, IsPlaying = false };
            sfxDoorClose = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Door_Close"), Timer = 0f, IsPlaying = false };
            sfxDoorOpen = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Door_Open"), Timer = 0f, IsPlaying = false };
            sfxGameOver = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/GameOver"), Timer = 0f, IsPlaying = false };
            sfxGetReady = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/GetReady"), Timer = 0f, IsPlaying = false };
            sfxImpacts0 = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Impacts0"), Timer = 0f, IsPlaying = false };
            sfxMenuMove = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Menu_Move"), Timer = 0f, IsPlaying = false };
            sfxMenuBack = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Menu_Back"), Timer = 0f, IsPlaying = false };
            sfxMonsterFireA = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/MonsterFireA"), Timer = 0f, IsPlaying = false };
            sfxMonsterHurt = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/MonsterHurt"), Timer = 0f, IsPlaying = false };
            sfxMonsterKilled = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/MonsterKilled"), Timer = 0f, IsPlaying = false };
            sfxPlayerCrashed = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/PlayerCrashed"), Timer = 0f, IsPlaying = false };
            sfxPlayerKilled = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/PlayerKilled"), Timer = 0f, IsPlaying = false };
            sfxPlayerFireA = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/PlayerFireA"), Timer = 0f, IsPlaying = false };
            // Loads the same asset as sfxPlayerFireA but in a separate slot with its own timer.
            // The alternation in Play can therefore start a new shot while the other slot is still
            // throttled.
            sfxPlayerFireAalt = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/PlayerFireA"), Timer = 0f, IsPlaying = false };
            sfxPowerUp = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/PowerUp"), Timer = 0f, IsPlaying = false };
            sfxShield = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Shield"), Timer = 0f, IsPlaying = false };
            sfxWarning = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Warning"), Timer = 0f, IsPlaying = false };
            sfxRespawn = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Respawn"), Timer = 0f, IsPlaying = false };
            sfxTitleImpact = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Title_Impact"), Timer = 0f, IsPlaying = false };
            sfxUCConnect = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/UC_connect"), Timer = 0f, IsPlaying = false };
            sfxUCStart = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/UC_start"), Timer = 0f, IsPlaying = false };
            sfxUCLoop = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/UC_loop"), Timer = 0f, IsPlaying = false };
            sfxVirus = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Virus0"), Timer = 0f, IsPlaying = false };
            sfxVoiceIga = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Voice_Iga_revenge"), Timer = 0f, IsPlaying = false };
            sfxVoiceOce = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Voice_Oce_savegalaxy"), Timer = 0f, IsPlaying = false };
            sfxVoiceVillain = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Voice_Villain_hahaha"), Timer = 0f, IsPlaying = false };

            // Loaded from the same asset name as musicLogo but as a SoundEffect, so it is played
            // through a throttled slot rather than MediaPlayer.
            sfxLogoLGS = new SFX() { Sound = game.Content.Load<SoundEffect>("Sounds/Logo_EvraNorStudio"), Timer = 0f, IsPlaying = false };
        }


        // Methods
        public void Dispose() {
            // Stops playback before the songs are disposed, so MediaPlayer is not left holding a
            // song that is being released.
            MediaPlayer.Stop();

            musicIntroP1.Dispose();
            musicMenuChoice.Dispose();
            musicDialogVillain.Dispose();
            musicStage01.Dispose();
            musicBoss01.Dispose();
            musicGameOver.Dispose();
            musicCredits.Dispose();
            musicLogo.Dispose();

            // Releases each slot's SoundEffect; the slots keep their references, so the manager
            // must not play anything after Dispose.
            sfxAlarm0.Sound.Dispose();
            sfxArrival.Sound.Dispose();
            sfxBlaster0.Sound.Dispose();
            sfxBlaster2.Sound.Dispose();
            sfxBossScream.Sound.Dispose();
            sfxBossCyberStruggHoming.Sound.Dispose();
            sfxBossCyberStruggHurt1.Sound.Dispose();
            sfxBossCyberStruggHurt2.Sound.Dispose();
            sfxBossCyberStruggLaser.Sound.Dispose();
            sfxBossCyberStruggShot.Sound.Dispose();
            sfxBossExplosion.Sound.Dispose();
            sfxCollected.Sound.Dispose();
            sfxCongratulations.Sound.Dispose();
            sfxDodge.Sound.Dispose();
            sfxDoorClose.Sound.Dispose();
            sfxDoorOpen.Sound.Dispose();
            sfxGameOver.Sound.Dispose();
            sfxGetReady.Sound.Dispose();
            sfxImpacts0.Sound.Dispose();
            sfxMenuMove.Sound.Dispose();
            sfxMenuBack.Sound.Dispose();
            sfxMonsterFireA.Sound.Dispose();
            sfxMonsterHurt.Sound.Dispose();
            sfxMonsterKilled.Sound.Dispose();
            sfxPlayerCrashed.Sound.Dispose();
            sfxPlayerKilled.Sound.Dispose();
            sfxPlayerFireA.Sound.Dispose();
            sfxPlayerFireAalt.Sound.Dispose();
            sfxPowerUp.Sound.Dispose();
            sfxShield.Sound.Dispose();
            sfxWarning.Sound.Dispose();
            sfxRespawn.Sound.Dispose();
            sfxTitleImpact.Sound.Dispose();
            sfxUCConnect.Sound.Dispose();
            sfxUCStart.Sound.Dispose();
            sfxUCLoop.Sound.Dispose();
            sfxVirus.Sound.Dispose();
            sfxVoiceIga.Sound.Dispose();
            sfxVoiceOce.Sound.Dispose();
            sfxVoiceVillain.Sound.Dispose();
            sfxLogoLGS.Sound.Dispose();
        }

        /// <summary>
        /// Maps the enum value to an asset. Music cases start the song on MediaPlayer, then set its
        /// volume and repeat mode. Sound cases call the matching slot with a volume scaled from the
        /// saved SFX setting and a per-sound replay tolerance in seconds. Enum values without a
        /// case do nothing.
        /// </summary>
        public void Play(Sounds _sound, bool _restart) {
            switch (_sound) {
                case Sounds.MusicIntroP1: {
                    // MediaPlayer.Play replaces whatever song is current, so calling any music
                    // case switches tracks immediately.
                    MediaPlayer.Play(musicIntroP1);
                    // Music volume is the saved setting scaled by 0.15. For example, VolumeMusic 1
                    // gives 0.15 and VolumeMusic 0.5 gives 0.075. It is set right after Play, so
                    // it applies to the track just started.
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    // This track plays once. The menu, villain dialog and boss tracks set
                    // IsRepeating to true and loop.
                    MediaPlayer.IsRepeating = false;
                    break;
                }
                case Sounds.MusicMenuChoice: {
                    MediaPlayer.Play(musicMenuChoice);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    // Looping track; it keeps playing until another Play, StopMusic or PauseMusic.
                    MediaPlayer.IsRepeating = true;
                    break;
                }
                case Sounds.MusicDialogVillain: {
                    MediaPlayer.Play(musicDialogVillain);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    MediaPlayer.IsRepeating = true;
                    break;
                }
                case Sounds.MusicStage01: {
                    MediaPlayer.Play(musicStage01);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    MediaPlayer.IsRepeating = false;
                    break;
                }
                case Sounds.MusicBoss01: {
                    MediaPlayer.Play(musicBoss01);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    MediaPlayer.IsRepeating = true;
                    break;
                }
                case Sounds.MusicGameOver: {
                    MediaPlayer.Play(musicGameOver);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    MediaPlayer.IsRepeating = false;
                    break;
                }
                case Sounds.MusicCredits: {
                    MediaPlayer.Play(musicCredits);
                    MediaPlayer.Volume = 0.15f * SaveManager.Data.VolumeMusic;
                    MediaPlayer.IsRepeating = false;
                    break;
                }
                case Sounds.MusicLogo: {
                    MediaPlayer.Play(musicLogo);
                    // The logo track uses a fixed volume of 0.75 and ignores the saved music
                    // setting.
                    MediaPlayer.Volume = 0.75f;
                    MediaPlayer.IsRepeating = false;
                    break;
                }
                case Sounds.SoundAlarm0: {
                    // Effect volume is 0.2 times the saved SFX setting, so VolumeSFX 1 plays at
                    // 0.2. The 0.15 tolerance allows a replay 0.15 s before the clip ends.
                    sfxAlarm0.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundArrival: {
                    sfxArrival.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBlaster0: {
                    // Blaster shots allow a restart 0.25 s before the end, giving slightly denser
                    // repeats than the common 0.15.
                    sfxBlaster0.Play(0.2f * SaveManager.Data.VolumeSFX, 0.25f);
                    break;
                }
                case Sounds.SoundBlaster2: {
                    sfxBlaster2.Play(0.2f * SaveManager.Data.VolumeSFX, 0.25f);
                    break;
                }
                case Sounds.SoundBossScream: {
                    sfxBossScream.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBossCyberStruggHoming: {
                    sfxBossCyberStruggHoming.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBossCyberStruggHurt1: {
                    sfxBossCyberStruggHurt1.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBossCyberStruggHurt2: {
                    sfxBossCyberStruggHurt2.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBossCyberStruggLaser: {
                    sfxBossCyberStruggLaser.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundBossCyberStruggShot: {
                    // A tolerance of 0.85 lets this shot sound restart long before it finishes. If
                    // the clip is shorter than 0.85 s, every call plays.
                    sfxBossCyberStruggShot.Play(0.2f * SaveManager.Data.VolumeSFX, 0.85f);
                    break;
                }
                case Sounds.SoundBossExplosion: {
                    sfxBossExplosion.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundCollected: {
                    sfxCollected.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundCongratulations: {
                    sfxCongratulations.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundDodge: {
                    // The 1.5 s tolerance means any dodge clip shorter than 1.5 s replays on every
                    // call, layering copies.
                    sfxDodge.Play(0.2f * SaveManager.Data.VolumeSFX, 1.5f);
                    break;
                }
                case Sounds.SoundDoorClose: {
                    // Door sounds may restart 0.75 s before their end.
                    sfxDoorClose.Play(0.2f * SaveManager.Data.VolumeSFX, 0.75f);
                    break;
                }
                case Sounds.SoundDoorOpen: {
                    sfxDoorOpen.Play(0.2f * SaveManager.Data.VolumeSFX, 0.75f);
                    break;
                }
                case Sounds.SoundGameOver: {
                    sfxGameOver.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundGetReady: {
                    sfxGetReady.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundImpacts0: {
                    // Impacts may restart half a second before the clip ends.
                    sfxImpacts0.Play(0.2f * SaveManager.Data.VolumeSFX, 0.5f);
                    break;
                }
                case Sounds.SoundMenuMove: {
                    // A 2 s tolerance makes the menu cursor sound play on each move unless the
                    // clip is longer than 2 s. This matters because menu input can repeat faster
                    // than the clip length.
                    sfxMenuMove.Play(0.2f * SaveManager.Data.VolumeSFX, 2f);
                    break;
                }
                case Sounds.SoundMenuBack: {
                    sfxMenuBack.Play(0.2f * SaveManager.Data.VolumeSFX, 2f);
                    break;
                }
                case Sounds.SoundMonsterFireA: {
                    // Monster sounds share a 0.35 s tolerance, which caps how densely many enemies
                    // can trigger them.
                    sfxMonsterFireA.Play(0.2f * SaveManager.Data.VolumeSFX, 0.35f);
                    break;
                }
                case Sounds.SoundMonsterHurt: {
                    sfxMonsterHurt.Play(0.2f * SaveManager.Data.VolumeSFX, 0.35f);
                    break;
                }
                case Sounds.SoundMonsterKilled: {
                    sfxMonsterKilled.Play(0.2f * SaveManager.Data.VolumeSFX, 0.35f);
                    break;
                }
                case Sounds.SoundPlayerCrashed: {
                    // Player crash and death may restart 0.5 s before their clip ends.
                    sfxPlayerCrashed.Play(0.2f * SaveManager.Data.VolumeSFX, 0.5f);
                    break;
                }
                case Sounds.SoundPlayerKilled: {
                    sfxPlayerKilled.Play(0.2f * SaveManager.Data.VolumeSFX, 0.5f);
                    break;
                }
                case Sounds.SoundPlayerFireA: {
                    // Consecutive requests alternate between the two player-fire slots. Each slot
                    // is throttled separately, so two shots can overlap even while one slot is
                    // still inside its window.
                    if (!playerFireAused) {
                        sfxPlayerFireA.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                        playerFireAused = true;
                    }
                    else {
                        sfxPlayerFireAalt.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                        playerFireAused = false;
                    }
                    break;
                }
                case Sounds.SoundPowerUp: {
                    sfxPowerUp.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundShield: {
                    sfxShield.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundWarning: {
                    sfxWarning.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundRespawn: {
                    sfxRespawn.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundTitleImpact: {
                    sfxTitleImpact.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundUCConnect: {
                    sfxUCConnect.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundUCStart: {
                    sfxUCStart.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundUCLoop: {
                    sfxUCLoop.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundVirus: {
                    sfxVirus.Play(0.2f * SaveManager.Data.VolumeSFX, 0.15f);
                    break;
                }
                case Sounds.SoundVoiceIga: {
                    // A zero tolerance means a voice line cannot be restarted until it has fully
                    // played, so repeated requests during the line are dropped.
                    sfxVoiceIga.Play(0.2f * SaveManager.Data.VolumeSFX, 0f);
                    break;
                }
                case Sounds.SoundVoiceOce: {
                    sfxVoiceOce.Play(0.2f * SaveManager.Data.VolumeSFX, 0f);
                    break;
                }
                case Sounds.SoundVoiceVillain: {
                    sfxVoiceVillain.Play(0.2f * SaveManager.Data.VolumeSFX, 0f);
                    break;
                }
                case Sounds.SoundLogoLGS: {
                    // The logo effect uses the saved SFX volume, while the logo music track above
                    // uses a fixed volume.
                    sfxLogoLGS.Play(0.2f * SaveManager.Data.VolumeSFX, 0f);
                    break;
                }
            }
        }
        /// <summary>
        /// Convenience overload that forwards with _restart set to false.
        /// </summary>
        public void Play(Sounds _sound) {
            Play(_sound, false);
        }
        /// <summary>
        /// Applies the same 0.15 factor as the music cases of Play, so a value taken from the
        /// options matches what a new track would get. It only changes the live MediaPlayer volume
        /// and does not store the value.
        /// </summary>
        public void SetMusicVolume(float _volume) {
            MediaPlayer.Volume = 0.15f * _volume;
        }
        /// <summary>
        /// Stops whichever song MediaPlayer is playing; the next music Play starts its track from
        /// the beginning.
        /// </summary>
        public void StopMusic() {
            MediaPlayer.Stop();
        }
        /// <summary>
        /// Pauses the current song in place so ResumeMusic continues from the same position.
        /// </summary>
        public void PauseMusic() {
            MediaPlayer.Pause();
        }
        public void ResumeMusic() {
            MediaPlayer.Resume();
        }
        /// <summary>
        /// Must run once per frame with the elapsed seconds. Without it, timers never advance, and
        /// a sound whose tolerance is smaller than its duration stays blocked after its first play.
        /// </summary>
        public void Update(float _timeDelta) {
            sfxAlarm0.Update(_timeDelta);
            sfxArrival.Update(_timeDelta);
            sfxBlaster0.Update(_timeDelta);
            sfxBlaster2.Update(_timeDelta);
            sfxBossScream.Update(_timeDelta);
            sfxBossCyberStruggHoming.Update(_timeDelta);
            sfxBossCyberStruggHurt1.Update(_timeDelta);
            sfxBossCyberStruggHurt2.Update(_timeDelta);
            sfxBossCyberStruggLaser.Update(_timeDelta);
            sfxBossCyberStruggShot.Update(_timeDelta);
            sfxBossExplosion.Update(_timeDelta);
            sfxCollected.Update(_timeDelta);
            sfxCongratulations.Update(_timeDelta);
            sfxDodge.Update(_timeDelta);
            sfxDoorClose.Update(_timeDelta);
            sfxDoorOpen.Update(_timeDelta);
            sfxGameOver.Update(_timeDelta);
            sfxGetReady.Update(_timeDelta);
            sfxImpacts0.Update(_timeDelta);
            sfxMenuMove.Update(_timeDelta);
            sfxMenuBack.Update(_timeDelta);
            sfxMonsterFireA.Update(_timeDelta);
            sfxMonsterHurt.Update(_timeDelta);
            sfxMonsterKilled.Update(_timeDelta);
            sfxPlayerCrashed.Update(_timeDelta);
            sfxPlayerKilled.Update(_timeDelta);
            // Both player-fire slots are advanced, because either may be the one chosen next by
            // the alternation flag.
            sfxPlayerFireA.Update(_timeDelta);
            sfxPlayerFireAalt.Update(_timeDelta);
            sfxPowerUp.Update(_timeDelta);
            sfxShield.Update(_timeDelta);
            sfxWarning.Update(_timeDelta);
            sfxRespawn.Update(_timeDelta);
            sfxTitleImpact.Update(_timeDelta);
            sfxUCConnect.Update(_timeDelta);
            sfxUCStart.Update(_timeDelta);
            sfxUCLoop.Update(_timeDelta);
            sfxVirus.Update(_timeDelta);
            sfxVoiceIga.Update(_timeDelta);
            sfxVoiceOce.Update(_timeDelta);
            sfxVoiceVillain.Update(_timeDelta);
            sfxLogoLGS.Update(_timeDelta);
        }
    }
}

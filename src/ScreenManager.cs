/*
 * Owns one screen object per game state, stored under string keys, and drives them from
 * GameManager.GameState. Each frame every screen gets an Update call, with the active flag true
 * only for the screen matching the current state, while DrawScreen draws just that one screen.
 * When the state differs from GameManager.LastGameState, the screen of the state being left is
 * reset. A full-screen fade overlay, quantised into four steps, is counted down in UpdateScreen
 * and drawn last in DrawScreen. The Pause state draws a resampled copy of the game render targets
 * behind the pause screen.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace Shmup_GL {

    public class ScreenManager {

        // Screens
        private static Dictionary<string, GameScreen> MenuScreens;

        // Fade timer
        private static float fadeTimer;
        /// <summary>
        /// Starting length of the current fade; fadeTimer counts down from it, so fadeTimer /
        /// fadeTotal runs from 1 towards 0.
        /// </summary>
        private static float fadeTotal;
        /// <summary>
        /// Multiplied by the fade amount in DrawFader, which scales all four components, alpha
        /// included, so an amount of 0 gives a fully transparent colour.
        /// </summary>
        private static Microsoft.Xna.Framework.Color fadeColor = new Microsoft.Xna.Framework.Color( 0.1f, 0.1f, 0.1f );
        private enum FadeWays { In, Out, None };
        /// <summary>
        /// None means DrawFader draws nothing.
        /// </summary>
        private static FadeWays fadeWay = FadeWays.None;

        public ScreenManager() {

            MenuScreens = new Dictionary<string, GameScreen>();

            // These keys must match the ones used in UpdateScreen and DrawScreen exactly; a
            // mismatch throws KeyNotFoundException at lookup, and adding a key twice throws
            // ArgumentException here.
            MenuScreens.Add( "ROMCheck", new ScreenROMCheck() );
            MenuScreens.Add( "Language", new ScreenLanguage() );
            MenuScreens.Add( "Intro", new ScreenIntro() );
            MenuScreens.Add( "Demo", new ScreenDemo() );
            MenuScreens.Add( "PressStart", new ScreenPressStart() );
            MenuScreens.Add( "MainMenu", new ScreenMainMenu() );
            MenuScreens.Add( "HowToPlay", new ScreenHowToPlay() );
            MenuScreens.Add( "Scores", new ScreenScores() );
            MenuScreens.Add( "ScoreRecord", new ScreenScoreRecord() );
            MenuScreens.Add( "Options", new ScreenOptions() );
            MenuScreens.Add( "Credits", new ScreenCredits() );
            MenuScreens.Add( "PlayerSelect", new ScreenPlayerSelect() );
            MenuScreens.Add( "StoryBriefing", new ScreenStoryBriefing() );
            MenuScreens.Add( "GameArcade", new ScreenGameArcade() );
            MenuScreens.Add( "GameStory", new ScreenGameStory() );
            MenuScreens.Add( "Pause", new ScreenPause() );
            MenuScreens.Add( "EndLevelArcade", new ScreenEndLevelArcade() );
            MenuScreens.Add( "EndLevelStory", new ScreenEndLevelStory() );
            MenuScreens.Add( "GameOver", new ScreenGameOver() );

            // Force all screens to force load their content
            MenuScreens["ROMCheck"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            // Like the call above, each screen gets a GameTime with zero total time, sixty seconds
            // elapsed and false as the active flag.
            MenuScreens["Language"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Intro"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Demo"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["PressStart"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["MainMenu"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["HowToPlay"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Scores"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["ScoreRecord"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Options"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Credits"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["PlayerSelect"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["StoryBriefing"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["GameArcade"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["GameStory"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["Pause"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["EndLevelArcade"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["EndLevelStory"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );
            MenuScreens["GameOver"].Update( new GameTime( TimeSpan.Zero, TimeSpan.FromSeconds( 60.0 ) ), false );

            // Set each screen to Init stage
            MenuScreens["ROMCheck"].ResetState();
            // Runs after every warm-up Update, so each screen starts from its reset state rather
            // than from whatever that update left behind.
            MenuScreens["Language"].ResetState();
            MenuScreens["Intro"].ResetState();
            MenuScreens["Demo"].ResetState();
            MenuScreens["PressStart"].ResetState();
            MenuScreens["MainMenu"].ResetState();
            MenuScreens["HowToPlay"].ResetState();
            MenuScreens["Scores"].ResetState();
            MenuScreens["ScoreRecord"].ResetState();
            MenuScreens["Options"].ResetState();
            MenuScreens["Credits"].ResetState();
            MenuScreens["PlayerSelect"].ResetState();
            MenuScreens["StoryBriefing"].ResetState();
            MenuScreens["GameArcade"].ResetState();
            MenuScreens["GameStory"].ResetState();
            MenuScreens["Pause"].ResetState();
            MenuScreens["EndLevelArcade"].ResetState();
            MenuScreens["EndLevelStory"].ResetState();
            MenuScreens["GameOver"].ResetState();

        }

        /// <summary>
        /// Lowers the timer by the frame's elapsed seconds; once it is at or below zero, the next
        /// call sets fadeWay to None. FadeOut(0.5) at 60 frames per second therefore lasts about 30
        /// frames plus one.
        /// </summary>
        public static void UpdateScreen( GameTime _gameTime ) {

            // Fader timer : progress
            if ( fadeTimer > 0.0f ) fadeTimer -= (float) _gameTime.ElapsedGameTime.TotalSeconds;
            else fadeWay = FadeWays.None;

            // Update screens
            MenuScreens["ROMCheck"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.RomCheck ) );
            // Inactive screens still get Update every frame with false; at most one flag is true,
            // since GameState holds a single value and each line compares it to a different
            // member.
            MenuScreens["Language"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Language ) );
            MenuScreens["Intro"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Intro ) );
            MenuScreens["PressStart"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.PressStart ) );
            MenuScreens["MainMenu"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.MainMenu ) );
            MenuScreens["HowToPlay"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.HowToPlay ) );
            MenuScreens["Scores"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Scores ) );
            MenuScreens["ScoreRecord"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.ScoreRecord ) );
            MenuScreens["Options"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Options ) );
            MenuScreens["Credits"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Credits ) );
            MenuScreens["PlayerSelect"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.PlayerSelect ) );
            MenuScreens["StoryBriefing"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.StoryBriefing ) );
            MenuScreens["Demo"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Demo ) );
            MenuScreens["GameArcade"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.GameArcade ) );
            MenuScreens["GameStory"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.GameStory ) );
            MenuScreens["Pause"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.Pause ) );
            MenuScreens["GameOver"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.GameOver ) );
            MenuScreens["EndLevelArcade"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.EndArcade ) );
            MenuScreens["EndLevelStory"].Update( _gameTime, ( GameManager.GameState == GameManager.GState.EndStory ) );

            // Set state for each screen
            if ( GameManager.LastGameState != GameManager.GameState ) {

                // Only the screen being left is reset, and only after this frame's updates, so the
                // new screen relies on having been reset when it was last left or in the
                // constructor.
                if ( GameManager.LastGameState == GameManager.GState.RomCheck )
                    MenuScreens["ROMCheck"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Language )
                    MenuScreens["Language"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Intro )
                    MenuScreens["Intro"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.PressStart )
                    MenuScreens["PressStart"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.MainMenu )
                    MenuScreens["MainMenu"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.HowToPlay )
                    MenuScreens["HowToPlay"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Scores )
                    MenuScreens["Scores"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.ScoreRecord )
                    MenuScreens["ScoreRecord"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Options )
                    MenuScreens["Options"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Credits )
                    MenuScreens["Credits"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.PlayerSelect )
                    MenuScreens["PlayerSelect"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.StoryBriefing )
                    MenuScreens["StoryBriefing"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Demo )
                    MenuScreens["Demo"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.GameArcade )
                    MenuScreens["GameArcade"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.GameStory )
                    MenuScreens["GameStory"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.Pause )
                    MenuScreens["Pause"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.GameOver )
                    MenuScreens["GameOver"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.EndArcade )
                    MenuScreens["EndLevelArcade"].ResetState();
                else if ( GameManager.LastGameState == GameManager.GState.EndStory )
                    MenuScreens["EndLevelStory"].ResetState();

            }

        }

        /// <summary>
        /// Expects the caller to have begun SpriteBatch: the Pause branch ends it, and DrawFader
        /// draws with whichever batch is open.
        /// </summary>
        public static void DrawScreen( ShmupGame _game, GameTime _gameTime ) {

            if ( GameManager.GameState == GameManager.GState.RomCheck ) {

                MenuScreens["ROMCheck"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Language ) {

                MenuScreens["Language"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Intro ) {

                MenuScreens["Intro"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.PressStart ) {

                MenuScreens["PressStart"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.MainMenu ) {

                MenuScreens["MainMenu"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.HowToPlay ) {

                MenuScreens["HowToPlay"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Scores ) {

                MenuScreens["Scores"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.ScoreRecord ) {

                MenuScreens["ScoreRecord"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Options ) {

                MenuScreens["Options"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Credits ) {

                MenuScreens["Credits"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.PlayerSelect ) {

                MenuScreens["PlayerSelect"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.StoryBriefing ) {

                MenuScreens["StoryBriefing"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.GameOver ) {

                MenuScreens["GameOver"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.EndArcade ) {

                MenuScreens["EndLevelArcade"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.EndStory ) {

                MenuScreens["EndLevelStory"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Demo ) {

                MenuScreens["Demo"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.GameArcade ) {

                MenuScreens["GameArcade"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.GameStory ) {

                MenuScreens["GameStory"].Draw( _gameTime );

            } else if ( GameManager.GameState == GameManager.GState.Pause ) {

                // Stop SpriteBatch
                RenderingManager.SpriteBatch.End();

                // Blur the current screen
                RenderingManager.GraphicsDeviceManager.GraphicsDevice.SetRenderTargets( RenderingManager.RTBindingQuarter );

                // Draw to RT
                RenderingManager.SpriteBatch.Begin( Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, null, Microsoft.Xna.Framework.Graphics.SamplerState.LinearClamp, null, null, null, Microsoft.Xna.Framework.Matrix.Identity );
                // Draws the main game target, with linear sampling, at the bounds of RTQuarter.
                RenderingManager.SpriteBatch.Draw( RenderingManager.RTScreen1, RenderingManager.RTQuarter.Bounds, RenderingManager.ColorHud0 );
                // The second screen target is drawn over the first only when RTBossUsed is set.
                if ( RenderingManager.RTBossUsed ) RenderingManager.SpriteBatch.Draw( RenderingManager.RTScreen2, RenderingManager.RTQuarter.Bounds, RenderingManager.ColorHud0 );
                RenderingManager.SpriteBatch.End();

                // Set the render target, clear the back buffer and draw RT
                RenderingManager.GraphicsDeviceManager.GraphicsDevice.SetRenderTargets( RenderingManager.RTBindingScreen1 );
                // RTScreen1 was just used as a source and is now the destination, so it is cleared
                // before the resampled copy is drawn back.
                RenderingManager.GraphicsDeviceManager.GraphicsDevice.Clear( RenderingManager.ColorBackBlack2 );
                // This batch is left open so the pause screen, DrawFader and the caller can keep
                // drawing into RTScreen1.
                RenderingManager.SpriteBatch.Begin( Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend, Microsoft.Xna.Framework.Graphics.SamplerState.PointClamp, Microsoft.Xna.Framework.Graphics.DepthStencilState.Default, Microsoft.Xna.Framework.Graphics.RasterizerState.CullNone, null, Microsoft.Xna.Framework.Matrix.Identity );
                // Stretches RTQuarter back over RTScreen1's bounds with point sampling, then the
                // pause screen is drawn on top.
                RenderingManager.SpriteBatch.Draw( RenderingManager.RTQuarter, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorHud0 );

                // Draw pause last
                MenuScreens["Pause"].Draw( _gameTime );

            }

            // Draw Fader
            DrawFader();

        }

        /// <summary>
        /// Snaps the remaining fraction down to quarters and squares it. At a fraction of 0.8,
        /// floor(3.2)/4 = 0.75, giving 0.9375 for In and 0.0625 for Out; at 0.2 it snaps to 0,
        /// giving 0 and 1. A fade-in thus runs from opaque to clear, and a fade-out the reverse.
        /// </summary>
        private static void DrawFader() {

            if ( fadeWay != FadeWays.None ) {

                var steps = 4;

                float amount;
                if ( fadeWay == FadeWays.In ) {
                    // Math.Max clamps the negative fraction that appears when the last frame
                    // drives fadeTimer below zero.
                    var tempTime = Math.Max( 0.0, Math.Floor( (double) ( ( fadeTimer / fadeTotal ) * steps ) ) / steps );
                    amount = 1.0f - (float) Math.Pow( 1.0 - tempTime, 2.0 );
                } else {
                    var tempTime = Math.Max( 0.0, Math.Floor( (double) ( ( fadeTimer / fadeTotal ) * steps ) ) / steps );
                    amount = (float) Math.Pow( 1.0 - tempTime, 2.0 );
                }

                // Covers RTScreen1's bounds with the blank texture tinted by the scaled fade
                // colour.
                RenderingManager.SpriteBatch.Draw( RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, fadeColor * amount );

            }

        }

        /// <summary>
        /// Sets both values, so calling again restarts the fade from the beginning.
        /// </summary>
        public static void FadeIn( float _time ) {
            fadeWay = FadeWays.In;
            fadeTimer = fadeTotal = _time;
        }

        /// <summary>
        /// Once the timer runs out, UpdateScreen sets fadeWay to None, so the fully dark overlay is
        /// not kept.
        /// </summary>
        public static void FadeOut( float _time ) {
            fadeWay = FadeWays.Out;
            fadeTimer = fadeTotal = _time;
        }

    }

}

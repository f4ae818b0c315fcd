/*
 * Runs the pause menu over a partly transparent black background. Update reads player one's pad to
 * move a three-entry cursor (RESUME, RESTART, QUIT) and acts on the chosen entry, while Draw
 * paints the flashing highlight bar and the labels. Leaving goes through ChangeGameState, which
 * sets GameManager.GameState, restarts StateTimer, fades, plays the back sound and calls
 * ResetState. Update itself resumes or stops the music. Confirm and back act only on the frame the
 * button goes down, and back behaves like RESUME.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Shmup_GL
{
    public class ScreenPause : GameScreen
	{
		/// <summary>
		/// Repeat interval in seconds for a held direction. The first repeat needs 0.45 s, because
		/// the idle timer starts at -0.3.
		/// </summary>
		static double				holdButtonLimit							= 0.15;

		/// <summary>
		/// 0 is RESUME, 1 is RESTART and 2 is QUIT. The index wraps in both directions.
		/// </summary>
		int							choice;
		double						holdButtonTimer;


		public ScreenPause ()
		{
		}


		public override void Update(GameTime _gameTime, bool _gotFocus)
		{
			// Nothing on this screen animates by itself, so without focus the whole update is
			// skipped.
			if(!_gotFocus)
			{
				return;
			}


			float		elapsedTime			= (float)_gameTime.ElapsedGameTime.TotalSeconds;


			start1Pressed				= false;
			escPressed					= false;
			padPressed					= false;
			#region GamePad Input
			#region GamePad 1 Input
			// Player one's pad is read only for ids of -1 or more.
			if(InputManager.P1PadId >= -1)
			{
				if(InputManager.IsPressingDown(InputManager.P1PadId, true))
				{
					padPressed				= true;

					holdButtonTimer				+= elapsedTime;

					// A fresh press moves the cursor at once. A hold repeats each time
					// holdButtonTimer reaches 0.15 s and then restarts the timer at zero. Moving
					// down from QUIT wraps to RESUME.
					if(!InputManager.WasPressingDown(InputManager.P1PadId))
					{
						choice							= (choice + 1) % 3;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if(holdButtonTimer >= holdButtonLimit)
					{
						choice							= (choice + 1) % 3;
						holdButtonTimer					= 0;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
				}
				else if(InputManager.IsPressingUp(InputManager.P1PadId, true))
				{
					padPressed				= true;

					holdButtonTimer				+= elapsedTime;

					// Same repeat logic as the down branch, but moving up from RESUME wraps to
					// QUIT.
					if(!InputManager.WasPressingUp(InputManager.P1PadId))
					{
						--choice;
						if(choice < 0)
							choice							= 2;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if(holdButtonTimer >= holdButtonLimit)
					{
						--choice;
						if(choice < 0)
							choice							= 2;
						holdButtonTimer					= 0;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
				}
				else
				{
					// The idle value of -0.3 delays the first repeat of the next hold.
					holdButtonTimer					= (-2 * holdButtonLimit);
				}


				if(InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
				{
					start1Pressed			= true;
				}
			}
			#endregion
			#endregion


			// Confirm acts only on its rising edge. A full garbage collection is forced before any
			// entry is handled.
			if(!wasStart1Pressed && start1Pressed)
			{
				System.GC.Collect();

				if(choice == 0)
				{
					// Survival mode also returns to the GameArcade state.
					if(GameManager.GameMode == GameManager.GMode.Arcade)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}
					else if(GameManager.GameMode == GameManager.GMode.Story)
					{
						ChangeGameState(GameManager.GState.GameStory);
					}
					else if(GameManager.GameMode == GameManager.GMode.Survival)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}

					ShmupGame.AudioManager.ResumeMusic();
				}
				else if(choice == 1)
				{
					if(GameManager.GameMode == GameManager.GMode.Arcade)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}
					else if(GameManager.GameMode == GameManager.GMode.Story)
					{
						ChangeGameState(GameManager.GState.GameStory);
					}
					else if(GameManager.GameMode == GameManager.GMode.Survival)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}

					// After switching back to the game state, the current level is reloaded with
					// true and the music is stopped rather than resumed.
					GameManager.ReloadCurrentLevel(true);

					ShmupGame.AudioManager.StopMusic();
				}
				else if(choice == 2)
				{
					// QUIT returns to the main menu with the music stopped.
					ChangeGameState(GameManager.GState.MainMenu);
					ShmupGame.AudioManager.StopMusic();
				}
			}
			// Back resumes the game like RESUME, but only on the first frame it is held.
			// escPressed keeps later frames from acting until the button is released.
			if(InputManager.IsPressingBack(InputManager.P1PadId, true))
			{
				if(!wasEscPressed)
				{
					if(GameManager.GameMode == GameManager.GMode.Arcade)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}
					else if(GameManager.GameMode == GameManager.GMode.Story)
					{
						ChangeGameState(GameManager.GState.GameStory);
					}
					else if(GameManager.GameMode == GameManager.GMode.Survival)
					{
						ChangeGameState(GameManager.GState.GameArcade);
					}

					ShmupGame.AudioManager.ResumeMusic();
				}

				escPressed				= true;
			}


			// Kept for the edge checks in the next Update.
			wasStart1Pressed			= start1Pressed;
			wasEscPressed				= escPressed;
		}


		public override void Draw(GameTime _gameTime)
		{
			// Background
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1 * 0.65f);

			// BIG funny green rectangles
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

			// Chosen option
			if(GameManager.StateTimer % 0.3f < 0.1f)
			{
				// The bar cycles three colours in 0.1 s steps of a 0.3 s cycle. Its top, 82 + 8 ×
				// choice, sits two pixels below the top of the matching label at 80 + 8 × choice.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 82 + choice * 8, 64, 8), RenderingManager.ColorHud4 * 0.7f);
			}
			else if(GameManager.StateTimer % 0.3f < 0.2f)
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 82 + choice * 8, 64, 8), RenderingManager.ColorHud5 * 0.7f);
			}
			else
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 82 + choice * 8, 64, 8), RenderingManager.ColorHud1 * 0.8f);
			}


			// Texts...
			hudStringSize				= RenderingManager.HudFont.MeasureString("RESUME");
			// Labels are centred horizontally, 8 pixels apart starting at 80, in choice order.
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "RESUME", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 80), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("RESTART");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "RESTART", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 88), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("QUIT");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "QUIT", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 96), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);



			// Faint build label, drawn at 0.3 opacity.
			hudStringSize				= RenderingManager.HudFont.MeasureString("BUILD 1.0");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "BUILD 1.0", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 136), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);
		}


		/// <summary>
		/// Puts the cursor back on RESUME. Both was-pressed flags are set to true, so a confirm or
		/// back held on entry must be released first.
		/// </summary>
		public override void ResetState()
		{
			choice						= 0;


			wasStart1Pressed			= true;
			wasEscPressed				= true;
		}


		public override void ChangeGameState(GameManager.GState _gState)
		{
			GameManager.GameState		= _gState;
			GameManager.StateTimer		= 0;


			ScreenManager.FadeIn(0.2f);


			// Every transition from this screen plays SoundMenuBack.
			ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);


			ResetState();
		}
    }
}

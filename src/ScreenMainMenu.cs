/*
 * Runs the title menu. Each Update moves a star field outward from the screen centre. When the
 * screen has focus, Update also reads player one's pad to move a seven-entry cursor and act on the
 * chosen entry. Draw paints the stars, a pulsing logo, a flashing highlight bar and the entry
 * labels, and every timed effect uses GameManager.StateTimer. Selections go through
 * ChangeGameState, which switches GameManager.GameState, restarts StateTimer, fades, plays a sound
 * and calls ResetState. ResetState arms the was-pressed flags, so a button still held from the
 * previous screen does nothing until it is released.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Runtime;


namespace Shmup_GL
{
	public class ScreenMainMenu : GameScreen
	{
		/// <summary>
		/// Seconds a direction must stay held between repeated cursor moves once repeating has
		/// started.
		/// </summary>
		static double  holdButtonLimit = 0.15;

		/// <summary>
		/// One star. Position is an offset from the screen centre and Velocity points along that
		/// offset, so every star travels straight outward.
		/// </summary>
		struct       StarInfo
		{
			public Vector2 Position;
			public Vector2 Velocity;
			public StarInfo(Vector2 pos, Vector2 vel)
			{
				Position = pos;
				Velocity = vel;
			}
		}


		private StarInfo[] stars;
		/// <summary>
		/// Index of the highlighted entry, 0 to 6, in the order the labels are drawn from ARCADE to
		/// QUIT. It wraps in both directions.
		/// </summary>
		int choice;
		/// <summary>
		/// Accumulates seconds while up or down is held, and drives the hold-to-repeat timing.
		/// </summary>
		double holdButtonTimer;
		bool music = false;

		/// <summary>
		/// Speed range, in units per second before distance scaling, for newly placed stars. Field
		/// initializers run before the constructor, so the initial fill uses 20 to 40. Update
		/// raises the range to 40 to 80, and stars respawned after that use the higher range.
		/// </summary>
		int minStarSpeed = 20;
		int maxStarSpeed = 40;


		public ScreenMainMenu()
			        {
				    PopulateSkyfield();

			        }


		public override void Update (GameTime _gameTime, bool _gotFocus)
		{
			#region Star Field
			// The star field keeps moving even without focus, because the focus check comes after
			// this block.
			float elapsedTime = (float)_gameTime.ElapsedGameTime.TotalSeconds;
			float speedModifier = 1.0f;

			maxStarSpeed = 80;
			minStarSpeed = 40;


			for (int i = 0; i < stars.Length; ++i)
			{
				// Stars speed up as they move out. The factor is 0.1 at the centre and grows by 5
				// for every 120 units of distance, so a star 60 units out moves at 2.6 times its
				// base velocity.
				float distanceModifier = 0.1f + 5.0f * stars[i].Position.Length() / (160.0f * 0.75f);
				stars[i].Position += stars[i].Velocity * speedModifier * elapsedTime * distanceModifier;

				// A star that passes 120 units from the centre is replaced by a new one near the
				// centre. It is placed the same way as in PopulateSkyfield, but with the current
				// speed range.
				if (stars[i].Position.Length() > ((160.0f * 0.75f)))
				{

					Vector2 pos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2 - 1), (float)(GameManager.Randomizer.NextDouble() * 2 - 1));
					pos.Normalize();
					pos *= (float)GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8.0f));
					stars[i] = new StarInfo(new Vector2(pos.X, pos.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(pos.X, pos.Y)), (float)GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed));
				}
			}
			#endregion


			#region GamePad Input
			// Without focus, input handling is skipped and the was-pressed flags keep their last
			// values.
			if (!_gotFocus)
			{
				return;
			}
			GameManager.SubMode = GameManager.SMode.None;

			start1Pressed = false;
			escPressed = false;
			padPressed = false;

			// Player two's pad id is forced to -2 on this menu. Player one's block below runs only
			// for ids of -1 or more.
			InputManager.P2PadId = -2;
			#region GamePad 1 Input
			if (InputManager.P1PadId >= -1)
			{
				if (InputManager.IsPressingDown(InputManager.P1PadId, true))
				{
					padPressed = true;

					holdButtonTimer += elapsedTime;

					// A fresh press moves the cursor at once. While the direction stays held, it
					// moves again each time holdButtonTimer reaches holdButtonLimit, and the timer
					// then restarts at zero.
					if (!InputManager.WasPressingDown(InputManager.P1PadId))
					{
						// Moving down from QUIT (6) wraps to ARCADE (0).
						choice = (choice + 1) % 7;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if (holdButtonTimer >= holdButtonLimit)
					{
						choice = (choice + 1) % 7;
						holdButtonTimer = 0;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
				}
				else if (InputManager.IsPressingUp(InputManager.P1PadId, true))
				{
					padPressed = true;

					holdButtonTimer += elapsedTime;

					// Same repeat logic as the down branch, but moving up from 0 wraps to 6.
					if (!InputManager.WasPressingUp(InputManager.P1PadId))
					{
						--choice;
						if (choice < 0)
							choice = 6;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if (holdButtonTimer >= holdButtonLimit)
					{
						--choice;
						if (choice < 0)
							choice = 6;
						holdButtonTimer = 0;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
				}
				else
				{
					// With no direction held, the timer is set to -0.3. The next hold therefore
					// needs 0.45 s to reach 0.15 and give its first repeat, then repeats every
					// 0.15 s.
					holdButtonTimer = (-2 * holdButtonLimit);
				}


				// Either A or Start counts as confirm. It acts only on the frame the button goes
				// from released to pressed.
				if (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
				{
					start1Pressed = true;
				}
			}
			#endregion
			#endregion



			// Rising edge of confirm. Entries 0 and 1 set the game mode, go to HowToPlay and reset
			// player one's colour to 0. Entries 3 to 5 open their screens, and 6 exits the game.
			if (!wasStart1Pressed && start1Pressed)
			{
				if (choice == 0)
				{
					GameManager.GameMode = GameManager.GMode.Arcade;
					ChangeGameState(GameManager.GState.HowToPlay);

					GameManager.P1ColorId = 0;
				}
				else if (choice == 1)
				{
					GameManager.GameMode = GameManager.GMode.Story;
					ChangeGameState(GameManager.GState.HowToPlay);

					GameManager.P1ColorId = 0;
				}
				else if (choice == 2)
				{
				}
				else if (choice == 3)
				{
					ChangeGameState(GameManager.GState.Scores);
				}
				else if (choice == 4)
				{
					ChangeGameState(GameManager.GState.Options);
				}
				else if (choice == 5)
				{
					ChangeGameState(GameManager.GState.Credits);
				}
				else if (choice == 6)
				{
					GameManager.ExitGame();
				}
			}
			// Back returns to the PressStart screen only on its first frame. escPressed records
			// the hold, so later frames do nothing until the button is released.
			if (InputManager.IsPressingBack(InputManager.P1PadId, true))
			{
				if (!wasEscPressed)
				{
					ChangeGameState(GameManager.GState.PressStart);
				}

				escPressed = true;
			}


			// Saved for the edge checks in the next Update.
			wasStart1Pressed = start1Pressed;
			wasEscPressed = escPressed;
		}


		public override void Draw (GameTime _gameTime)
		{
			// Background
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);

			// Star field
			for(int i = 0; i < stars.Length; i++)
			{
				float opacity = 1.0f;
				// Stars fade in with distance. Opacity is 0 at 15 units and 1 at 75 units, so a
				// star 45 units out is drawn at 0.5.
				opacity = stars[i].Position.Length();
				opacity = (opacity - 15.0f) / 60.0f;

				// X is doubled so the field spreads wider than it is tall. Y is used as is.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(stars[i].Position.X * 2.0f + RenderingManager.ScreenCenter.X, stars[i].Position.Y + RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * opacity);
			}

			// BIG funny green rectangles
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);

			// Logo
			RenderingManager.GameSheets[0].DrawSprite("title", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - 36), RenderingManager.ColorHud0 * (0.9f + (0.2f * (float)(Math.Sin(GameManager.StateTimer * 5)))));


			// Chosen option
			if(GameManager.StateTimer % 0.3f < 0.1f)
			{
				// The bar cycles through three colours, each shown for 0.1 s of every 0.3 s of
				// StateTimer. It is 64 wide and centred. Its top is 78 + 8 × choice, two pixels
				// below the top of its label at 76 + 8 × choice; QUIT's label at 124 gets a bar
				// starting at 126.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 78 + choice * 8, 64, 8), RenderingManager.ColorHud4 * 0.7f);
			}
			else if(GameManager.StateTimer % 0.3f < 0.2f)
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 78 + choice * 8, 64, 8), RenderingManager.ColorHud5 * 0.7f);
			}
			else
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 64 / 2, 78 + choice * 8, 64, 8), RenderingManager.ColorHud1 * 0.8f);
			}


			// Texts...
			hudStringSize				= RenderingManager.HudFont.MeasureString("ARCADE");
			// Each label is centred by subtracting half its measured width from the screen centre.
			// Rows are 8 pixels apart starting at 76, in choice order.
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "ARCADE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 76), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("STORY");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "STORY", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 84), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("SURVIVAL");
			// SURVIVAL is drawn in ColorHud3, while the other labels use ColorHud1.
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "SURVIVAL", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 92 + 0), RenderingManager.ColorHud3, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("SCORES");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "SCORES", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 100), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("OPTIONS");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "OPTIONS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 108), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("CREDITS");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "CREDITS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 116), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			hudStringSize				= RenderingManager.HudFont.MeasureString("QUIT");
			RenderingManager.DrawShadowedString (RenderingManager.HudFont, "QUIT", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 124), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);



			// The footer switches between two lines every 5 s of StateTimer. Both lines are drawn
			// faint, at 0.3 opacity with a 0.2 shadow.
			if(GameManager.StateTimer % 10 < 5)
			{
				hudStringSize				= RenderingManager.HudFont.MeasureString("$2017. NORTHWIND PIXEL WORKS");
				RenderingManager.DrawShadowedString (RenderingManager.HudFont, "$2017. NORTHWIND PIXEL WORKS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 136), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);
			}
			else
			{
				hudStringSize				= RenderingManager.HudFont.MeasureString("WWW.NORTHWINDPIXELWORKS.EXAMPLE");
				RenderingManager.DrawShadowedString (RenderingManager.HudFont, "WWW.NORTHWINDPIXELWORKS.EXAMPLE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X * 0.5f, 136), RenderingManager.ColorHud1 * 0.3f, RenderingManager.ColorHudShadow1 * 0.2f);
			}
		}


		/// <summary>
		/// Called from ChangeGameState, so the cursor starts at the first entry again. Setting both
		/// was-pressed flags to true means a confirm or back held while entering must be released
		/// before it acts.
		/// </summary>
		public override void ResetState ()
		{
			choice				= 0;
			music = false;

			wasStart1Pressed = true;
			wasEscPressed = true;
		}


		public override void ChangeGameState (GameManager.GState _gState)
		{
			// Resetting StateTimer restarts the bar flash, logo pulse and footer cycle that Draw
			// derives from it.
			GameManager.GameState				= _gState;
			GameManager.StateTimer				= 0;


			ScreenManager.FadeIn(0.2f);


			// Music is stopped only when going back to PressStart.
			if(_gState == GameManager.GState.PressStart)
			{
				ShmupGame.AudioManager.StopMusic();
			}

			ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);


			ResetState();
		}

		private void PopulateSkyfield()
		{
			// Fills 128 stars, each pointing in a random direction. Each is placed at a distance
			// from 10 up to, but not including, ScreenSize.X / 8; a 320-pixel width gives 10 to
			// 39. Each moves outward at a random speed between minStarSpeed and maxStarSpeed.
			stars = new StarInfo[128];

			for (int i = 0; i < stars.Length; ++i)
			{
				Vector2 pos = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2 - 1), (float)(GameManager.Randomizer.NextDouble() * 2 - 1));
				pos.Normalize();
				pos *= (float)GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8.0f));
				stars[i] = new StarInfo(new Vector2(pos.X, pos.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(pos.X, pos.Y)), (float)GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed));
			}

		}

	}
}

/*
 * Runs the options menu. Each Update animates a background star field. When the screen has focus,
 * it reads player one's pad to move a selection over thirteen rows (0 to 12), changes the selected
 * setting in SaveManager.Data and pushes display or music changes out at once. Draw renders the
 * stars, the title bands, a flashing selection bar and each row's label with its current value
 * read back from SaveManager.Data, plus a confirmation box while a score reset is pending.
 * Confirming the BACK row or pressing back saves the settings and returns to the main menu.
 * ChangeGameState always ends with ResetState, so the next visit starts on row 0 with Fire and
 * back treated as already held.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
	public class ScreenOptions : GameScreen
	{
		/// <summary>
		/// One background star. Position is an offset from the screen centre and Velocity points
		/// straight outward along it, so stars drift radially away from the centre.
		/// </summary>
		private struct StarInfo
		{
			public Vector2 Position;
			public Vector2 Velocity;
			
			public StarInfo(Vector2 pos, Vector2 vel)
			{
				this.Position = pos;
				this.Velocity = vel;
			}
		}
		
		/// <summary>
		/// Always 128 entries, created by PopulateSkyfield. Entries are recycled in place once they
		/// drift past radius 120 and are never added or removed.
		/// </summary>
		private StarInfo[] stars;
		/// <summary>
		/// Selected row, 0 to 12. Rows 11 (reset scores) and 12 (back) are actions and the rest
		/// edit settings. Up and down wrap it, so 12 + 1 gives 0 and 0 - 1 gives 12.
		/// </summary>
		private int choice;
		/// <summary>
		/// Seconds the up or down direction has been held. On release it is set to -2 ×
		/// holdButtonLimit, so after a fresh press the first repeat waits about 0.45 s (from -0.3
		/// up to 0.15), and later repeats come every 0.15 s.
		/// </summary>
		private double holdButtonTimer;
		/// <summary>
		/// Auto-repeat interval in seconds for held up/down, compared against holdButtonTimer,
		/// which accumulates ElapsedGameTime seconds.
		/// </summary>
		private static double holdButtonLimit = 0.15;
		/// <summary>
		/// resetMessage is true while the reset-scores confirmation is showing, and resetDone makes
		/// Draw show DONE after a reset. Any up or down move clears both.
		/// </summary>
		private bool resetMessage, resetDone;
		/// <summary>
		/// Value handed to RenderingManager.ApplyChanges after an edit. It is 2 when the resolution
		/// index actually changed, 1 after a fullscreen edit, and otherwise 0.
		/// </summary>
		private int needApplyChange;
		
		/// <summary>
		/// Builds the star field at construction time. Field initializers have already run, so the
		/// speed range is still 20 to 40, and the first stars are slower than the ones respawned by
		/// Update.
		/// </summary>
		public ScreenOptions()
		{
			PopulateSkyfield();
		}
		
		/// <summary>
		/// Speed range for new stars. Update overwrites these with 40 and 80 on every call, so only
		/// the initial field built in the constructor uses 20 to 40.
		/// </summary>
		private int minStarSpeed = 20;
		private int maxStarSpeed = 40;
		
		/// <summary>
		/// Star animation runs every frame, even without focus, and input handling only runs when
		/// _gotFocus is true. The local cursor collects this frame's edit direction (-1, 0 or +1)
		/// from left, right or Fire, and the selected row's setting is changed in one place further
		/// down.
		/// </summary>
		public override void Update(GameTime _gameTime, bool _gotFocus)
		{
			// Frame time in seconds. It drives both star motion and the hold-repeat timer.
			float elapsedTime = (float) _gameTime.ElapsedGameTime.TotalSeconds;
			
			// Star field background
			float scroll = 1.0f;
			
			maxStarSpeed = 80;
			minStarSpeed = 40;
			
			for (int i = 0; i < stars.Length; i++)
			{
				// Move outward
				float scaleZ = 0.1f + 5.0f * stars[i].Position.Length() / 120f;
				
				// The step is scaled by scaleZ = 0.1 + 5 × radius / 120, so at radius 12 the
				// factor is 0.6 and at radius 60 it is 2.6. Stars therefore speed up as they move
				// out.
				stars[i].Position += stars[i].Velocity * scroll * elapsedTime * scaleZ;
				
				// Reset too far stars
				if (stars[i].Position.Length() > 120)
				{
					// Respawn: a random point in the square from -1 to 1 on each axis is
					// normalised to a direction, then scaled to a whole-number radius from 10 up
					// to but not including ScreenSize.X / 8, since Random.Next excludes its upper
					// bound.
					Vector2 starOrigin = new Vector2((float) (GameManager.Randomizer.NextDouble() * 2 - 1),
						(float) (GameManager.Randomizer.NextDouble() * 2 - 1));
					starOrigin.Normalize();
					starOrigin *= GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);
					
					// The new velocity points the same way as the new position, with a speed drawn
					// uniformly between minStarSpeed and maxStarSpeed (40 to 80 here).
					stars[i] = new StarInfo(new Vector2(starOrigin.X, starOrigin.Y),
					                        Vector2.Multiply(Vector2.Normalize(new Vector2(starOrigin.X, starOrigin.Y)),
					                                         (float)(GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed)));
				}
			}
			
			// Without focus the stars still move, but no input is read and the was-pressed flags
			// keep their last values.
			if (!_gotFocus)
				return;
			
			// Store key statuses before updating input informations
			start1Pressed = false;
			// These flags are rebuilt from current input each frame and compared with the flags
			// saved at the end of the previous Update. That way Fire and back act once per press
			// rather than on every frame the button is held.
			escPressed = false;
			padPressed = false;
			
			
			InputManager.P2PadId = -2;
			
			// Stays 0 unless left, right or Fire on a setting row changes it. Any nonzero value
			// triggers the setting edit below.
			int cursor = 0;
			if (InputManager.IsPressingDown(InputManager.P1PadId, true))
			{
				padPressed = true;
				holdButtonTimer += elapsedTime;
				
				// A fresh press moves the selection immediately. While the button is held, the
				// selection moves again each time holdButtonTimer reaches holdButtonLimit, and the
				// timer then restarts from 0.
				if (!InputManager.WasPressingDown(InputManager.P1PadId))
				{
					// Wraps past the last row, so 12 + 1 becomes 0.
					choice = (choice + 1) % 13;
					ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
				}
				else if (holdButtonTimer >= holdButtonLimit)
				{
					choice = (choice + 1) % 13;
					holdButtonTimer = 0;
					ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
				}
				// Moving to another row dismisses a pending reset confirmation and clears the DONE
				// label.
				resetMessage = false;
				resetDone = false;
			}
			else if (InputManager.IsPressingUp(InputManager.P1PadId, true))
			{
				padPressed = true;
				
				holdButtonTimer += elapsedTime;
				
				if (!InputManager.WasPressingUp(InputManager.P1PadId))
				{
					// Wraps the other way, so row 0 moves to 12.
					choice = choice - 1;
					if (choice < 0)
						choice = 12;
					ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
				}
				else if (holdButtonTimer >= holdButtonLimit)
				{
					choice = choice - 1;
					if (choice < 0)
						choice = 12;
					holdButtonTimer = 0;
					ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
				}
				resetMessage = false;
				resetDone = false;
			}
			else
			{
				// Releasing both up and down primes the timer at -0.3, so the next hold waits
				// longer before auto-repeat starts.
				holdButtonTimer = holdButtonLimit * -2;
			}
			
			// Left and right give one step per call. Left wins if both are reported in the same
			// frame.
			if (InputManager.IsPressingLeft(InputManager.P1PadId, false))
			{
				cursor = cursor - 1;
				ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
			}
			else if (InputManager.IsPressingRight(InputManager.P1PadId, false))
			{
				cursor = cursor + 1;
				ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
			}
			
			// A and Start both count as Fire. The action below needs a rising edge against
			// wasStart1Pressed.
			if (InputManager.IsPressingA(InputManager.P1PadId, true)
			    || InputManager.IsPressingStart(InputManager.P1PadId, true))
			{
				start1Pressed = true;
			}
			
			if (!wasStart1Pressed && start1Pressed)
			{
				// Resetting scores takes two Fire presses. The first shows the confirmation box,
				// and the second calls SaveManager.SetDefaultScores and shows DONE.
				if (choice == 11)
				{
					if (resetMessage)
					{
						SaveManager.SetDefaultScores();
						resetMessage = false;
						resetDone = true;
					}
					else
						resetMessage = true;
					ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
				}
				else if (choice == 12)
				{
					// Saves before leaving, so edits made on this screen are written out before
					// the main menu appears.
					SaveManager.Save();
					ChangeGameState(GameManager.GState.MainMenu);
				}
				else
				{
					// On setting rows, Fire acts like pressing right: it steps a value up or
					// switches a toggle on.
					cursor = cursor + 1;
				}
			}
			
			// Rows 11 and 12 match no branch inside this block, so left or right on them only
			// leads to ApplyChanges(0).
			if (cursor != 0)
			{
				needApplyChange = 0;
				
				if (choice == 0)
				{
					if (cursor > 0)
					{
						// The upper limit depends on SaveManager.Data.ShowIPS: 2 when it is true,
						// otherwise 1. Draw shows 0, 1 and 2 as EASY, HARD and KAIJU.
						if (SaveManager.Data.ShowIPS == true)
							SaveManager.Data.ArcadeDifficulty = Math.Min(SaveManager.Data.ArcadeDifficulty + 1, 2);
						else
							SaveManager.Data.ArcadeDifficulty = Math.Min(SaveManager.Data.ArcadeDifficulty + 1, 1);
						
					}
					else
					{
						SaveManager.Data.ArcadeDifficulty = Math.Max(SaveManager.Data.ArcadeDifficulty - 1, 0);
					}
				}
				else if (choice == 1)
				{
					if (cursor > 0)
					{
						// The resolution index stays within 0 to 3. needApplyChange becomes 2 only
						// when the index really moves, so pressing right at 3 or left at 0 applies
						// 0.
						if (SaveManager.Data.Resolution < 3)
						{
							SaveManager.Data.Resolution = Math.Min(SaveManager.Data.Resolution + 1, 3);
							needApplyChange = 2;
						}
					}
					else
					{
						if (SaveManager.Data.Resolution > 0)
						{
							SaveManager.Data.Resolution = Math.Max(SaveManager.Data.Resolution - 1, 0);
							needApplyChange = 2;
						}
					}
				}
				else if (choice == 2)
				{
					// Right or Fire turns fullscreen on and left turns it off. Either way
					// needApplyChange is 1, even when the value was already set.
					if (cursor > 0)
					{
						SaveManager.Data.FullScreen = true;
					}
					else
					{
						SaveManager.Data.FullScreen = false;
					}
					needApplyChange = 1;
				}
				else if (choice == 3)
				{
					// Right or Fire enables borderless and left disables it. needApplyChange stays
					// 0 for this row.
					if (cursor > 0)
					{
						SaveManager.Data.BorderLess = true;
					}
					else
					{
						SaveManager.Data.BorderLess = false;
					}
				}
				else if (choice == 4)
				{
				}
				else if (choice == 5)
				{
					if (cursor > 0)
					{
						// Brightness is clamped to 0 to 5, matching the five-character gauge Draw
						// uses for it.
						SaveManager.Data.Brightness = Math.Min(SaveManager.Data.Brightness + 1, 5);
					}
					else
					{
						SaveManager.Data.Brightness = Math.Max(SaveManager.Data.Brightness - 1, 0);
					}
				}
				else if (choice == 6)
				{
				}
				else if (choice == 7)
				{
					if (cursor > 0)
					{
						SaveManager.Data.ShowFPS = true;
					}
					else
					{
						SaveManager.Data.ShowFPS = false;
					}
				}
				else if (choice == 8)
				{
					if (cursor > 0)
					{
						// Music volume is clamped to 0 to 5, like the other gauges.
						SaveManager.Data.VolumeMusic = Math.Min(SaveManager.Data.VolumeMusic + 1, 5);
					}
					else
					{
						SaveManager.Data.VolumeMusic = Math.Max(SaveManager.Data.VolumeMusic - 1, 0);
					}
					
					// Sent to the audio manager straight away, so the new music level is heard
					// while the menu is still open.
					ShmupGame.AudioManager.SetMusicVolume(SaveManager.Data.VolumeMusic);
				}
				else if (choice == 9)
				{
					if (cursor > 0)
					{
						// Sound volume is clamped to 0 to 5. In this method it is only stored in
						// SaveManager.Data.
						SaveManager.Data.VolumeSFX = Math.Min(SaveManager.Data.VolumeSFX + 1, 5);
					}
					else
					{
						SaveManager.Data.VolumeSFX = Math.Max(SaveManager.Data.VolumeSFX - 1, 0);
					}
				}
				else if (choice == 10)
				{
					if (cursor > 0)
					{
						// Right or Fire sets DemoModeSound and left clears it, as with the other
						// toggles.
						SaveManager.Data.DemoModeSound = true;
					}
					else
					{
						SaveManager.Data.DemoModeSound = false;
					}
				}
				
				// Called after any edit on any row, audio rows included, with the level chosen
				// above.
				RenderingManager.ApplyChanges(needApplyChange);
			}
			
			// Close screen
			if (InputManager.IsPressingBack(InputManager.P1PadId, true))
			{
				// Back acts on the first frame it is held, checked against wasEscPressed, and
				// saves before leaving, just like the BACK row.
				if (!wasEscPressed)
				{
					SaveManager.Save();
					ChangeGameState(GameManager.GState.MainMenu);
				}
				escPressed = true;
			}
			
			// Save key status for next update
			wasStart1Pressed = start1Pressed;
			// Stored last so the next Update can tell a new press from a held one.
			wasEscPressed = escPressed;
		}
		
		/// <summary>
		/// Layout uses a fixed coordinate space. Rows are 8 units apart starting at y = 40, labels
		/// start 70 left of centre, and values are right-aligned to 70 right of centre. Everything
		/// goes through RenderingManager.SpriteBatch, which XNA requires to be between Begin and
		/// End, so the caller must have begun it.
		/// </summary>
		public override void Draw(GameTime _gameTime)
		{
			// Fills the whole RTScreen1 area with the background colour before anything else is
			// drawn.
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
			                                  RenderingManager.RTScreen1.Bounds,
			                                  RenderingManager.ColorBackBlack1);
			
			// Draw starfield background
			for (int i=0; i < stars.Length; i++)
			{
				float scaleZ = 1.0f;
				
				scaleZ = (stars[i].Position.Length());
				// Brightness fades in with radius. (radius - 15) / 60 gives 0 at 15, 0.5 at 45 and
				// 1 at 75, and the value keeps growing past 1 out to radius 120.
				scaleZ = (scaleZ - 15) / (120 - 60);

				// X is doubled, so the field spreads twice as wide as it is tall around the screen
				// centre. Each star is the blank texture drawn at its own size.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
				                                  new Vector2(stars[i].Position.X * 2 + RenderingManager.ScreenCenter.X,
						                                      stars[i].Position.Y + RenderingManager.ScreenCenter.Y),
				                                  null,
				                                  RenderingManager.ColorHud1 * scaleZ);
			}
			
			// Two dark horizontal bands, 320 wide and 30 tall, drawn at y 0 and y 150.
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
			                                  new Rectangle(0, 0, 320, 30),
			                                  RenderingManager.ColorBackBlack2);
			
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
			                                  new Rectangle(0, 115 + 35, 320, 30),
			                                  RenderingManager.ColorBackBlack2);
			
			hudStringSize = RenderingManager.HudFont.MeasureString("OPTIONS");
			// Title centred horizontally at y 28, inside the top band.
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "OPTIONS",
			                                    new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X/2, 40 - 12),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// Bar
			if (choice == 11)
			{
				// The reset row gets a steady bar instead of a flashing one. It sits at y 5 + 37 +
				// 88 = 130, two units below the row's text at 128.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
				                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 5 + 37 + choice*8, 160, 8),
				                                  RenderingManager.ColorHud2 * 0.8f);
			}
			else if (choice == 12)
			{
				// The BACK text is at y 140 rather than 40 + 96, so its bar uses 9 instead of 5: 9
				// + 37 + 96 = 142, again two below the text. The bar cycles through three colours
				// every 0.3 s of StateTimer, spending 0.1 s on each.
				if ((GameManager.StateTimer % 0.3f) < 0.1f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 9 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud4 * 0.7f);
				}
				else if ((GameManager.StateTimer % 0.3f) < 0.2f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 9 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud5 * 0.7f);
				}
				else
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 9 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud1 * 0.8f);
				}
			}
			else
			{
				// Every other row places the bar at 42 + 8 × choice, for example row 3 at 66, two
				// below its text at 64. It uses the same three-colour cycle.
				if ((GameManager.StateTimer % 0.3f) < 0.1f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 5 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud4 * 0.7f);
				}
				else if ((GameManager.StateTimer % 0.3f) < 0.2f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 5 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud5 * 0.7f);
				}
				else
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
					                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 5 + 37 + choice*8, 160, 8),
					                                  RenderingManager.ColorHud1 * 0.8f);
				}
			}
			
			// 0 = arcade difficulty
			hudStringSize = RenderingManager.HudFont.MeasureString("ARCADE MODE: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "ARCADE MODE: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 0),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			// Any value other than 1 or 2 is shown as EASY.
			if (SaveManager.Data.ArcadeDifficulty == 2)
				hudString = "KAIJU";
			else if (SaveManager.Data.ArcadeDifficulty == 1)
				hudString = "HARD";
			else
				hudString = "EASY";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			// Each value is right-aligned by subtracting its measured width from centre + 70, and
			// it turns ColorHud2 when its row is selected.
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 0),
			                                    choice == 0 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 1 = resolution
			hudStringSize = RenderingManager.HudFont.MeasureString("RESOLUTION: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "RESOLUTION: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 8),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			// Index order is 0 = 1280*720, 1 = 1024*768, 2 = 1680*1050 and 3 = 1920*1080, matching
			// the 0 to 3 clamp in Update.
			if (SaveManager.Data.Resolution == 3)
				hudString = "1920*1080";
			else if (SaveManager.Data.Resolution == 2)
				hudString = "1680*1050";
			else if (SaveManager.Data.Resolution == 1)
				hudString = "1024*768";
			else
				hudString = "1280*720";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 8),
			                                    choice == 1 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 2 = fullscreen
			hudStringSize = RenderingManager.HudFont.MeasureString("FULLSCREEN: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "FULLSCREEN: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 16),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			if (SaveManager.Data.FullScreen)
				hudString = "YES";
			else
				hudString = "NO";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 16),
			                                    choice == 2 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 3 = borderless
			hudStringSize = RenderingManager.HudFont.MeasureString("BORDERLESS: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "BORDERLESS: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 24),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			if (SaveManager.Data.BorderLess)
				hudString = "YES";
			else
				hudString = "NO";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 24),
			                                    choice == 3 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 4 = filter
			hudStringSize = RenderingManager.HudFont.MeasureString("FILTER: ");
			// The filter and rotation rows are drawn in ColorHud3, label and value alike, whether
			// selected or not.
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "FILTER: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 32),
			                                    RenderingManager.ColorHud3,
			                                    RenderingManager.ColorHudShadow1);
			// Only a Filter value of 1 reads VGA; any other value reads CRT.
			if (SaveManager.Data.Filter == 1)
				hudString = "VGA";
			else
				hudString = "CRT";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 32),
			                                    choice == 4 ? RenderingManager.ColorHud3 : RenderingManager.ColorHud3,
			                                    RenderingManager.ColorHudShadow1);
			
			// 5 = brightness
			hudStringSize = RenderingManager.HudFont.MeasureString("BRIGHTNESS: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "BRIGHTNESS: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 40),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			if (SaveManager.Data.Brightness == 5)
				hudString = "IIIII";
			else if (SaveManager.Data.Brightness == 4)
				hudString = "IIII.";
			else if (SaveManager.Data.Brightness == 3)
				hudString = "III..";
			else if (SaveManager.Data.Brightness == 2)
				hudString = "II...";
			else if (SaveManager.Data.Brightness == 1)
				hudString = "I....";
			else
				hudString = ".....";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 40),
			                                    choice == 5 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 6 = rotation
			hudStringSize = RenderingManager.HudFont.MeasureString("ROTATION: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "ROTATION: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 48),
			                                    RenderingManager.ColorHud3,
			                                    RenderingManager.ColorHudShadow1);
			// Rotation values 1 to 3 show 90, 180 or 270; anything else shows NONE.
			if (SaveManager.Data.Rotation == 3)
				hudString = "270";
			else if (SaveManager.Data.Rotation == 2)
				hudString = "180";
			else if (SaveManager.Data.Rotation == 1)
				hudString = "90";
			else
				hudString = "NONE";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 48),
			                                    choice == 6 ? RenderingManager.ColorHud3 : RenderingManager.ColorHud3,
			                                    RenderingManager.ColorHudShadow1);
			
			// 7 = FPS
			hudStringSize = RenderingManager.HudFont.MeasureString("SHOW FPS: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "SHOW FPS: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 56),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			if (SaveManager.Data.ShowFPS)
				hudString = "YES";
			else
				hudString = "NO";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 56),
			                                    choice == 7 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 8 = music
			hudStringSize = RenderingManager.HudFont.MeasureString("VOLUME MUSIC: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "VOLUME MUSIC: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 64),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			// Same five-step gauge as brightness, here for the music level.
			if (SaveManager.Data.VolumeMusic == 5)
				hudString = "IIIII";
			else if (SaveManager.Data.VolumeMusic == 4)
				hudString = "IIII.";
			else if (SaveManager.Data.VolumeMusic == 3)
				hudString = "III..";
			else if (SaveManager.Data.VolumeMusic == 2)
				hudString = "II...";
			else if (SaveManager.Data.VolumeMusic == 1)
				hudString = "I....";
			else
				hudString = ".....";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 64),
			                                    choice == 8 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 9 = fx
			hudStringSize = RenderingManager.HudFont.MeasureString("VOLUME SOUNDS: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "VOLUME SOUNDS: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 72),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			// Same five-step gauge, here for the sound effects level.
			if (SaveManager.Data.VolumeSFX == 5)
				hudString = "IIIII";
			else if (SaveManager.Data.VolumeSFX == 4)
				hudString = "IIII.";
			else if (SaveManager.Data.VolumeSFX == 3)
				hudString = "III..";
			else if (SaveManager.Data.VolumeSFX == 2)
				hudString = "II...";
			else if (SaveManager.Data.VolumeSFX == 1)
				hudString = "I....";
			else
				hudString = ".....";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 72),
			                                    choice == 9 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 10 = demo mode sound
			hudStringSize = RenderingManager.HudFont.MeasureString("DEMO SOUNDS: ");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "DEMO SOUNDS: ",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 80),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			if (SaveManager.Data.DemoModeSound)
				hudString = "YES";
			else
				hudString = "NO";
			hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    hudString,
			                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 80),
			                                    choice == 10 ? RenderingManager.ColorHud2 : RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// 11 = reset scores
			hudStringSize = RenderingManager.HudFont.MeasureString("RESET SCORES");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "RESET SCORES",
			                                    new Vector2(RenderingManager.ScreenCenter.X - 70, 40 + 88),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			// DONE appears only after a confirmed reset. It stays until the selection moves or the
			// screen is left, since ResetState also clears it.
			if (resetDone)
			{
				hudStringSize = RenderingManager.HudFont.MeasureString("DONE");
				RenderingManager.DrawShadowedString(RenderingManager.HudFont,
				                                    "DONE",
				                                    new Vector2(RenderingManager.ScreenCenter.X + 70 - hudStringSize.X, 40 + 88),
				                                    RenderingManager.ColorHud1,
				                                    RenderingManager.ColorHudShadow1);
			}
			
			// 12 = back
			hudStringSize = RenderingManager.HudFont.MeasureString("BACK");
			// BACK is centred and sits 12 units below the reset row instead of the usual 8.
			RenderingManager.DrawShadowedString(RenderingManager.HudFont,
			                                    "BACK",
			                                    new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X/2, 40 + 100),
			                                    RenderingManager.ColorHud1,
			                                    RenderingManager.ColorHudShadow1);
			
			// The confirmation overlay is drawn last so it covers the rows beneath it. It is a 160
			// × 56 ColorHud2 frame from y 58 to 114, with a 144 × 40 dark panel inset by 8,
			// holding two centred lines at y 72 and 88.
			if (resetMessage)
			{
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
				                                  new Rectangle(RenderingManager.ScreenCenter.X-80, 50 + 8, 160, 56),
				                                  RenderingManager.ColorHud2);
				
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank,
				                                  new Rectangle(RenderingManager.ScreenCenter.X-72, 58 + 8, 144, 40),
				                                  RenderingManager.ColorBackBlack2);
				
				hudStringSize = RenderingManager.HudFont.MeasureString("ARE YOU SURE?");
				RenderingManager.DrawShadowedString(RenderingManager.HudFont,
				                                    "ARE YOU SURE?",
				                                    new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X/2, 40 + 32),
				                                    RenderingManager.ColorHud1,
				                                    RenderingManager.ColorHudShadow1);

				hudStringSize = RenderingManager.HudFont.MeasureString("FIRE TO VALID");
				RenderingManager.DrawShadowedString(RenderingManager.HudFont,
				                                    "FIRE TO VALID",
				                                    new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X/2, 40 + 48),
				                                    RenderingManager.ColorHud1,
				                                    RenderingManager.ColorHudShadow1);
			}
		}
		
		/// <summary>
		/// Clears the selection and the reset flags. Marking Fire and back as already pressed means
		/// a button still held from the previous screen must be released before it can act here.
		/// </summary>
		public override void ResetState()
		{
			choice = 0;
			resetMessage = resetDone = false;
			wasStart1Pressed = true; // prevent selection
			wasEscPressed = true; // prevent selection
		}
		
		/// <summary>
		/// Switches the game state and restarts StateTimer, which also restarts the bar flash
		/// cycle. It calls ScreenManager.FadeIn with 0.2 and plays the back sound. ResetState runs
		/// last so the next visit starts clean.
		/// </summary>
		public override void ChangeGameState(GameManager.GState _gState)
		{
			GameManager.GameState = _gState;
			GameManager.StateTimer = 0.0f;
			ScreenManager.FadeIn(0.2f);
			ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
			ResetState();
		}
		
		/// <summary>
		/// Fills all 128 slots with the same spawn rule Update uses for respawns: a random
		/// direction, a radius from 10 to just below ScreenSize.X / 8, and an outward speed between
		/// minStarSpeed and maxStarSpeed.
		/// </summary>
		private void PopulateSkyfield()
		{
			stars = new StarInfo[128];
			
			for (int i = 0; i < stars.Length; i++)
			{
				Vector2 star = new Vector2((float) (GameManager.Randomizer.NextDouble() * 2 - 1),
				                           (float) (GameManager.Randomizer.NextDouble() * 2 - 1));
				star.Normalize();
				star *= GameManager.Randomizer.Next(10, RenderingManager.ScreenSize.X / 8);
				
				stars[i] = new StarInfo(new Vector2(star.X, star.Y),
				                        Vector2.Multiply(Vector2.Normalize(new Vector2(star.X, star.Y)),
				                                         (float)(GameManager.Randomizer.NextDouble() * (maxStarSpeed - minStarSpeed) + minStarSpeed)));
			}
		}
	}
}

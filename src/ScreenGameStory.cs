/*
 * Runs the story-mode gameplay screen: Update handles the boss-warning dialogue timing and the
 * players' start, join and pause input, and Draw renders either the in-level HUD or a
 * captain/pilot/boss dialogue box. Draw chooses what to show from GameManager.SubMode. At
 * LevelFadeIn or any later value it draws the HUD; the two speech submodes draw dialogue. The
 * speech and speechTimer fields link the two methods: Update advances them during the boss
 * warning, and Draw reads speech to pick which page to show. Update also saves each frame's button
 * states so the next frame reacts only to new presses.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Shmup_GL
{
	public class ScreenGameStory: GameScreen
	{
		// ************************************************************************************
		// * Class CONSTRUCTOR
		// ************************************************************************************
		/* Instantiates a new GameScreen of this type. */
		public ScreenGameStory() { }


		// Speech!
		int speech = 0;
		/// <summary>
		/// speech is the boss-warning page index: 0 is the captain, 1 the pilot and 2 the boss.
		/// speechTimer counts the seconds spent on the current page.
		/// </summary>
		float speechTimer = 0f;


		// ************************************************************************************
		// * Class UPDATE
		// ************************************************************************************
		/* Updates the game logic for the active game mode. */
		public override void Update(GameTime _gameTime, bool _gotFocus)
		{
			// Without focus nothing runs, including the button-state copy at the end, so the
			// previous-press flags keep their last focused values.
			if (_gotFocus)
			{
				// Elapsed seconds for this frame; it drives the dialogue page timer.
				float dT = (float)_gameTime.ElapsedGameTime.TotalSeconds;


				// Mohaa for the speech bloops!
				if ( GameManager.SubMode >= GameManager.SMode.LevelFadeIn )
				{
					// Any submode ordered at or after LevelFadeIn counts as gameplay, so the
					// dialogue resets here. The next boss warning then starts again from the
					// captain's page.
					speech = 0;
					speechTimer = 0f;
				}
				else
				{
					if ( GameManager.SubMode == GameManager.SMode.Speech_WarningBoss )
					{
						// Page 1 (the pilot's reply) stays for 2 s and every other page for 3 s.
						// For example, the captain shows from 0 to 3 s, the pilot from 3 to 5 s,
						// and then the boss. Resetting the timer to 0 drops any overshoot past the
						// threshold.
						speechTimer += dT;

						// Next speech!
						if ( speech == 1 && speechTimer >= 2f )
						{
							speech++;
							speechTimer = 0f;
						}
						else if ( speechTimer >= 3f )
						{
							speech++;
							speechTimer = 0f;
						}
					}
				}



				// P1 or P2...
				start1Pressed = false;
				start2Pressed = false;
				escPressed = false;
				padPressed = false;
				// Polls input ids -1 through 3. A press of A or Start counts only for the player
				// whose pad id matches it. If both ids were equal, the P1 check comes first and
				// wins.
				for ( int iD = -1; iD < 4; iD++ )
				{
					// P1 +
					if ( InputManager.IsPressingA(iD, false) || InputManager.IsPressingStart(iD, false) )
					{
						if ( InputManager.P1PadId == iD )
						{
							start1Pressed = true;
						}
						else if ( InputManager.P2PadId == iD )
						{
							start2Pressed = true;
						}
					}
				}

				// P2 Pad determination!
				if ( InputManager.P2PadId == -2 )
				{
					// A P2PadId of -2 means no second player yet. The first source other than P1's
					// that presses A or Start is bound to P2. The loop does not stop after a
					// match, so several sources pressing in the same frame each call StartNewLife,
					// and the highest id keeps the slot.
					for ( int iD = -1; iD < 4; iD++ )
					{
						if ( InputManager.P1PadId != iD )
						{
							if ( InputManager.IsPressingA(iD, true) || InputManager.IsPressingStart(iD, true) )
							{
								InputManager.P2PadId = iD;

								// Create or respawn player 2!
								GameManager.Level.StartNewLife(1, true);
								// Setting HasMoved makes Draw show P2's HUD at once instead of the
								// blinking PRESS FIRE prompt.
								GameManager.Players[1].HasMoved = true;
							}
						}
					}
				}


				// P1 STARTS!
				if ( !wasStart1Pressed && start1Pressed )
				{
					// Acts only on the frame the press starts (false last frame, true now). A
					// reached exit takes precedence, so pressing start at the exit loads the next
					// level instead of respawning.
					if ( GameManager.Level.ReachedExit )
					{
						GameManager.LoadNextLevel();
					}
					// HAS LIVES?
					else if ( !GameManager.Players[0].IsAlive && !GameManager.Players[0].IsDying )
					{
						// Respawns P1 only when it is neither alive nor still in its dying state,
						// so a press during the death sequence is ignored.
						GameManager.Level.StartNewLife(0, false);
					}
				}
				// P2 STARTS!
				else if ( !wasStart2Pressed && start2Pressed && !GameManager.Players[1].IsAlive && !GameManager.Players[1].IsDying )
				{
					// Because this is an else-if, P2's start is ignored on any frame where P1's
					// start press begins.
					GameManager.Level.StartNewLife(1, false);
				}


				// PAUSE!
				if ( InputManager.IsPressingBack(InputManager.P1PadId, true) )
				{
					// Only the first frame of holding Back pauses the game and the music. Setting
					// escPressed keeps wasEscPressed true while the key stays held, so pause is
					// not re-triggered every frame.
					if ( !wasEscPressed )
					{
						GameManager.GameState = GameManager.GState.Pause;
						ShmupGame.AudioManager.PauseMusic();
					}

					escPressed = true;
				}


				// CONTROLLER STATES
				wasStart1Pressed = start1Pressed;
				// These copies must come after every check above. They become the "was" values
				// that the next frame compares against to detect fresh presses.
				wasStart2Pressed = start2Pressed;
				wasEscPressed = escPressed;
			}
		}


		// ************************************************************************************
		// * Class DRAW
		// ************************************************************************************
		/* Draws the game graphics for the active game mode. */
		public override void Draw(GameTime _gameTime)
		{
			// Uses the same enum ordering as Update: any submode from LevelFadeIn on is treated as
			// gameplay and gets the HUD.
			if ( GameManager.SubMode >= GameManager.SMode.LevelFadeIn )
			{
				// PLAYERS DEBRIEFING
				for ( int iPL = 0; iPL < GameManager.Players.Length; iPL++ )
				{
					// A player who has not moved gets the PRESS FIRE prompt instead of the HUD.
					// Each HUD element is mirrored for player index 1.
					if ( GameManager.Players[iPL].HasMoved )
					{
						// PLAYERS LIVES...
						RenderingManager.GameSheets[0].DrawSprite
						(
							"icon_lives",
							new Vector2(iPL*170 + 76, 171),
							RenderingManager.ColorHud1
						);
						// The "0" format prints the life count with no decimals after the '#'
						// prefix.
						hudString = "#" + GameManager.Players[iPL].Lives.ToString("0");
						hudStringSize = RenderingManager.HudFont.MeasureString(hudString);
						// Lives text x = iPL*(184 - width) + 68: P1 is left-aligned at 68, while
						// P2 ends at 252. For example, a 16 px string for P2 starts at 236.
						// Multiplying the shadow colour by 0 makes the shadow fully transparent.
						RenderingManager.DrawShadowedString
						(
							RenderingManager.HudFont,
							hudString,
							new Vector2(iPL*(184 - hudStringSize.X) + 68, 166),
							RenderingManager.ColorHud4,
							RenderingManager.ColorBackBlack1*0f
						);


						// PLAYERS WEAPONS...
						if ( GameManager.Players[iPL].IsUltraCannonConnected )
						{
							// While the ultra cannon is connected, its icon replaces the regular
							// weapon icon in the same slot.
							RenderingManager.GameSheets[0].DrawSprite
							(
								"icon_pow_w4",
								new Vector2(iPL*252 + 11, 171),
								RenderingManager.ColorHud1
							);
						}
						else
						{
							// Weapon icon sits at x 11 for P1 and 263 for P2. A POWWeapon value
							// outside 0 to 3 draws nothing in that slot.
							switch ( GameManager.Players[iPL].POWWeapon )
							{
								case 0:
									RenderingManager.GameSheets[0].DrawSprite
									(
										"icon_pow_w0",
										new Vector2(iPL*252 + 11, 171),
										RenderingManager.ColorHud1
									);
								break;
								case 1:
									RenderingManager.GameSheets[0].DrawSprite
									(
										"icon_pow_w1",
										new Vector2(iPL*252 + 11, 171),
										RenderingManager.ColorHud1
									);
								break;
								case 2:
									RenderingManager.GameSheets[0].DrawSprite
									(
										"icon_pow_w2",
										new Vector2(iPL*252 + 11, 171),
										RenderingManager.ColorHud1
									);
								break;
								case 3:
									RenderingManager.GameSheets[0].DrawSprite
									(
										"icon_pow_w3",
										new Vector2(iPL*252 + 11, 171),
										RenderingManager.ColorHud1
									);
								break;
							}
						}


						// PLAYERS UPGRADES...
						switch ( GameManager.Players[iPL].POWCapsules )
						{
							// Power-up icons form a row 15 px apart after the weapon slot:
							// capsules (levels 0 to 4) at +26, bubble at +41 and speed at +56.
							// Values outside each switch draw no icon.
							case 0:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_c0",
									new Vector2(iPL * 252 + 26, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 1:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_c1",
									new Vector2(iPL * 252 + 26, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 2:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_c2",
									new Vector2(iPL * 252 + 26, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 3:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_c3",
									new Vector2(iPL * 252 + 26, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 4:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_c4",
									new Vector2(iPL * 252 + 26, 171),
									RenderingManager.ColorHud1
								);
							break;
						}
						// Bubble level icons for values 0 to 2, at x 41 for P1 and 293 for P2.
						switch ( GameManager.Players[iPL].POWBubble )
						{
							case 0:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_b0",
									new Vector2(iPL * 252 + 41, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 1:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_b1",
									new Vector2(iPL * 252 + 41, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 2:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_b2",
									new Vector2(iPL * 252 + 41, 171),
									RenderingManager.ColorHud1
								);
							break;
						}
						// Speed level icons for values 0 to 2, at x 56 for P1 and 308 for P2.
						switch ( GameManager.Players[iPL].POWSpeed )
						{
							case 0:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_s0",
									new Vector2(iPL * 252 + 56, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 1:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_s1",
									new Vector2(iPL * 252 + 56, 171),
									RenderingManager.ColorHud1
								);
							break;
							case 2:
								RenderingManager.GameSheets[0].DrawSprite
								(
									"icon_pow_s2",
									new Vector2(iPL * 252 + 56, 171),
									RenderingManager.ColorHud1
								);
							break;
						}
					}
					// NOT HERE...
					else
					{
						// Blinks on a 1.5 s cycle: hidden for the first 500 ms and shown for the
						// remaining 1000 ms.
						if ( (_gameTime.TotalGameTime.TotalMilliseconds)%1500 > 500 )
						{
							// P1's prompt is left-aligned at x 6, and P2's ends at x 314 because
							// the text width is subtracted.
							hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
							RenderingManager.DrawShadowedString
							(
								RenderingManager.HudFont,
								"PRESS FIRE",
								new Vector2(iPL*(308 - hudStringSize.X) + 6, 166),
								RenderingManager.ColorHud1,
								RenderingManager.ColorHudShadow1
							);
						}
					}
				}


				// BOSS BAR!
				if ( GameManager.Level.BossID >= 0 )
				{
					// HP Meter!
					int hpMeter1 = Math.Min
					(
						120,
						(int)(120f * (GameManager.Level.Entities[GameManager.Level.BossID].Life * 2f / GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife))
					);
					// The bar is 120 px wide and shows two halves of boss life. Red fills across
					// the lower half and is capped at 120; orange fills across the upper half and
					// is floored at 0. With DefaultLife 100 and Life 75, red = min(120, 180) = 120
					// and orange = 25/50*120 = 60. With Life 30, red = 72 and orange = -48,
					// clamped to 0.
					int hpMeter2 = Math.Max
					(
						0,
						(int)(120f * ( (float)(GameManager.Level.Entities[GameManager.Level.BossID].Life - GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife/2)
							/ (float)( GameManager.Level.Entities[GameManager.Level.BossID].DefaultLife/2 ) ))
					);

					// The border is centred on the screen, matching the fills that start at
					// ScreenCenter.X - 60 and span 120 px.
					RenderingManager.GameSheets[0].DrawSprite
					(
						"boss_bar_border",
						new Vector2(RenderingManager.ScreenCenter.X, 172),
						RenderingManager.ColorHud1
					);
					RenderingManager.GameSheets[0].DrawSprite
					(
						"boss_bar_red",
						new Rectangle(RenderingManager.ScreenCenter.X - 60, 168, hpMeter1, 7),
						RenderingManager.ColorHud1
					);
					// Orange is drawn after red, so while the boss is above half life the orange
					// length covers the left part of the full red bar.
					RenderingManager.GameSheets[0].DrawSprite
					(
						"boss_bar_orange",
						new Rectangle(RenderingManager.ScreenCenter.X - 60, 168, hpMeter2, 7),
						RenderingManager.ColorHud1
					);
				}
			}
			// DRAW STORY ENGINE!
			// Choose difficulty!
			else if ( GameManager.SubMode == GameManager.SMode.Speech_DifficlutyChooser )
			{
				// Captain!
				// Reddish eyes!
				if ( GameManager.SubModeTimer%20f < 2.5f )
				{
					// Follow the pointer...
					if ( GameManager.SubModeTimer%0.5f < 0.3f )
					{
						// For the first 2.5 s of every 20 s the captain's portrait alternates each
						// half second: mini01 for 0.3 s, then mini00 for 0.2 s.
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_Captain_mini01",
							new Vector2(92, 155),
							RenderingManager.ColorHud0
						);
					}
					// Blinking...
					else
					{
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_Captain_mini00",
							new Vector2(92, 155),
							RenderingManager.ColorHud0
						);
					}
				}
				// Normal...
				else
				{
					// Talking
					if ( GameManager.SubModeTimer%6f < 0.25f )
					{
						// Outside that window the captain's portrait shows mini02 for 0.25 s at
						// the start of every 6 s cycle and mini00 for the rest.
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_Captain_mini02",
							new Vector2(92, 155),
							RenderingManager.ColorHud0
						);
					}
					// Not Talking
					else
					{
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_Captain_mini00",
							new Vector2(92, 155),
							RenderingManager.ColorHud0
						);
					}
				}

				// Speech Window...
				RenderingManager.GameSheets[0].DrawSprite
				(
					"speech2",
					new Vector2(184, 156),
					RenderingManager.ColorHud0*0.85f
				);

				// Words...
				RenderingManager.DrawShadowedString
				(
					RenderingManager.HudFont,
					"HEADQUARTER",
					new Vector2(124, 137),
					RenderingManager.ColorHud6,
					RenderingManager.ColorHudShadow2
				);
				// The speaker name sits at y 137, with up to two message lines at y 149 and 157,
				// all starting at x 124.
				RenderingManager.DrawShadowedString
				(
					RenderingManager.HudFont,
					"TIME TO CHOOSE YOUR",
					new Vector2(124, 149),
					RenderingManager.ColorHud7,
					RenderingManager.ColorHudShadow2
				);
				RenderingManager.DrawShadowedString
				(
					RenderingManager.HudFont,
					"PATH WISELY SOLDIER!",
					new Vector2(124, 157),
					RenderingManager.ColorHud7,
					RenderingManager.ColorHudShadow2
				);

				// Cursor...
				if ( GameManager.SubModeTimer%1f > 0.5f )
				{
					// The cursor shows during the second half of each second. A 6 px shadow block
					// is drawn first and a 5 px block over it, leaving a 1 px shadow edge on the
					// right.
					RenderingManager.SpriteBatch.Draw
					(
						RenderingManager.TextureBlank,
						new Rectangle(124, 167, 6, 7),
						RenderingManager.ColorHudShadow2
					);
					RenderingManager.SpriteBatch.Draw
					(
						RenderingManager.TextureBlank,
						new Rectangle(124, 167, 5, 7),
						RenderingManager.ColorHud7
					);
				}
			}
			// WARNING BOSS!
			else if ( GameManager.SubMode == GameManager.SMode.Speech_WarningBoss )
			{
				// Captain!
				if ( speech == 0 )
				{
					// Reddish eyes!
					if ( GameManager.SubModeTimer%20f < 2.5f )
					{
						// Follow the pointer...
						if ( GameManager.SubModeTimer%0.5f < 0.3f )
						{
							// Page 0 reuses the difficulty chooser's captain animation timing and
							// layout, but with the boss warning text.
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_Captain_mini01",
								new Vector2(92, 155),
								RenderingManager.ColorHud0
							);
						}
						// Blinking...
						else
						{
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_Captain_mini00",
								new Vector2(92, 155),
								RenderingManager.ColorHud0
							);
						}
					}
					// Normal...
					else
					{

						// Talking
						if ( GameManager.SubModeTimer%6f < 0.25f )
						{
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_Captain_mini02",
								new Vector2(92, 155),
								RenderingManager.ColorHud0
							);
						}
						// Not Talking
						else
						{
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_Captain_mini00",
								new Vector2(92, 155),
								RenderingManager.ColorHud0
							);
						}
					}

					// Speech Window...
					RenderingManager.GameSheets[0].DrawSprite
					(
						"speech2",
						new Vector2(184, 156),
						RenderingManager.ColorHud0*0.85f
					);

					// Words...
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"HEADQUARTER",
						new Vector2(124, 137),
						RenderingManager.ColorHud6,
						RenderingManager.ColorHudShadow2
					);
					// The warning text is split over the two message lines.
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"WARNING, HUGE LIFE",
						new Vector2(124, 149),
						RenderingManager.ColorHud7,
						RenderingManager.ColorHudShadow2
					);
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"FORM DETECTED!",
						new Vector2(124, 157),
						RenderingManager.ColorHud7,
						RenderingManager.ColorHudShadow2
					);

					// Cursor...
					if ( GameManager.SubModeTimer%1f > 0.5f )
					{
						// The cursor sits below the second message line, as on the chooser screen.
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 167, 6, 7),
							RenderingManager.ColorHudShadow2
						);
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 167, 5, 7),
							RenderingManager.ColorHud7
						);
					}
				}
				else if ( speech == 1 )
				{
					// Hellaron!
					// Open eyes...
					if ( GameManager.SubModeTimer%20f < 2.5f )
					{
						// Follow the pointer...
						if ( GameManager.SubModeTimer%0.5f < 0.3f )
						{
							// On page 1 the pilot portrait sits lower, at y 168, with
							// portrait_bottom drawn beneath it at y 178 in both animation
							// branches. The eye timing follows the captain's 20 s and 0.5 s
							// cycles.
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_p1_02",
								new Vector2(92, 168),
								RenderingManager.ColorHud0
							);
						}
						// Blinking...
						else
						{
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_p1_00",
								new Vector2(92, 168),
								RenderingManager.ColorHud0
							);
						}

						// Talking...
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_bottom",
							new Vector2(92, 178),
							RenderingManager.ColorHud0
						);
					}
					// Closed eyes...
					else
					{
						// Talking
						if ( GameManager.SubModeTimer%6f < 0.25f )
						{
							// Outside the first 2.5 s of each 20 s, the pilot shows p1_01 for 0.25
							// s every 6 s and p1_00 otherwise.
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_p1_01",
								new Vector2(92, 168),
								RenderingManager.ColorHud0
							);
						}
						// Not Talking
						else
						{
							RenderingManager.GameSheets[0].DrawSprite
							(
								"portrait_p1_00",
								new Vector2(92, 168),
								RenderingManager.ColorHud0
							);
						}

						// Talking...
						RenderingManager.GameSheets[0].DrawSprite
						(
							"portrait_bottom",
							new Vector2(92, 178),
							RenderingManager.ColorHud0
						);
					}

					// Speech Window...
					RenderingManager.GameSheets[0].DrawSprite
					(
						"speech2",
						new Vector2(184, 156),
						RenderingManager.ColorHud0*0.85f
					);

					// Words...
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"PILOT",
						new Vector2(124, 137),
						RenderingManager.ColorHud6,
						RenderingManager.ColorHudShadow2
					);
					// This page has a single message line, so its cursor sits higher, at y 159.
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"ROGER THAT!",
						new Vector2(124, 149),
						RenderingManager.ColorHud7,
						RenderingManager.ColorHudShadow2
					);

					// Cursor...
					if ( GameManager.SubModeTimer%1f > 0.5f )
					{
						// Same blink and shadow layering as the other cursors, one line up.
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 159, 6, 7),
							RenderingManager.ColorHudShadow2
						);
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 159, 5, 7),
							RenderingManager.ColorHud7
						);
					}
				}
				else if ( speech == 2 )
				{
					// Cyberstruggler!
					RenderingManager.GameSheets[0].DrawSprite
					(
						"portrait_bossA2",
						new Vector2(92, 168),
						RenderingManager.ColorHud0
					);
					// Talking...
					RenderingManager.GameSheets[0].DrawSprite
					(
						"portrait_bottom",
						new Vector2(92, 178),
						RenderingManager.ColorHud0
					);

					// Speech Window...
					RenderingManager.GameSheets[0].DrawSprite
					(
						"speech2",
						new Vector2(184, 156),
						RenderingManager.ColorHud0*0.85f
					);

					// Words...
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"CYBER-STRUGG",
						new Vector2(124, 137),
						RenderingManager.ColorHud6,
						RenderingManager.ColorHudShadow2
					);
					// Page 2 shows a fixed boss portrait with no animation, plus two message
					// lines.
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"I WILL CRUSH YOU,",
						new Vector2(124, 149),
						RenderingManager.ColorHud7,
						RenderingManager.ColorHudShadow2
					);
					RenderingManager.DrawShadowedString
					(
						RenderingManager.HudFont,
						"HUMANS!!!",
						new Vector2(124, 157),
						RenderingManager.ColorHud7,
						RenderingManager.ColorHudShadow2
					);


					// Cursor...
					if ( GameManager.SubModeTimer%1f > 0.5f )
					{
						// The cursor returns to y 167 below the second line.
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 167, 6, 7),
							RenderingManager.ColorHudShadow2
						);
						RenderingManager.SpriteBatch.Draw
						(
							RenderingManager.TextureBlank,
							new Rectangle(124, 167, 5, 7),
							RenderingManager.ColorHud7
						);
					}
				}
			}

			// FRAMERATE COUNTER...
			if ( SaveManager.Data.ShowFPS )
			{
				// Average frames per second, rounded to a whole number for display.
				hudString = Math.Round(RenderingManager.FrameCount.AverageFramesPerSecond).ToString();
				// Drawn last, 20 px in from the right edge at the top, so it sits over anything
				// else this method drew in that spot.
				RenderingManager.DrawShadowedString
				(
					RenderingManager.HudFont,
					hudString,
					new Vector2(RenderingManager.ScreenSize.X - 20, 0),
					RenderingManager.ColorHud1,
					RenderingManager.ColorHudShadow1
				);
			}
		}
	}
	
}

/*
 * Shows a four-page controls tutorial over a drifting star backdrop. Update moves every star each
 * frame, even without focus, but reads input only when focused: each new press of A or Start moves
 * the page index speech from 0 up to 3. A press on the last page leaves for the story briefing or
 * player select, and Back returns to the main menu. Draw paints the background, stars and dark
 * bands, then DrawText picks that page's picture and captions from speech, and a three-line scan
 * effect moves over the speech bubble. ChangeGameState ends with ResetState, so the next visit
 * starts at page 0 with input treated as already held.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shmup_GL
{
	public class ScreenHowToPlay : GameScreen
	{
		/// <summary>
		/// Integer speed range, in units per second, for newly placed stars. The constructor uses
		/// 20 to 40, and Update raises it to 40 to 80 before any star is respawned.
		/// </summary>
		private int minStarSpeed = 20;
		private int maxStarSpeed = 40;
		/// <summary>
		/// Star positions are relative to the screen centre, and Draw doubles X when it places them
		/// on screen.
		/// </summary>
		private StarInfo[] stars;
		/// <summary>
		/// Current tutorial page, 0 to 3. For any other value DrawText draws only the title and the
		/// PRESS FIRE prompt.
		/// </summary>
		private int speech;
		/// <summary>
		/// Seconds since the current page appeared. It is reset on every page change and by
		/// ResetState.
		/// </summary>
		private float speechTimer;
		private bool music;
		/// <summary>
		/// Kept as an array of structs, so Update can change each element in place through its
		/// index.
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
		/// Builds the star field straight away, so RenderingManager.ScreenSize and
		/// GameManager.Randomizer must already be usable when this screen is created.
		/// </summary>
		public ScreenHowToPlay()
		{
			this.PopulateSkyfield();
		}
		public override void Update(GameTime _gameTime, bool _gotFocus)
		{
			float timeElapsed = (float)_gameTime.ElapsedGameTime.TotalSeconds;
			float speedMultiplier = 1f;
			// Set on every frame, so all stars respawned from now on move faster than the initial
			// ones, which used 20 to 40.
			this.maxStarSpeed = 80;
			this.minStarSpeed = 40;
			for (int i = 0; i < this.stars.Length; i++)
			{
				// Plain Euler step: at 60 fps a star with velocity (-60, 0) moves 1 unit left per
				// frame.
				this.stars[i].Position += this.stars[i].Velocity * speedMultiplier * timeElapsed;
				// Only X is tested, so a star is replaced once it passes 10 units beyond centre X
				// to the left or moves past ScreenSize.X to the right.
				if (this.stars[i].Position.X < (float)(-10 - RenderingManager.ScreenCenter.X) || this.stars[i].Position.X > (float)RenderingManager.ScreenSize.X)
				{
					// NextDouble times -2 is zero or negative and Y is 0, so normalizing gives the
					// direction (-1, 0), and the random length sets how far left of centre the
					// star reappears.
					Vector2 vector = new Vector2((float)(GameManager.Randomizer.NextDouble() * -2.0), 0f);
					vector.Normalize();
					vector *= (float)GameManager.Randomizer.Next(10, (int)((float)RenderingManager.ScreenSize.X / 8f));
					// Example with ScreenSize.X 320 and centre X 160: the length is 10 to 39, so X
					// is 121 to 150 and is drawn at 2X+160 = 402 to 460, right of a 320-wide view.
					// Y becomes screen rows 3 to 175, and the speed is 40 to 79 to the left.
					this.stars[i] = new StarInfo(new Vector2(vector.X + (float)RenderingManager.ScreenCenter.X, (float)(GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y)), new Vector2(-(float)GameManager.Randomizer.Next(this.minStarSpeed, this.maxStarSpeed), 0f));
				}
			}
			// Without focus the stars keep moving, but the page, the timer and the press flags
			// stay unchanged.
			if (!_gotFocus)
			{
				return;
			}
			this.speechTimer += timeElapsed;
			// The current-frame flags are rebuilt below, and comparing them with the was* copies
			// from the last focused frame turns a held button into one press.
			this.start1Pressed = false;
			this.escPressed = false;
			if (InputManager.P1PadId >= -1)
			{
				if (InputManager.IsPressingA(InputManager.P1PadId, true) || InputManager.IsPressingStart(InputManager.P1PadId, true))
				{
					this.start1Pressed = true;
				}
			}
			if (this.start1Pressed)
			{
				// Acting only on the frame a press begins stops one held press from skipping
				// through several pages.
				if (!this.wasStart1Pressed)
				{
					if (this.speech == 0)
					{
						this.speech = 1;
						this.speechTimer = 0f;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if (this.speech == 1)
					{
						this.speech = 2;
						this.speechTimer = 0f;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else if (this.speech == 2)
					{
						this.speech = 3;
						this.speechTimer = 0f;
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
					}
					else
					{
						// Last page: the next screen depends on the game mode, and ChangeGameState
						// also resets this screen back to page 0.
						if (GameManager.GameMode == GameManager.GMode.Story)
						{
							this.ChangeGameState(GameManager.GState.StoryBriefing);
						}
						else
						{
							this.ChangeGameState(GameManager.GState.PlayerSelect);
						}
						ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
						ShmupGame.AudioManager.Play(Sounds.MusicMenuChoice);
					}
				}
			}

			// escPressed is set on every frame that Back is held, so the return to the main menu
			// fires only on the first of those frames.
			if (InputManager.IsPressingBack(InputManager.P1PadId, true))
			{
				if (!this.wasEscPressed)
				{
					this.ChangeGameState(GameManager.GState.MainMenu);
					ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
				}
				this.escPressed = true;
			}
			// Stored after all handling, so the next focused frame compares against this frame's
			// input.
			this.wasStart1Pressed = this.start1Pressed;
			this.wasEscPressed = this.escPressed;
		}
		public override void Draw(GameTime _gameTime)
		{
			// Fills the whole render target with the background colour before the stars are drawn
			// over it.
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, RenderingManager.RTScreen1.Bounds, RenderingManager.ColorBackBlack1);
			for (int i = 0; i < this.stars.Length; i++)
			{
				float starAlpha = 1f;
				starAlpha = this.stars[i].Velocity.Length();
				// Only this last value is used. A respawned star at speed 40 gets (40-25)/80 =
				// 0.1875 and one at 79 gets 0.675, so faster stars look brighter.
				starAlpha = ((Math.Abs(this.stars[i].Velocity.X) - 25f) / 80f);
				// Screen X is 2X plus centre X, so X = -20 with centre 160 lands at 120. Y is only
				// shifted by centre Y.
				RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Vector2(2f * this.stars[i].Position.X + (float)RenderingManager.ScreenCenter.X, this.stars[i].Position.Y + (float)RenderingManager.ScreenCenter.Y), null, RenderingManager.ColorHud1 * starAlpha);
			}
			// Dark bands over rows 0 to 29 and 150 to 179, drawn over the stars and under the
			// text.
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 320, 30), RenderingManager.ColorBackBlack2);
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 150, 320, 30), RenderingManager.ColorBackBlack2);
			int yPos = 2;
			this.DrawText(yPos, _gameTime);
			// Three 1-pixel lines, 124 wide, step down one row every 50 ms and wrap over 39 rows
			// starting 34 above centre. At 1000 ms the first one is at offset 20 % 39 = 20. The
			// line that leads is the brightest at 0.4.
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 62, RenderingManager.ScreenCenter.Y - yPos - 32 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50 % 39, 124, 1), RenderingManager.ColorHud7 * 0.2f);
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 62, RenderingManager.ScreenCenter.Y - yPos - 32 + (1 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 39, 124, 1), RenderingManager.ColorHud7 * 0.3f);
			RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X - 62, RenderingManager.ScreenCenter.Y - yPos - 32 + (2 + (int)_gameTime.TotalGameTime.TotalMilliseconds / 50) % 39, 124, 1), RenderingManager.ColorHud7 * 0.4f);
		}
		private void DrawText(int _yPos, GameTime _gameTime)
		{
			// The measured width centres the title, because the left edge is centre X minus half
			// the width.
			this.hudStringSize = RenderingManager.HudFont.MeasureString("HOW TO PLAY");
			RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HOW TO PLAY", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, (float)(RenderingManager.ScreenCenter.Y - _yPos - 50)), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			if (this.speech == 0)
			{
				// Each page draws the bubble sprite above centre, then three caption lines at
				// centre X - 56, 8 pixels apart (offsets -27, -19, -11).
				RenderingManager.GameSheets[0].DrawSprite("speech2", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y - _yPos - 12)), RenderingManager.ColorHud0 * 0.85f);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SHOT:", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 27)), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "USE [A] BUTTON", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 19)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OR [SPACE] KEY", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 11)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

				// A blinking block after the third caption line, shown only in the second half of
				// each second of StateTimer.
				if (GameManager.StateTimer % 1f > 0.5f)
				{
					// A shadow rectangle one pixel wider than the block drawn over it.
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 30, RenderingManager.ScreenCenter.Y - _yPos - 9, 6, 7), RenderingManager.ColorHudShadow2);
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 30, RenderingManager.ScreenCenter.Y - _yPos - 9, 5, 7), RenderingManager.ColorHud7);
				}

				RenderingManager.GameSheets[0].DrawSprite("player10004", new Vector2((float)(RenderingManager.ScreenCenter.X - 40), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud0);
				RenderingManager.GameSheets[0].DrawSprite("bullet01", new Vector2((float)(RenderingManager.ScreenCenter.X + 8), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);
				RenderingManager.GameSheets[0].DrawSprite("bullet01", new Vector2((float)(RenderingManager.ScreenCenter.X + 48), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud1, SpriteEffects.FlipHorizontally);
			}
			else if (this.speech == 1)
			{
				// The ship sits at centre X, 28 below centre, and the later pages place their
				// pictures around that same point.
				RenderingManager.GameSheets[0].DrawSprite("player10004", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud0);
				RenderingManager.GameSheets[0].DrawSprite("capsuleP100", new Vector2((float)(RenderingManager.ScreenCenter.X - 20), (float)(RenderingManager.ScreenCenter.Y + 40)), RenderingManager.ColorHud1);
				RenderingManager.GameSheets[0].DrawSprite("capsuleP100", new Vector2((float)(RenderingManager.ScreenCenter.X + 20), (float)(RenderingManager.ScreenCenter.Y + 20)), RenderingManager.ColorHud1);
				// Stretched into an 80x64 rectangle centred on the ship (x ±40, y 28 ± 32) at
				// quarter opacity.
				RenderingManager.GameSheets[0].DrawSprite("explosionX", new Rectangle(RenderingManager.ScreenCenter.X - 40, RenderingManager.ScreenCenter.Y + 28 - 32, 80, 64), RenderingManager.ColorHud1 * 0.25f, SpriteEffects.FlipHorizontally);
				RenderingManager.GameSheets[0].DrawSprite("speech2", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y - _yPos - 12)), RenderingManager.ColorHud0 * 0.85f);

				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BOMB A MODULE:", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 27)), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "USE [B] BUTTON", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 19)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OR [LEFT ALT] KEY", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 11)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

				if (GameManager.StateTimer % 1f > 0.5f)
				{
					// Same cursor as page 0. Only its x offset changes per page (30, 45, 51, 55),
					// while it stays on the third caption row.
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 45, RenderingManager.ScreenCenter.Y - _yPos - 9, 6, 7), RenderingManager.ColorHudShadow2);
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 45, RenderingManager.ScreenCenter.Y - _yPos - 9, 5, 7), RenderingManager.ColorHud7);
				}
			}
			else if (this.speech == 2)
			{
				RenderingManager.GameSheets[0].DrawSprite("player10019", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud0);
				RenderingManager.GameSheets[0].DrawSprite("bullet00_1", new Vector2((float)(RenderingManager.ScreenCenter.X - 32), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud1);
				RenderingManager.GameSheets[0].DrawSprite("bullet00_6", new Vector2((float)(RenderingManager.ScreenCenter.X + 28), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud1);
				RenderingManager.GameSheets[0].DrawSprite("speech2", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y - _yPos - 12)), RenderingManager.ColorHud0 * 0.85f);

				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DODGE/BARREL ROLL:", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 27)), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "USE [X] BUTTON", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 19)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OR [LEFT CTRL] KEY", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 11)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

				if (GameManager.StateTimer % 1f > 0.5f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 51, RenderingManager.ScreenCenter.Y - _yPos - 9, 6, 7), RenderingManager.ColorHudShadow2);
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 51, RenderingManager.ScreenCenter.Y - _yPos - 9, 5, 7), RenderingManager.ColorHud7);
				}
			}
			else if (this.speech == 3)
			{
				RenderingManager.GameSheets[0].DrawSprite("player10004", new Vector2((float)(RenderingManager.ScreenCenter.X + 16), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud0);
				// Drawn at the same point as the ship sprite, so it overlays the ship.
				RenderingManager.GameSheets[0].DrawSprite("pow_throw1", new Vector2((float)(RenderingManager.ScreenCenter.X + 16), (float)(RenderingManager.ScreenCenter.Y + 28)), RenderingManager.ColorHud1);
				RenderingManager.GameSheets[0].DrawSprite("pow2_0", new Vector2((float)(RenderingManager.ScreenCenter.X - 22), (float)(RenderingManager.ScreenCenter.Y + 27)), RenderingManager.ColorHud1);
				RenderingManager.GameSheets[0].DrawSprite("speech2", new Vector2((float)RenderingManager.ScreenCenter.X, (float)(RenderingManager.ScreenCenter.Y - _yPos - 12)), RenderingManager.ColorHud0 * 0.85f);

				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "THROW WEAPON:", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 27)), RenderingManager.ColorHud6, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "USE [Y] BUTTON", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 19)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "OR [LEFT SHIFT] KEY", new Vector2((float)(RenderingManager.ScreenCenter.X - 56), (float)(RenderingManager.ScreenCenter.Y - _yPos - 11)), RenderingManager.ColorHud7, RenderingManager.ColorHudShadow2);

				if (GameManager.StateTimer % 1f > 0.5f)
				{
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 55, RenderingManager.ScreenCenter.Y - _yPos - 9, 6, 7), RenderingManager.ColorHudShadow2);
					RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(RenderingManager.ScreenCenter.X + 55, RenderingManager.ScreenCenter.Y - _yPos - 9, 5, 7), RenderingManager.ColorHud7);
				}
			}
			// PRESS FIRE is shown while StateTimer % 1.5 is above 0.5, which is 1 s out of every
			// 1.5 s, at the fixed row 136.
			if (GameManager.StateTimer % 1.5f > 0.5f)
			{
				this.hudStringSize = RenderingManager.HudFont.MeasureString("PRESS FIRE");
				RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESS FIRE", new Vector2((float)RenderingManager.ScreenCenter.X - this.hudStringSize.X / 2f, 136f), RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1);
			}
		}
		public override void ResetState()
		{
			this.speech = 0;
			this.speechTimer = 0f;
			this.music = false;
			// Treating both buttons as already held means a button still down when the screen is
			// entered must be released before it counts.
			this.wasStart1Pressed = true;
			this.wasEscPressed = true;
		}
		/// <summary>
		/// Switches the global state, restarts StateTimer so the blink timing starts over, and
		/// starts a 0.4 fade-in.
		/// </summary>
		public override void ChangeGameState(GameManager.GState _gState)
		{
			GameManager.GameState = _gState;
			GameManager.StateTimer = 0f;
			ScreenManager.FadeIn(0.4f);
			// Runs last, so this screen's page and input latches are fresh the next time it is
			// shown.
			this.ResetState();
		}
		private void PopulateSkyfield()
		{
			// 128 stars, placed once. After this they are only respawned in Update, never
			// reallocated.
			this.stars = new StarInfo[128];
			for (int i = 0; i < this.stars.Length; i++)
			{
				// Each component is in [-1, 1), so after normalizing the star can start in any
				// direction from the centre.
				Vector2 vector = new Vector2((float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0), (float)(GameManager.Randomizer.NextDouble() * 2.0 - 1.0));
				vector.Normalize();
				// Distance from centre is an integer from 10 up to ScreenSize.X/8 - 1, for example
				// 10 to 39 at width 320.
				vector *= (float)GameManager.Randomizer.Next(10, (int)((float)RenderingManager.ScreenSize.X / 8f));
				// Velocity points away from the centre at the same angle as the position. For
				// example a direction of (0.6, 0.8) at distance 25 gives position (15, 20), and
				// speed 30 gives velocity (18, 24).
				this.stars[i] = new StarInfo(new Vector2(vector.X, vector.Y), Vector2.Multiply(Vector2.Normalize(new Vector2(vector.X, vector.Y)), (float)GameManager.Randomizer.NextDouble() * (this.maxStarSpeed - this.minStarSpeed) + (float)this.minStarSpeed));
			}
		}
	}
}

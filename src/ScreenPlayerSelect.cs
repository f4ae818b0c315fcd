/*
 * Runs the pilot-select screen: a drifting starfield behind two selector slots, with portraits and
 * ships for two players. Update first moves the stars. Then, only while the screen has focus, it
 * reads the keyboard and pads to swap which pilot player one takes, let a second device join, mark
 * each player ready on a fresh press, and either start the arcade game or step back. Button
 * presses are edge-detected against the previous frame's flags, which are saved at the end of
 * Update and preset to true by ResetState. Draw only reads the ready flags, P1ColorId, P2PadId and
 * StateTimer to choose sprites, tints and blink phases.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Shmup_GL {
    public class ScreenPlayerSelect : GameScreen {
        /// <summary>
        /// One star, in a coordinate space centred on the screen; Draw doubles X and adds
        /// ScreenCenter to get the pixel position.
        /// </summary>
        private struct StarInfo {
            public Microsoft.Xna.Framework.Vector2 Position;
            public Microsoft.Xna.Framework.Vector2 Velocity;
            public StarInfo(Microsoft.Xna.Framework.Vector2 pos, Microsoft.Xna.Framework.Vector2 vel) {
                Position = pos;
                Velocity = vel;
            } // StarInfo
        } // StarInfo

        #region Fields & Properties

        /// <summary>
        /// Fixed at 128 entries by PopulateSkyfield; stars that leave the screen are reused in
        /// place, never added or removed.
        /// </summary>
        private StarInfo[] stars;

        /// <summary>
        /// Speed range for new stars. PopulateSkyfield, run from the constructor, sees 20 to 40;
        /// Update raises the range to 40 to 80 before any respawn, so respawned stars move faster
        /// than the first batch.
        /// </summary>
        private int minStarSpeed = 20;
        private int maxStarSpeed = 40;

        /// <summary>
        /// Set by a fresh start press and cleared by Back or ResetState. Both true, or p1ready with
        /// no second player joined, starts the game.
        /// </summary>
        bool p1ready, p2ready;

        #endregion

        #region Ctor & Initialize

        public ScreenPlayerSelect() {
            PopulateSkyfield();
        } // ScreenPlayerSelect

        #endregion
        #region Methods

        #region Update & Draw

        public override void Update(Microsoft.Xna.Framework.GameTime _gameTime, bool _gotFocus) {
            // Stars move by velocity times elapsed seconds, so their speed in units per second
            // does not depend on frame rate.
            float elapsedTime = (float)_gameTime.ElapsedGameTime.TotalSeconds;
            float velocityMultiplier = 1.0f;

            maxStarSpeed = 80;
            minStarSpeed = 40;
            for (int i = 0; i < stars.Length; i++) {

                stars[i].Position +=
                    stars[i].Velocity * velocityMultiplier * elapsedTime;

                // Recycling test in star space: a star is recycled when it is left of -10 -
                // ScreenCenter.X, which Draw maps to -20 - ScreenCenter.X pixels, or beyond
                // ScreenSize.X on the right.
                if (stars[i].Position.X
                    < -10 - RenderingManager.ScreenCenter.X
                    || stars[i].Position.X
                    > RenderingManager.ScreenSize.X) {

                    // Scaling a non-negative random by -2 and normalising gives (-1, 0) for any
                    // non-zero draw; the random length below then turns this into a negative X
                    // offset.
                    Microsoft.Xna.Framework.Vector2 velocity = new Microsoft.Xna.Framework.Vector2(
                        (float)(GameManager.Randomizer.NextDouble() * -2),
                        0
                    );
                    velocity.Normalize();
                    velocity *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8));
                    // The respawned star sits left of ScreenCenter.X in star space, but because
                    // Draw doubles X it appears further right and scrolls left at a speed of 40 to
                    // 79 (Next excludes its upper bound). For example, ScreenCenter.X 160 and a
                    // length of 20 give X 140, drawn at 2 * 140 + 160 = 440. Y is Next(3, 176) -
                    // ScreenCenter.Y, so the drawn row is 3 to 175.
                    stars[i] = new StarInfo(
                        new Microsoft.Xna.Framework.Vector2(
                            velocity.X + RenderingManager.ScreenCenter.X,
                            GameManager.Randomizer.Next(3, 176) - RenderingManager.ScreenCenter.Y
                        ),
                        new Microsoft.Xna.Framework.Vector2(
                            -GameManager.Randomizer.Next(minStarSpeed, maxStarSpeed),
                            0
                        )
                    );
                } // if position off screen
            } // for stars loop

            // Stars keep moving without focus, but no input is read and the was* flags are left
            // untouched.
            if (!_gotFocus) {
                return;
            } // no focus

            // Per-frame flags, rebuilt from input below and copied into the was* fields at the end
            // for edge detection.
            start1Pressed
                = start2Pressed
                = escPressed
                = false;

            // Pilot choice is only open while neither player is ready. Device ids run from -1
            // (keyboard) to 3; left or right on either assigned device flips P1ColorId between 0
            // and 1, and player two always takes the other pilot.
            if (!p1ready && !p2ready) {
                for (int p = -1; p < 4; p++) {
                    if (p == InputManager.P1PadId
                        || p == InputManager.P2PadId) {

                        if (InputManager.IsPressingLeft(p, false)
                            || InputManager.IsPressingRight(p, false)) {

                            GameManager.P1ColorId
                                = (GameManager.P1ColorId + 1) % 2;
                            ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                        } // if pressed left or right
                    } // if player pad id
                } // foreach pad
            } // if not ready

            // A keyboard press goes to whichever player already owns the keyboard. If neither does
            // and no second player has joined (P2PadId -2), the keyboard joins as player two.
            // wasStart2Pressed is set too, so the joining press does not also ready player two
            // this frame.
            if (InputManager.IsPressingStart(-1, false)
                || InputManager.IsPressingA(-1, false)) {
                // keyboard
                if (InputManager.P1PadId == -1) {
                    start1Pressed = true;
                } else if (InputManager.P2PadId == -1) {
                    start2Pressed = true;
                } else if (InputManager.P2PadId == -2) {
                    InputManager.P2PadId = -1;
                    wasStart2Pressed
                        = start2Pressed
                        = true;
                } // keyboard/kb player
            } // if keyboard button pressed

            // An id of -2 means the slot has no device; any id from -1 up is polled for A or
            // Start.
            if (InputManager.P1PadId >= -1) {
                if (InputManager.IsPressingA(InputManager.P1PadId, true)
                    || InputManager.IsPressingStart(InputManager.P1PadId, true)) {
                    start1Pressed = true;
                }
            } // if p1 started

            if (InputManager.P2PadId >= -1) {
                if (InputManager.IsPressingA(InputManager.P2PadId, true)
                    || InputManager.IsPressingStart(InputManager.P2PadId, true)) {
                    start2Pressed = true;
                }
            } // if p2 started

            // While no second player has joined, an A or Start press on any device other than
            // player one's claims slot two, and the lowest id pressing wins. This runs after the
            // slot-two poll above, so the claiming press does not set start2Pressed this frame.
            if (InputManager.P2PadId == -2) {
                for (int i = -1; i < 4; i++) {
                    if (InputManager.IsPressingA(i, true)
                        || InputManager.IsPressingStart(i, true)) {
                        if (InputManager.P1PadId == i) {
                            InputManager.P1PadId = i;
                        } else if (InputManager.P2PadId == -2) {
                            InputManager.P2PadId = i;
                        } // if already P1 or not
                    } // if pressed a or start
                } // foreach pad
            } // if p2 id is -2 (not set)

            // Readiness uses the rising edge, so a held button fires once. The voice depends on
            // the pilot held: player one with P1ColorId 0 gets the Oce voice, otherwise Iga.
            if (!wasStart1Pressed && start1Pressed) {
                p1ready = true;
                ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                if (GameManager.P1ColorId == 0) {
                    ShmupGame.AudioManager.Play(Sounds.SoundVoiceOce);
                } else {
                    ShmupGame.AudioManager.Play(Sounds.SoundVoiceIga);
                }
            } // if press start (or equiv) pad 1

            // Player two holds the other pilot, so its Oce voice plays when P1ColorId is 1.
            if (!wasStart2Pressed && start2Pressed) {
                p2ready = true;
                ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                if (GameManager.P1ColorId == 1) {
                    ShmupGame.AudioManager.Play(Sounds.SoundVoiceOce);
                } else {
                    ShmupGame.AudioManager.Play(Sounds.SoundVoiceIga);
                }
            } // if press start (or equiv) pad 2

            // With no second device joined, player one alone starts the game. ChangeGameState
            // switches to arcade and resets this screen's flags before the level is reloaded and
            // each player takes its colour; HasMoved is set only for slots that have a device.
            if ((p1ready && p2ready)
                || (p1ready && InputManager.P2PadId == -2)) {

                GC.Collect();

                ChangeGameState(GameManager.GState.GameArcade);
                GameManager.ReloadCurrentLevel(true);
                for (int p = 0; p < GameManager.Players.Length; p++) {
                    GameManager.Players[p].SetColor();
                }
                if (InputManager.P1PadId > -2) {
                    GameManager.Players[0].HasMoved = true;
                }
                if (InputManager.P2PadId > -2) {
                    GameManager.Players[1].HasMoved = true;
                }
            } // if both ready

            // Back on a device first un-readies the player on it. Only player one's device, while
            // that player is not ready, leaves for the main menu, and only on a fresh press; Back
            // from an unready player two does nothing. escPressed is set in every case, so a held
            // Back that un-readied player one cannot also exit on the following frames.
            for (int p = -1; p < 4; p++) {
                if (InputManager.IsPressingBack(p, true)) {
                    if (p1ready && InputManager.P1PadId == p) {
                        p1ready = false;
                        escPressed = true;
                    } else if (p2ready && InputManager.P2PadId == p) {
                        p2ready = false;
                        escPressed = true;
                    } else if (InputManager.P1PadId == p) {
                        if (!wasEscPressed) {
                            ChangeGameState(GameManager.GState.MainMenu);
                            ShmupGame.AudioManager.StopMusic();
                        }
                        escPressed = true;
                    } // if p1, p2 ready, then chosen color
                } // if pressing back
            } // foreach pad

            // Saved for the next Update's rising-edge tests.
            wasStart1Pressed = start1Pressed;
            wasStart2Pressed = start2Pressed;
            wasEscPressed = escPressed;
        } // Update

        public override void Draw(Microsoft.Xna.Framework.GameTime _gameTime) {
            // Fills the whole RTScreen1 area with the background colour before everything else is
            // drawn on top.
            RenderingManager.SpriteBatch.Draw(
                RenderingManager.TextureBlank,
                RenderingManager.RTScreen1.Bounds,
                RenderingManager.ColorBackBlack1
            );

            // Each star is the blank texture drawn without a source rectangle. Brightness grows
            // with horizontal speed as (|Velocity.X| - 25) / 80, so a speed of 65 gives 0.5 and 79
            // gives 0.675.
            for (int s = 0; s < stars.Length; s++) {
                float intensity = 1.0f;
                intensity = stars[s].Velocity.Length();
                intensity = (Math.Abs(stars[s].Velocity.X) - 25) / 80;
                RenderingManager.SpriteBatch.Draw(
                    RenderingManager.TextureBlank,
                    new Microsoft.Xna.Framework.Vector2(
                        2 * stars[s].Position.X + RenderingManager.ScreenCenter.X,
                        stars[s].Position.Y + RenderingManager.ScreenCenter.Y
                    ),
                    null,
                    RenderingManager.ColorHud1 * intensity
                );
            } // draw stars

            // Two dark bands, 320 wide and 30 high, at the top and at y 150, drawn over the stars.
            RenderingManager.SpriteBatch.Draw(
                RenderingManager.TextureBlank,
                new Microsoft.Xna.Framework.Rectangle(0, 0,
                    320,
                    30
                ),
                RenderingManager.ColorBackBlack2
            );

            RenderingManager.SpriteBatch.Draw(
                RenderingManager.TextureBlank,
                new Microsoft.Xna.Framework.Rectangle(0, 150,
                    320,
                    30
                ),
                RenderingManager.ColorBackBlack2
            );

            // The left slot is at ScreenCenter.X - 40 and the right at + 40. With P1ColorId 0
            // player one's selector is on the left; otherwise the two selectors swap sides. A
            // ready selector is red on the left and green on the right. Otherwise it blinks on
            // StateTimer % 0.3: the first 0.1 in a highlight colour and, while no second player
            // has joined, the next 0.1 in ColorHud5.
            if (GameManager.P1ColorId == 0) {
                if (p1ready) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        new Microsoft.Xna.Framework.Color(255, 40, 40) * 0.8f);
                } else if (GameManager.StateTimer % 0.3f < 0.1f) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud4 * 0.8f);
                } else if (InputManager.P2PadId == -2 && GameManager.StateTimer % 0.3f < 0.2f) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                        RenderingManager.ScreenCenter.Y - 48),
                    RenderingManager.ColorHud5 * 0.8f);
                } else {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud1 * 0.8f);
                } // selector_1 sprites
                if (p2ready) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        new Microsoft.Xna.Framework.Color(40, 255, 40) * 0.8f);
                } else if (InputManager.P2PadId == -2) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud3 * 0.5f);
                } else if (GameManager.StateTimer % 0.3f < 0.1f) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud5 * 0.8f);
                } else {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud1 * 0.8f);
                } // selector_2sprites
            } else { // opposite sides
                // Same cases as above with the sides mirrored; the ready tints follow the slot,
                // not the player.
                if (p1ready) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        new Microsoft.Xna.Framework.Color(40, 255, 40) * 0.8f);
                } else if (GameManager.StateTimer % 0.3f < 0.1f) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud8 * 0.8f);
                } else if (InputManager.P2PadId == -2 && GameManager.StateTimer % 0.3f < 0.2f) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud5 * 0.8f);
                } else {
                    RenderingManager.GameSheets[0].DrawSprite("selector_1",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud0 * 0.8f);
                } // selector_1 sprites
                if (p2ready) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        new Microsoft.Xna.Framework.Color(255, 40, 40) * 0.8f);
                } else if (InputManager.P2PadId == -2) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud3 * 0.5f);
                } else if (GameManager.StateTimer % 0.3f < 0.1f
                        || (p2ready && GameManager.P1ColorId == 0)) {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud5 * 0.8f);
                } else {
                    RenderingManager.GameSheets[0].DrawSprite("selector_2",
                        new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                            RenderingManager.ScreenCenter.Y - 48),
                        RenderingManager.ColorHud0 * 0.8f);
                } // selector_2sprites
            } // if p1 is color 0

            // Portrait, ship and name tints both start as ColorHud3 with alpha 0.025, scaled by
            // 0.65. The slot of the pilot player one holds is lit with ColorHud1, and once a
            // second player has joined both slots are lit.
            Microsoft.Xna.Framework.Color p1Color = new Microsoft.Xna.Framework.Color(RenderingManager.ColorHud3, 0.025f) * 0.65f;
            Microsoft.Xna.Framework.Color p2Color = new Microsoft.Xna.Framework.Color(RenderingManager.ColorHud3, 0.025f) * 0.65f;
            if (GameManager.P1ColorId == 0) {
                p1Color = RenderingManager.ColorHud1;
            } else {
                p2Color = RenderingManager.ColorHud1;
            }
            if (InputManager.P2PadId != -2) {
                p1Color = p2Color = RenderingManager.ColorHud1;
            }
            // Each portrait swaps to its _01 frame for 0.25 per cycle. The left one does so every
            // 6.5, first at StateTimer 4.5; the right one every 8, first at 4.
            if ((GameManager.StateTimer + 2) % 6.5f
                < 0.25f) {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_01",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p1Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_00",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p1Color);
            }

			if ((GameManager.StateTimer + 4) % 8f
                < 0.25f) {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p2_01",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p2Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p2_00",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p2Color);
            }

            // Ship and name sprites switch variant once the player holding that slot's pilot is
            // ready. The left slot belongs to player one when P1ColorId is 0 and to player two
            // when it is 1, and the right slot the reverse.
            if ((p1ready && GameManager.P1ColorId == 0)
                || (p2ready && GameManager.P1ColorId == 1)) {
                RenderingManager.GameSheets[0].DrawSprite("player10024",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                        RenderingManager.ScreenCenter.Y + 47),
                    p1Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("player10004",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 40,
                                                        RenderingManager.ScreenCenter.Y + 47),
                    p1Color);
            }

            if ((p1ready && GameManager.P1ColorId == 1)
                || (p2ready && GameManager.P1ColorId == 0)) {
                RenderingManager.GameSheets[0].DrawSprite("player20024",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                        RenderingManager.ScreenCenter.Y + 47),
                    p2Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("player20004",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 40,
                                                        RenderingManager.ScreenCenter.Y + 47),
                    p2Color);
            }

            // Name sprites sit 74 pixels either side of centre and follow the same ready test as
            // the ships.
            if ((p1ready && GameManager.P1ColorId == 0)
                || (p2ready && GameManager.P1ColorId == 1)) {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_name1",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 74,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p1Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p1_name0",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - 74,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p1Color);
            }

            if ((p1ready && GameManager.P1ColorId == 1)
                || (p2ready && GameManager.P1ColorId == 0)) {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p2_name1",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 74,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p2Color);
            } else {
                RenderingManager.GameSheets[0].DrawSprite("portrait_p2_name0",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X + 74,
                                                        RenderingManager.ScreenCenter.Y - 1),
                    p2Color);
            }

            // The title is centred by subtracting half its measured width from ScreenCenter.X. It
            // alternates colour on a 1.5 cycle: ColorHud2 for the first 0.5 and ColorHud1 for the
            // remaining 1.
            hudStringSize
                = RenderingManager.HudFont.MeasureString("CHOOSE YOUR PILOT");
            if (GameManager.StateTimer % 1.5f
                > 0.5f) {
                RenderingManager.DrawShadowedString(
                    RenderingManager.HudFont, "CHOOSE YOUR PILOT",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                                                        14),
                    RenderingManager.ColorHud1, RenderingManager.ColorHudShadow1 * 0.8f);
            } else {
                RenderingManager.DrawShadowedString(
                    RenderingManager.HudFont, "CHOOSE YOUR PILOT",
                    new Microsoft.Xna.Framework.Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2,
                                                        14),
                    RenderingManager.ColorHud2, RenderingManager.ColorHudShadow1 * 0.8f);
            } // draw flashing hud title
        } // Draw

        #endregion
        #region Utility

        /// <summary>
        /// Ready flags are cleared, and the was* flags are preset to true so the rising-edge tests
        /// in Update start from a pressed state.
        /// </summary>
        public override void ResetState() {
            p1ready = p2ready = false;
            wasStart1Pressed
                = wasStart2Pressed
                = wasEscPressed
                = true;
        } // ResetState

        /// <summary>
        /// Shared by the start and back paths: switches game state, restarts StateTimer, starts a
        /// fade-in with FadeIn(0.4f), plays the back sound and resets this screen's flags.
        /// </summary>
        public override void ChangeGameState(GameManager.GState _gState) {
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0;
            ScreenManager.FadeIn(0.4f);
            ShmupGame.AudioManager.Play(Sounds.SoundMenuBack);
            ResetState();
        } // ChangeGameState

        #endregion
        #region Private Functions

        /// <summary>
        /// Each star starts in a random direction from the centre, at a distance of Next(10,
        /// ScreenSize.X / 8), and moves outward along that direction at a speed between
        /// minStarSpeed and maxStarSpeed (20 to 40 when called from the constructor). For example,
        /// direction (0.6, -0.8) and distance 20 give position (12, -16), with velocity (0.6, -0.8)
        /// times the speed. These stars become leftward ones once they cross the X bounds in
        /// Update.
        /// </summary>
        private void PopulateSkyfield() {
            int i;
            stars = new StarInfo[128];

            for (i = 0; i < stars.Length; i++) {
                Microsoft.Xna.Framework.Vector2
                    pos = new Microsoft.Xna.Framework.Vector2(
                        (float)(GameManager.Randomizer.NextDouble() * 2 - 1),
                        (float)(GameManager.Randomizer.NextDouble() * 2 - 1)
                    );
                pos.Normalize(); pos *= GameManager.Randomizer.Next(10, (int)(RenderingManager.ScreenSize.X / 8));
                stars[i] = new StarInfo(
                    new Microsoft.Xna.Framework.Vector2(
                        pos.X,
                        pos.Y
                    ),
                    Microsoft.Xna.Framework.Vector2.Multiply(
                        Microsoft.Xna.Framework.Vector2.Normalize(new Microsoft.Xna.Framework.Vector2(
                            pos.X,
                            pos.Y
                        )),
                        (float)GameManager.Randomizer.NextDouble()
                            * (maxStarSpeed - minStarSpeed) + minStarSpeed
                    )
                );
            } // for stars
        } // PopulateSkyfield

        #endregion

        #endregion
    } // class ScreenPlayerSelect
} // namespace Shmup_GL

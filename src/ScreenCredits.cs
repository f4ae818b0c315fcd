/*
 * Runs an end-of-game credits screen. Update drives a timeline keyed on GameManager.StateTimer: it
 * starts the music once, moves four animated ships inside per-ship bounce boxes, turns elapsed
 * time into a scroll offset, and after 166 seconds or on a fresh button press hands control to the
 * scores or press-start state. Draw rebuilds the whole credits layout every frame from a running
 * spaceTotal offset, placing each line at ScreenCenter.Y + spaceTotal - scroll and tinting it
 * through ScrollFade, which blends lines in from the background colour by their distance below the
 * center. Update writes positions, velocities, clips and scroll, and Draw reads them; spaceTotal
 * is only written and read inside Draw and ScrollFade. ChangeGameState puts timer, scroll, ships,
 * clips and input latches back to their starting values, and ResetState rearms the music and input
 * latches when the screen appears.
 */
#region usings
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Shmup_GL
{
    /// <summary>
    /// The ScreenCredits
    /// </summary>
    public class ScreenCredits : GameScreen
    {

        // This screen is a lot like a title screen!
        //
        // With addition of a scrolling for the credits, and fading everything to become invisible when scrolled off.

        #region attributes
        private SpriteAnimated[] spriteShips;                               // Animated "Title" screen sprites
        /// <summary>
        /// One reactor sprite per ship slot, indexed like spriteShips; Draw places each one 21 px
        /// to the left of its ship's position.
        /// </summary>
        private SpriteAnimated[] spriteReactors;                            // Animated "Title" reactors for ships
        /// <summary>
        /// Twelve clips indexed so that slot s (0 to 2) uses [s] after a top bounce and [3 + s]
        /// after a bottom bounce, while the Kaiju in slot 3 uses 6 and 7 for its bounces and 8 to
        /// 11 for its exit sequence.
        /// </summary>
        private SpriteAnimation[] animShips;                                // Custom sprite animated for each ships, with special Kaiju
        /// <summary>
        /// Three reactor clips; Update switches between [0] on a left-limit bounce and [1] on a
        /// right-limit bounce.
        /// </summary>
        private SpriteAnimation[] animReactors;                             // Custom animation for each reactors

        /// <summary>
        /// Draw position in pixels for each ship slot, advanced by Update and read by Draw; slot 3
        /// is the Kaiju.
        /// </summary>
        private Vector2[] posShips;                                         // Position for each ships
        /// <summary>
        /// Unit-length direction per ship; Update scales it by 60 px/s in X and 20 px/s in Y, so a
        /// direction of (0.6, 0.8) covers 36 px/s sideways and 16 px/s vertically.
        /// </summary>
        private Vector2[] velShips;                                         // Velocity for each ships
        /// <summary>
        /// Bounce limits per ship: X and Y are the minimum coordinates, while Width and Height are
        /// compared directly against the position as the maximum X and Y rather than used as sizes.
        /// </summary>
        private Rectangle[] rectShips;                                      // Bouncing against the screen limit

        /// <summary>
        /// Vertical offset subtracted from every credits line; Update sets it from StateTimer at
        /// 12.5 px per second, from 0 at 4 s up to about 2024 just before 166 s, and
        /// ChangeGameState puts it back to 0.
        /// </summary>
        private int scroll;                                                 // Scrolling for the screen movement, increase of 1 the Y position of "things" at each frame!
        /// <summary>
        /// Running distance from the logo to the line being drawn; Draw zeroes it every frame and
        /// adds a gap before each line, and ScrollFade reads it to tint that same line.
        /// </summary>
        private int spaceTotal;                                             // Total of space from the initialization, to add proper spacing to all "things" to display, linked to scrolling!
        /// <summary>
        /// Gap of 96 px, set in Draw and added before each section heading.
        /// </summary>
        private int spaceForTitle;                                          // Space after a big title makes me happy. Don't judge!
        /// <summary>
        /// Gap of 48 px, set in Draw and added before the first line of each entry.
        /// </summary>
        private int spaceForNames;                                          // Space after each blocks of text
        /// <summary>
        /// Gap of 11 px, set in Draw and used as the step between consecutive lines of one entry.
        /// </summary>
        private int spaceForJobs;                                           // Space to use between similar lines, because text goes brrrr
        /// <summary>
        /// Set on the first frame at or after 166 s once the fade-out has started, so FadeOut is
        /// called only once and the state change waits for a later frame; ChangeGameState clears
        /// it.
        /// </summary>
        private bool fadeToOther;                                           // Timing for fade control
        /// <summary>
        /// Set once the credits music has been started so Play is not called every frame;
        /// ResetState clears it so the music starts again the next time the screen is shown.
        /// </summary>
        private bool music;                                                 // Timing for music control
        #endregion

        #region initialization
        /// <summary>
        /// The Constructor
        /// </summary>
        public ScreenCredits()
            : base()
        {
            #region animating the 6 muppets
            // Custom animating for Title screen!
            this.animShips = new SpriteAnimation[12];

            // Animation for ships going up
            this.animShips[0] = new SpriteAnimation
            (
                "playerUpToDown",                                           // Name of the animation
                false,                                                      // Looping
                1.0f / 12.0f,                                               // Frame duration
                "player10001",                                              // Sprites to PlayAnimation
                "player10002",
                "player10003",
                "player10004",
                "player10005",
                "player10006",
                "player10007"
            );

            // Player-two counterpart of [0], played by ship slot 1 after a top bounce because that
            // lookup reads index 0 + s.
            this.animShips[1] = new SpriteAnimation
            (
                "playerUpToDown",
                false,
                1.0f / 12.0f,
                "player20001",
                "player20002",
                "player20003",
                "player20004",
                "player20005",
                "player20006",
                "player20007"
            );

            // Looping 8-fps clip for ship slot 2; a top bounce plays [2] and a bottom bounce [5],
            // so the same clip sits at both indices and the ship keeps looping either way.
            this.animShips[2] = new SpriteAnimation
            (
                "POW_unit",
                true,
                1.0f / 8.0f,
                "pow_unit0000",                                             // This powerup sprite seems to fit
                "pow_unit0001",                                             // well with a score explosion
                "pow_unit0002",
                "pow_unit0003",
                "pow_unit0004",
                "pow_unit0005",
                "pow_unit0006",
                "pow_unit0007"
            );

            // Animation for ships going down
            this.animShips[3] = new SpriteAnimation
            (
                "playerDownToUp",
                false,
                1.0f / 12.0f,
                "player10007",
                "player10006",
                "player10005",
                "player10004",
                "player10003",
                "player10002",
                "player10001"
            );

            // Reverse of [1], played on slot 1 after a bottom bounce through index 3 + s = 4.
            this.animShips[4] = new SpriteAnimation
            (
                "playerDownToUp",
                false,
                1.0f / 12.0f,
                "player20007",
                "player20006",
                "player20005",
                "player20004",
                "player20003",
                "player20002",
                "player20001"
            );

            // Same clip as [2], placed here because the bottom-bounce lookup for slot 2 reads
            // index 3 + 2 = 5; this keeps that ship on one looping clip in both directions.
            this.animShips[5] = new SpriteAnimation
            (
                "POW_unit",
                true,
                1.0f / 8.0f,
                "pow_unit0000",
                "pow_unit0001",
                "pow_unit0002",
                "pow_unit0003",
                "pow_unit0004",
                "pow_unit0005",
                "pow_unit0006",
                "pow_unit0007"
            );

            // Animation to the "higher" kaiju
            this.animShips[6] = new SpriteAnimation
            (
                "purpleUpToDown",
                false,
                1.0f / 12.0f,
                "player30001",                                              // 1 frame to center the ship
                "player30002",
                "player30003",
                "player30004",
                "player30005",
                "player30006",
                "player30007"
            );

            // Animation to the "lower" kaiju
            this.animShips[7] = new SpriteAnimation
            (
                "purpleDownToUp",
                false,
                1.0f / 12.0f,
                "player30007",                                              // 1 frame to center the ship
                "player30006",
                "player30005",
                "player30004",
                "player30003",
                "player30002",
                "player30001"
            );

            // Animation to the "idling" pose on the Kaiju
            this.animShips[8] = new SpriteAnimation
            (
                "purpleDownToIdle",
                false,
                1.0f / 12.0f,
                "player30007",                                              // Same as before, but gotta blink...
                "player30006",
                "player30005",
                "player30005",                                              // 1 frame to center the ship
                "player30004"
            );

            // Animation to idle pose on the Kaiju (eye blinking)
            this.animShips[9] = new SpriteAnimation
            (
                "purpleCharge",
                true,
                1.0f / 8.0f,
                "player30004",
                "player30024"
            );

            // Animation to the "Light speed hyperdrive" on the Kaiju
            this.animShips[10] = new SpriteAnimation
            (
                "purpleLightSpeed",
                false,
                1.0f / 8.0f,
                "player30025",
                "player30026",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028",
                "player30027",
                "player30028"
            );

            // Pause screen to return on opening screen pose
            this.animShips[11] = new SpriteAnimation
            (
                "purpleUpToDown",
                false,
                1.0f / 12.0f,
                "player30001",
                "player30002",
                "player30003",
                "player30003",                                              // 1 frame to center the ship
                "player30004"
            );

            // Animation for ship reactors
            this.animReactors = new SpriteAnimation[3];
            // Played on every reactor at start, after a left-limit bounce, and on each frame of
            // the Kaiju's slow-down phase before it leaves.
            this.animReactors[0] = new SpriteAnimation                      // (Using the reactor for bigger ships) Standard animation
            (
                "reactorFwd",
                true,
                0.165f,
                "reactor02",
                "reactor04"
            );

            // Played on a ship's reactor when it bounces off its right limit and starts moving
            // left.
            this.animReactors[1] = new SpriteAnimation                      // (Using the reactor for bigger ships) Animation on X axe to go left
            (
                "reactorBwd",
                true,
                0.165f,
                "reactor03",
                "reactor05"
            );

            // There wasn't enough space
            this.animReactors[2] = new SpriteAnimation                      // (Using the reactor for bigger ships) Animation on X axe to go down on the stage
            (
                "reactorBwd",
                true,
                0.165f,
                "reactor03",
                "reactor05"
            );

            // Four ship slots: 0 and 1 use the player clips, 2 the looping clip and 3 the Kaiju;
            // each starts on its top-bounce clip against sheet 0.
            this.spriteShips = new SpriteAnimated[4];
            // Later calls in Update pass only the clip, so the sheet given here is the one those
            // clip changes draw from.
            this.spriteShips[0].PlayAnimation(this.animShips[0 + 0], RenderingManager.GameSheets[0]);             // Play 1p ship animation 
            this.spriteShips[1].PlayAnimation(this.animShips[1 + 0], RenderingManager.GameSheets[0]);             // Play 2p ship animation 
            this.spriteShips[2].PlayAnimation(this.animShips[2 + 0], RenderingManager.GameSheets[0]);             // Play pow ship animation 
            // The Kaiju starts on [6], the same clip a top bounce gives it, which fits its start
            // at a negative Y above its box.
            this.spriteShips[3].PlayAnimation(this.animShips[6 + 0], RenderingManager.GameSheets[0]);             // Play Kaiju ship animation 

            // Each reactor starts on the forward clip; ChangeGameState repeats these four calls so
            // every showing starts the same way.
            this.spriteReactors = new SpriteAnimated[4];
            this.spriteReactors[0].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);            // Play first reactor animation
            this.spriteReactors[1].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);            // Play second reactor animation
            this.spriteReactors[2].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);            // Play thrid reactor animation
            this.spriteReactors[3].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);            // Play fourth reactor animation
            #endregion

            // Duplicating a lot of code for the muppets animation, but that's so that we are free switch things for the credits screen
            this.posShips = new Vector2[4];
            // Ships 0 to 2 get a fixed X of 16 and a random height and direction; ChangeGameState
            // repeats this with a narrower height range and a minimum horizontal part.
            this.velShips = new Vector2[4];
            // Only slots 0 to 2 are randomised here; slot 3 is placed by hand below.
            for (int s = 0; s < 3; s++)
            {
                // Position
                this.posShips[s].X = 16.0f;
                // Random.Next excludes its upper bound, so Y falls in 40 to 139.
                this.posShips[s].Y = GameManager.Randomizer.Next(40, 140);

                // Velocity (y axes first!)
                this.velShips[s].X = GameManager.Randomizer.Next(-100, 100);                 // X speed 
                // Both components are drawn from -100 to 99 and then normalised, so only the
                // direction is random; the speed comes from the 60 and 20 px/s factors in Update.
                this.velShips[s].Y = GameManager.Randomizer.Next(-100, 100);
                // Normalize turns, for example, (30, -40) into (0.6, -0.8).
                this.velShips[s].Normalize();
            }

            // Position (for the Kaiju)
            this.posShips[3] = new Vector2(20.0f, -16.0f);
            // Normalising (0.25, 0.80) gives about (0.298, 0.954), so the Kaiju drifts about 18
            // px/s right and 19 px/s down once Update moves it.
            this.velShips[3] = Vector2.Normalize(new Vector2(0.25f, 0.80f));

            #region Animate the Kaiju

            // The reactor needs speed from the Kaiju, means xy pos of the reactor requires velocity information!
            this.rectShips = new Rectangle[4];
            // Box for ship 0; since Update treats Width and Height as the right and bottom limits,
            // both are computed from ScreenSize minus margins rather than as sizes.
            this.rectShips[0] = new Rectangle(8, 48, RenderingManager.ScreenSize.X - 64 - 15, RenderingManager.ScreenSize.Y - 48 - 12);
            // Ship 1's box starts lower, at a top limit of 88, and keeps only the 48 px subtracted
            // from the bottom.
            this.rectShips[1] = new Rectangle(8, 88, RenderingManager.ScreenSize.X - 64 - 17, RenderingManager.ScreenSize.Y - 48 - 0);
            // Ship 2 may reach X 0 on the left and keeps 120 px clear on the right.
            this.rectShips[2] = new Rectangle(0, 32, RenderingManager.ScreenSize.X - 120, RenderingManager.ScreenSize.Y - 32);
            // Kaiju box: 80 px kept clear on each side and a top limit of 70, so from its start at
            // (20, -16) it is outside both on the left and on top, and the bounce code pushes it
            // inward every frame until it is inside.
            this.rectShips[3] = new Rectangle(80, 70, RenderingManager.ScreenSize.X - 80 - 80, RenderingManager.ScreenSize.Y - 70);          // That's an easter egg...
            #endregion
        }
        #endregion

        #region update
        /// <summary>
        /// The Update
        /// </summary>
        /// <param name="_gameTime"></param>
        /// <param name="_gotFocus"></param>
        public override void Update(GameTime _gameTime, bool _gotFocus)
        {
            // Only when focused
            if (!_gotFocus)
                return;

            // Frame time in seconds; every movement below multiplies by it, so speeds are in
            // pixels per second.
            float timerElapsed = (float)(_gameTime.ElapsedGameTime.TotalSeconds);

            #region music
            // Runs on the first focused Update after ResetState clears the flag; an unfocused
            // screen returns above and never starts the music.
            if (this.music == false)
            {
                // Let's make some music, finally!
                ShmupGame.AudioManager.Play(Sounds.MusicCredits);
                // Setting the flag right after Play keeps the track from being restarted on later
                // frames.
                this.music = true;
            }
            #endregion

            #region Animation code
            // Ship motion waits until 15 s and never runs while SubMode is None; each ship after
            // slot 0 also has its own later start time, checked inside the loop.
            if (GameManager.StateTimer >= 15.0f && GameManager.SubMode != GameManager.SMode.None)
            {
                // Slots 1, 2 and 3 are skipped until their own times, so from 15 s only ship 0
                // moves; ship 2 also needs SubMode to be EndLevelHard or later in the enum order,
                // and ship 3 needs EndLevelKaiju exactly.
                for (int s = 0; s < 4; s++)
                {
                    // Ship "without" a reactor
                    if (s == 1)                                                                         // Time when ship is hidden from view!
                        if (GameManager.StateTimer < 47.0f)
                            continue;

                    // Ship with custom behavior
                    if (s == 2)                                                                         // Time when ship is hidden from view!
                        if (GameManager.StateTimer < 102.0f || GameManager.SubMode < GameManager.SMode.EndLevelHard)
                            continue;

                    // Ship with custom behavior
                    if (s == 3)                                                                         // Time when ship is to go "away" (fight outside!)
                        if (GameManager.StateTimer < 140.0f || GameManager.SubMode != GameManager.SMode.EndLevelKaiju)
                            continue;

                    // Ship with custom behavior
                    if (s != 3 || GameManager.StateTimer < 157.0f)                                      // Time when ship is to go "away" (fight outside!)
                    {
                        // With a 1/60 s frame, a direction of (0.8, 0.6) moves 0.8 px across and
                        // 0.2 px down, so ships travel three times faster sideways than vertically
                        // for equal components.
                        this.posShips[s].X += this.velShips[s].X * 60.0f * (timerElapsed);              // Update X position with a lot faster!
                        // The 20 px/s factor keeps vertical drift slow enough for the ships to
                        // stay behind the text for long stretches.
                        this.posShips[s].Y += this.velShips[s].Y * 20.0f * (timerElapsed);              // Update Y position with a lot slower!

                        // Bounce on the box boundaries (Each direction must have their own animation!)
                        if (this.posShips[s].X < this.rectShips[s].X || this.posShips[s].X > this.rectShips[s].Width)
                        {
                            // The left test comes first, so a ship past the left limit is sent
                            // right and gets the forward reactor clip.
                            if (this.posShips[s].X < this.rectShips[s].X)                               // Firstly left bounce
                            {
                                // Abs rather than negation keeps the direction pointing inward
                                // even if the ship stays outside for several frames, so it does
                                // not flip back and forth at the edge.
                                this.velShips[s].X = Math.Abs(this.velShips[s].X);                      // Set velocity to the other direction!(S.O.H.C.A.T.).X  (nice little math skill)
                                // Forward reactor clip while heading right, matching the clip
                                // chosen at start.
                                this.spriteReactors[s].PlayAnimation(this.animReactors[0]);
                            }
                            else if (this.posShips[s].X > this.rectShips[s].Width)                      // Secondly right bounce
                            {
                                // Same pattern for the right limit: the sign is forced negative
                                // and the reactor switches to the backward clip.
                                this.velShips[s].X = -Math.Abs(this.velShips[s].X);                     // Set velocity to the other direction!(S.O.H.C.A.T.).X  (nice little math skill)
                                this.spriteReactors[s].PlayAnimation(this.animReactors[1]);
                            }

                            // Bounce the "other" direction
                            if (Math.Abs(this.velShips[s].X) > 0.7f)
                            {
                                // A mostly horizontal direction is capped at 0.85 and given a
                                // fresh vertical part of 0.1 to 0.4 with the old vertical sign;
                                // for example (-0.8, 0.6) becomes (-0.8, 0.2) for a draw of 2 and
                                // normalises to about (-0.970, 0.243).
                                this.velShips[s].X = MathHelper.Clamp(this.velShips[s].X, -0.85f, 0.85f);
                                this.velShips[s].Y = (this.velShips[s].Y < 0.0f ? -0.1f : +0.1f) * GameManager.Randomizer.Next(1, 5);
                            }
                            // A mostly vertical direction instead keeps up to 0.85 vertically and
                            // gets a new horizontal part of 0.1 to 0.7 with its current sign; the
                            // Kaiju entering at (0.298, 0.954) with a draw of 3 gets (0.3, 0.85),
                            // about (0.333, 0.943) after normalising. The first rewrite leaves the
                            // vertical part at 0.4 or less, so at most one rewrite runs, and for a
                            // unit direction one always does, since 0.7² + 0.7² is only 0.98.
                            if (Math.Abs(this.velShips[s].Y) >= 0.7f)
                            {
                                this.velShips[s].Y = MathHelper.Clamp(this.velShips[s].Y, -0.85f, 0.85f);
                                this.velShips[s].X = (this.velShips[s].X < 0.0f ? -0.1f : +0.1f) * GameManager.Randomizer.Next(1, 8);
                            }

                            // Re-normalize the new velocity
                            this.velShips[s].Normalize();
                        }
                        // Vertical limits use Y as the top and Height as the bottom coordinate;
                        // unlike the horizontal case, the direction is neither re-randomised nor
                        // re-normalised here, and only its sign changes.
                        if (this.posShips[s].Y < this.rectShips[s].Y || this.posShips[s].Y > this.rectShips[s].Height)
                        {
                            if (this.posShips[s].Y < this.rectShips[s].Y)                               // Same thing but top bounce
                            {
                                // Forcing the sign positive keeps the ship moving down while it is
                                // above the top, including the Kaiju on its first frames from Y
                                // -16.
                                this.velShips[s].Y = Math.Abs(this.velShips[s].Y);                      // Set velocity to the other direction!(S.O.H.C.A.T.).Y
                                // A top bounce picks clip [s] for ships 0 to 2 and [6] for the
                                // Kaiju, the same clips they start on.
                                if (s != 3)
                                    this.spriteShips[s].PlayAnimation(this.animShips[0 + s]);
                                else
                                    this.spriteShips[s].PlayAnimation(this.animShips[6]);
                            }
                            else if (this.posShips[s].Y > this.rectShips[s].Height)                     // Same thing but bottom bounce
                            {
                                // A bottom bounce mirrors this with a negative vertical sign.
                                this.velShips[s].Y = -Math.Abs(this.velShips[s].Y);                     // Set velocity to the other direction!(S.O.H.C.A.T.).Y
                                // Clip [3 + s] for ships 0 to 2, giving 3, 4 or 5, and [7] for the
                                // Kaiju.
                                if (s != 3)
                                    this.spriteShips[s].PlayAnimation(this.animShips[3 + s]);
                                else
                                    this.spriteShips[s].PlayAnimation(this.animShips[7]);
                            }
                        }
                    }
                    else if (s == 3)                                                                    // After goodbye flying Kaiju!
                    {
                        // Flying slowly off screen...
                        if (GameManager.StateTimer < 159.5f)
                        {                                                                               // Righty center finishing byebye
                            // From 157 s the Kaiju's direction is scaled by 58 times the frame
                            // time on every frame, so with 1/60 s frames it keeps about 0.967 of
                            // its speed per frame and is near 0.006 of it by the end of this 2.5 s
                            // phase.
                            Vector2.Multiply(ref this.velShips[s], 58.0f * (timerElapsed), out this.velShips[s]);
                            // No bounce tests run in this phase, so the Kaiju drifts on its
                            // current heading while slowing.
                            this.posShips[s].X += this.velShips[s].X * 60.0f * (timerElapsed);          // Update X position with a lot faster!
                            // The 60 and 20 px/s factors still apply on top of the shrinking
                            // direction.
                            this.posShips[s].Y += this.velShips[s].Y * 20.0f * (timerElapsed);          // Update Y position with a lot slower!

                            // "Speeding" appropriately to the direction
                            if (this.velShips[s].Y > 0.0f)
                                this.spriteShips[3].PlayAnimation(this.animShips[8]);
                            else
                                this.spriteShips[3].PlayAnimation(this.animShips[11]);
                            // The forward reactor clip is set on every frame of this phase,
                            // whatever the last horizontal bounce chose.
                            this.spriteReactors[s].PlayAnimation(this.animReactors[0]);
                        }
                        else if (GameManager.StateTimer < 162.0f)
                        {                                                                               // Making it "Speed up"!
                            // From 159.5 s to 162 s the Kaiju does not move and plays the looping
                            // clip [9].
                            this.spriteShips[3].PlayAnimation(this.animShips[9]);
                        }
                        else if (GameManager.StateTimer < 165.0f)
                        {                                                                               // Speeding... Omg it's fast!
                            // From 162 s to 165 s it moves right at a fixed 240 px/s, ignoring its
                            // direction vector, which adds 720 px over the phase; after 165 s no
                            // branch runs and it stays where it ended.
                            this.posShips[s].X += 60.0f * 4.0f * (timerElapsed);
                            // The non-looping 20-frame clip at 8 fps lasts 2.5 s, inside this 3 s
                            // window.
                            this.spriteShips[3].PlayAnimation(this.animShips[10]);
                        }
                    }
                }
            }
            #endregion

            #region Scroll code
            // Scrolling starts at 4 s, so the logo and first lines hold still at first; from 166 s
            // the last value stays until ChangeGameState zeroes it.
            if (GameManager.StateTimer >= 4.0f && GameManager.StateTimer < 166.0f)
            {
                // 12.5 px per second minus 50 makes the scroll 0 exactly at 4 s and 75 at 10 s,
                // and the last frame before 166 s gives about 2024, which with the end-mode line
                // shown stops the final line about one pixel below the center. ToEven rounding
                // turns the 0.5 reached at 4.04 s into 0.
                this.scroll = (int)Math.Round(GameManager.StateTimer * 12.5 - 50.0, MidpointRounding.ToEven);
            }
            // Once 166 s is reached, the first frame starts a 1.5 s fade-out and frames from 166.5
            // s change state; the else-if keeps both from happening on the same frame.
            if (GameManager.StateTimer >= 166.0f)
            {
                if (!this.fadeToOther)
                {
                    // Fade to black!
                    ScreenManager.FadeOut(1.5f);
                    // Setting this right after FadeOut keeps the fade from being restarted on each
                    // following frame.
                    this.fadeToOther = true;
                }
                else if (GameManager.StateTimer >= 166.5f)
                {
                    // Arcade runs that ended on one of the three end-level sub modes go to the
                    // scores screen; any other mode returns to press-start with the impact sound.
                    if (GameManager.GameMode == GameManager.GMode.Arcade &&
                        (GameManager.SubMode == GameManager.SMode.EndLevelEasy ||
                        GameManager.SubMode == GameManager.SMode.EndLevelHard ||
                        GameManager.SubMode == GameManager.SMode.EndLevelKaiju))                        // Go back to score screen!
                    {
                        // ChangeGameState zeroes StateTimer, so this branch does not run again on
                        // the next frame.
                        this.ChangeGameState(GameManager.GState.Scores);
                    }
                    else
                    {
                        // Same destination and sound as the input path below.
                        this.ChangeGameState(GameManager.GState.PressStart);                            // Proceed!

                        // Play sound
                        ShmupGame.AudioManager.Play(Sounds.SoundTitleImpact);
                    }
                }
            }
            #endregion

            #region Title Input
            // No matter what, we need the state update
            this.start1Pressed = false;
            this.escPressed = false;
            // Input indices -1 to 3 are polled and any one of them sets the flag; A and Start both
            // count as confirm.
            for (int s = -1; s < 4; s++)
            {
                // Fire press is when we go to next screen
                if (InputManager.IsPressingA(s, true) || InputManager.IsPressingStart(s, true))
                    this.start1Pressed = true;
            }
            // Back is polled over the same indices into a separate flag, and either flag leads to
            // the same exit.
            for (int s = -1; s < 4; s++)
            {
                // ESCAPE down is when we go to next screen too! Or going back on "set up"
                if (InputManager.IsPressingBack(s, true))
                    this.escPressed = true;
            }

            // If pressesed we fade the screen and return to title or score
            if ((!this.wasStart1Pressed && this.start1Pressed) || (!this.wasEscPressed && this.escPressed))
            {
                // Only a press that is new since the last frame counts, compared against the
                // was-flags that ResetState and ChangeGameState set to true, so a button still
                // held from the previous screen has to be released first. The destination rule
                // matches the timed exit above.
                if (GameManager.GameMode == GameManager.GMode.Arcade &&
                    (GameManager.SubMode == GameManager.SMode.EndLevelEasy ||
                    GameManager.SubMode == GameManager.SMode.EndLevelHard ||
                    GameManager.SubMode == GameManager.SMode.EndLevelKaiju))                            // Go back to score screen!
                {
                    this.ChangeGameState(GameManager.GState.Scores);
                    // This path plays the menu sound, where the timed exit to scores plays none.
                    ShmupGame.AudioManager.Play(Sounds.SoundMenuMove);
                }
                else
                {
                    // Any mode other than an arcade end-level run goes back to press-start.
                    this.ChangeGameState(GameManager.GState.PressStart);                                // Proceed!

                    // Play sound
                    ShmupGame.AudioManager.Play(Sounds.SoundTitleImpact);
                }
            }

            // Done with after update
            this.wasStart1Pressed = this.start1Pressed;
            // Stored after the check so the next frame can tell a new press from a held one; this
            // runs after any ChangeGameState above and overwrites the true values it set with the
            // live input.
            this.wasEscPressed = this.escPressed;
            #endregion
        }

        /// <summary>
        /// The Draw
        /// </summary>
        /// <param name="_gameTime"></param>
        public override void Draw(GameTime _gameTime)
        {
            // Reset the space counter from the last frame
            this.spaceTotal = 0;
            // The spacings are reassigned every frame along with the zeroed spaceTotal, so each
            // frame lays out the same fixed list again from the top.
            this.spaceForTitle = 48 * 2;
            this.spaceForNames = 48;
            this.spaceForJobs = 11;

            #region Re-code from Screen Title
            // Draw first background
            RenderingManager.GameSheets[2].DrawSprite("L0_1", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 20.0f) % 1024, 0, 512, 180), RenderingManager.ColorHud0);
            // Two 512-wide tiles offset by 512 in a 1024 cycle: at StateTimer 0 the first sits at
            // ScreenCenter.X + 160 and the second 512 px further left, and both slide left at 20
            // px/s; the cast applies before the modulo, so the wrap works on whole pixels.
            RenderingManager.GameSheets[2].DrawSprite("L0_1", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 20.0f + 512) % 1024, 0, 512, 180), RenderingManager.ColorHud0);

            // Draw second background
            RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 140.0f) % 1024, 0, 512, 180), RenderingManager.ColorHud1 * 0.35f);
            // Same tiling at 140 px/s, with the colour scaled to 35 % for a fainter layer.
            RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 140.0f + 512) % 1024, 0, 512, 180), RenderingManager.ColorHud1 * 0.35f);

            // Draw first foreground (mirror)
            RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 250.0f) % 832, 0, 512, 180), RenderingManager.ColorHud0, SpriteEffects.FlipVertically);
            // Vertically flipped layer at 250 px/s with a cycle of 832, so its two 512-wide tiles
            // sit 512 px apart one way and 320 px the other and overlap by 192 px.
            RenderingManager.GameSheets[2].DrawSprite("L2_0", new Rectangle(RenderingManager.ScreenCenter.X + 160 - (int)(GameManager.StateTimer * 250.0f + 512) % 832, 0, 512, 180), RenderingManager.ColorHud0, SpriteEffects.FlipVertically);
            
            // Draw animation
            this.spriteShips[2].Draw(_gameTime, this.posShips[2], SpriteEffects.FlipHorizontally, RenderingManager.ColorHud0, false);
            // Ship 2 is drawn first and mirrored, then ships 1 and 0, each after its reactor 21 px
            // to its left, so ship 0 ends up on top of the others.
            for (int s = 1; s >= 0; s--)                                    // From the back to the front!!
            {
                // Each reactor is drawn before its ship, so the ship covers any overlap.
                this.spriteReactors[s].Draw(_gameTime, new Vector2(this.posShips[s].X - 21.0f, this.posShips[s].Y), false);
                this.spriteShips[s].Draw(_gameTime, this.posShips[s], false);
            }
            // And small ship ... again "from back to front"
            this.spriteReactors[3].Draw(_gameTime, new Vector2(this.posShips[3].X - 21.0f, this.posShips[3].Y), false);
            // The Kaiju and its reactor are drawn last, so they cover ships 0 to 2.
            this.spriteShips[3].Draw(_gameTime, this.posShips[3], false);

            // OUR SCREEN DRAWING
            // Overdraw "title screen foreground" on the right and left.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(0, 0, 48, 180), RenderingManager.ColorBackBlack2);
            // Two 48-px solid columns at X 0 and 272 cover the ship layers at the sides; they are
            // drawn before the text, so credits lines still show over them.
            RenderingManager.SpriteBatch.Draw(RenderingManager.TextureBlank, new Rectangle(272, 0, 48, 180), RenderingManager.ColorBackBlack2);

            // Draw logo title
            RenderingManager.GameSheets[0].DrawSprite("title" , new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y - this.scroll), ScrollFade(RenderingManager.ColorHud0));
            // The logo is the only item placed at spaceTotal 0; the 96 + 64 step puts the first
            // heading 160 px below it. At 160, ScrollFade gives that heading a blend amount of
            // 0.04 × (100 − scroll): 4 before scrolling, 1 at scroll 75 (10 s) and 0 at scroll 100
            // (12 s).
            this.spaceTotal += this.spaceForTitle + 8 * 8;
            #endregion

            #region fat credits
            // The whole list sits in one block that is always entered; each line follows the same
            // pattern of advancing spaceTotal, measuring the text, and drawing it at
            // ScreenCenter.X minus half its width.
            if (true)
            {
                #region Credits

                // Title
                hudStringSize = RenderingManager.HudFont.MeasureString("CREDITS:");
                // Headings use ColorHud2 with shadow 1, names ColorHud1 with shadow 3, roles
                // ColorHud4 with shadow 2, and handle lines ColorHud10 with shadow 4; text and
                // shadow colours both go through ScrollFade with the current spaceTotal.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CREDITS:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));

                // Colleagues (names)
                this.spaceTotal += this.spaceForNames;
                // A name line sits 48 px below its heading; at this point spaceTotal is 208.
                hudStringSize = RenderingManager.HudFont.MeasureString("MARTIN PAUL");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MARTIN PAUL", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));

                // Colleagues (position)
                this.spaceTotal += this.spaceForJobs;
                // Role lines step 11 px each, so the five roles land at 219 to 263.
                hudStringSize = RenderingManager.HudFont.MeasureString("PROGRAMMER");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PROGRAMMER", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("DESIGNER");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DESIGNER", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("GRAPHICS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GRAPHICS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("SOUNDS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SOUNDS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("ARTS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ARTS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                // Handle strings start with two spaces, so the icon drawn at the string's left
                // edge sits in that blank room instead of over the letters.
                hudStringSize = RenderingManager.HudFont.MeasureString("  PRIRETOR");                // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  PRIRETOR", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                // Each icon is drawn twice, first in the shadow colour 1 px right and 1 px lower,
                // then in the text colour on top, matching the shadowed text; both sit 6 or 7 px
                // below the line's Y.
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("  PRIRETOR");                // << HAHA you can tweak it to say whatever you want!
                // Second handle line at 285, with the same icon pairing as the line above.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  PRIRETOR", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));

                // Colleagues (name)
                this.spaceTotal += this.spaceForNames;
                // The second entry starts 48 px lower, at spaceTotal 333, and follows the same
                // name, role and handle pattern.
                hudStringSize = RenderingManager.HudFont.MeasureString("DURAND LUC");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DURAND LUC", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));

                // Colleagues (position)
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("MUSICS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MUSICS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                // Handle lines at 355 and 366 repeat the two-space prefix and icon pair.
                hudStringSize = RenderingManager.HudFont.MeasureString("  TUNEFORGESTUDIO");                // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  TUNEFORGESTUDIO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("  TUNEFORGEGAMES");                 // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  TUNEFORGEGAMES", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));

                // Colleagues (name)
                this.spaceTotal += this.spaceForNames;
                // The third entry is at 414; its role and four handle lines take it to 469.
                hudStringSize = RenderingManager.HudFont.MeasureString("BERNARD HUGO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BERNARD HUGO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));

                // Colleagues (position)
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("COVER ILLUSTRATION");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "COVER ILLUSTRATION", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                // Each handle line measures its own string, so the icon x position follows that
                // line's centred width.
                hudStringSize = RenderingManager.HudFont.MeasureString("  PIXELBRUSH");                     // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  PIXELBRUSH", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Twitter", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("  HUGO.BERNARD.ARTIST");            // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  HUGO.BERNARD.ARTIST", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_FB", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("  PIXELBRUSH");                     // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  PIXELBRUSH", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Insta", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Insta", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("  HBSKETCHES");                     // << HAHA you can tweak it to say whatever you want!
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "  HBSKETCHES", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Tumblr", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 1, RenderingManager.ScreenCenter.Y + 7 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHudShadow4));
                RenderingManager.GameSheets[0].DrawSprite("icon_Tumblr", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2 + 0, RenderingManager.ScreenCenter.Y + 6 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10));

                #endregion

                #region Humble Thanks
                // Title
                this.spaceTotal += this.spaceForTitle;
                // Section headings add 96 px, putting this one at 565.
                hudStringSize = RenderingManager.HudFont.MeasureString("TESTERS:");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "TESTERS:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                // Colleagues (names)
                this.spaceTotal += this.spaceForNames;
                // The lines in this section all use the name colour and the 11 px step, nine more
                // after the first, ending at 712.
                hudStringSize = RenderingManager.HudFont.MeasureString("MARTIN PAUL");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MARTIN PAUL", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("MARTIN CLARA");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MARTIN CLARA", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("MARTIN EMMA");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MARTIN EMMA", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("DURAND LUC");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DURAND LUC", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("PETIT LEO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PETIT LEO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("ROUX MAX");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ROUX MAX", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("FAURE NOAH");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FAURE NOAH", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("BERNARD HUGO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BERNARD HUGO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("MARTIN JULES");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MARTIN JULES", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("GIRARD TOM");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GIRARD TOM", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));

                // Title
                this.spaceTotal += this.spaceForTitle;
                // The next section heading lands at 808.
                hudStringSize = RenderingManager.HudFont.MeasureString("SPECIAL THANKS:");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "SPECIAL THANKS:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                // Colleagues (names)
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("DURAND LUC");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "DURAND LUC", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                // Here names and descriptions alternate: a 48 px gap before each name and 11 px
                // before its description line.
                hudStringSize = RenderingManager.HudFont.MeasureString("BROTHER IN ARMS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BROTHER IN ARMS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("BERNARD HUGO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BERNARD HUGO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("GENEROUS CONTRIBUTOR");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GENEROUS CONTRIBUTOR", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("ROUX MAX");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ROUX MAX", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                // Two names in a row share one description line, each 11 px apart.
                hudStringSize = RenderingManager.HudFont.MeasureString("PETIT LEO");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PETIT LEO", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("BLOOD BROTHERS");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BLOOD BROTHERS", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("FAURE NOAH");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "FAURE NOAH", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("BEHIND THE SCENE GUY");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "BEHIND THE SCENE GUY", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForNames;
                // Entries without a description line are separated only by the 48 px gap.
                hudStringSize = RenderingManager.HudFont.MeasureString("MONOGAME TEAM");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MONOGAME TEAM", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("MY WIFE AND MY DAUGHTER");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "MY WIFE AND MY DAUGHTER", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("TO SUPPORT ME ALL ALONG,");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "TO SUPPORT ME ALL ALONG,", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud4), ScrollFade(RenderingManager.ColorHudShadow2));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("# LOVE YOU GIRLS #");
                // This closing line of the section switches to the handle colour ColorHud10, and
                // the section ends at 1173.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "# LOVE YOU GIRLS #", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                #endregion

                #region Hmpf Credits

                // Title
                this.spaceTotal += this.spaceForTitle;
                // Heading at 1269.
                hudStringSize = RenderingManager.HudFont.MeasureString("ADDITIONAL CREDITS:");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ADDITIONAL CREDITS:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));

                // Colleagues (names)
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("YASHICHI BONUS ITEM IS A");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YASHICHI BONUS ITEM IS A", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));

                // Colleagues (position)
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("CAPCOM SHURIKEN EMBLEM HOMAGE");
                // Both lines of this entry use the name colour, ending at 1328.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CAPCOM SHURIKEN EMBLEM HOMAGE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                #endregion

                #region Powered By
                // Title
                this.spaceTotal += this.spaceForTitle;
                // Heading at 1424.
                hudStringSize = RenderingManager.HudFont.MeasureString("POWERED BY:");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "POWERED BY:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));

                // Colleagues (names)
                this.spaceTotal += this.spaceForJobs + 20;
                // The logo sprite is drawn at ScreenCenter.X rather than offset by half a measured
                // width, with spaceTotal at 1455 after the extra 20 px.
                RenderingManager.GameSheets[0].DrawSprite("HorizontalLogo_32px", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud0));
                #endregion

                #region Presented By
                // Title
                this.spaceTotal += this.spaceForTitle;
                hudStringSize = RenderingManager.HudFont.MeasureString("PRESENTED BY:");
                // Heading at 1551.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "PRESENTED BY:", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));

                // Colleagues (names)
                this.spaceTotal += this.spaceForJobs + 40;
                // Logo at 1602 after the extra 40 px.
                RenderingManager.GameSheets[0].DrawSprite("LGS_pixel", new Vector2(RenderingManager.ScreenCenter.X, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud0));
                // The 54 px step is partly undone by the −16 in the next Y, so the following line
                // is drawn as if at 1640, while ScrollFade still tints it as being at 1656.
                this.spaceTotal += this.spaceForNames + 6;
                hudStringSize = RenderingManager.HudFont.MeasureString("WWW.PRIRETOR.EXAMPLE");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "WWW.PRIRETOR.EXAMPLE", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y - 16 + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                #endregion

                #region Thanksy 
                // Title
                this.spaceTotal += this.spaceForTitle * 3 / 2;
                {
                    hudStringSize = RenderingManager.HudFont.MeasureString("THANK YOU FOR PLAYING");
                    // The 144 px step (96 × 3 / 2) before this puts it at 1800.
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "THANK YOU FOR PLAYING", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud10), ScrollFade(RenderingManager.ColorHudShadow4));
                }
                // Colleagues (names)
                if (GameManager.SubMode == GameManager.SMode.EndLevelEasy)
                {
                    // Only the three end-level sub modes add a line, and only then is spaceTotal
                    // advanced by 11, so when none applies every later line sits 11 px higher.
                    this.spaceTotal += this.spaceForJobs;
                    hudStringSize = RenderingManager.HudFont.MeasureString("YOU SHOULD TRY HARDER!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU SHOULD TRY HARDER!", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                }
                else if (GameManager.SubMode == GameManager.SMode.EndLevelHard)
                {
                    this.spaceTotal += this.spaceForJobs;
                    hudStringSize = RenderingManager.HudFont.MeasureString("HARDEST MODE UNLOCKED!");
                    // Same step and heading colours as the other two sub-mode messages; only the
                    // text differs.
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "HARDEST MODE UNLOCKED!", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                }
                else if (GameManager.SubMode == GameManager.SMode.EndLevelKaiju)
                {
                    this.spaceTotal += this.spaceForJobs;
                    hudStringSize = RenderingManager.HudFont.MeasureString("YOU MASTERED THE DEMO!");
                    RenderingManager.DrawShadowedString(RenderingManager.HudFont, "YOU MASTERED THE DEMO!", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                }

                // Colleagues (position)
                this.spaceTotal += this.spaceForTitle * 3 / 2;
                // Another 144 px gives 1955 with the sub-mode line or 1944 without it.
                hudStringSize = RenderingManager.HudFont.MeasureString("GAME OVER");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "GAME OVER", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud2), ScrollFade(RenderingManager.ColorHudShadow1));
                this.spaceTotal += this.spaceForNames;
                hudStringSize = RenderingManager.HudFont.MeasureString("IF YOU HAD FUN WITH DEMO,");
                // The closing lines use the name colour and the 48 and 11 px steps.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "IF YOU HAD FUN WITH DEMO,", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("CONSIDER MAKING A DONATION");
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "CONSIDER MAKING A DONATION", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                this.spaceTotal += this.spaceForJobs;
                hudStringSize = RenderingManager.HudFont.MeasureString("ON MY ITCH.IO'S PAGE FOR #!");
                // The last line lands at 2025 or 2014; with the final scroll of about 2024 it
                // stops near the center instead of leaving the screen.
                RenderingManager.DrawShadowedString(RenderingManager.HudFont, "ON MY ITCH.IO'S PAGE FOR #!", new Vector2(RenderingManager.ScreenCenter.X - hudStringSize.X / 2, RenderingManager.ScreenCenter.Y + this.spaceTotal - this.scroll), ScrollFade(RenderingManager.ColorHud1), ScrollFade(RenderingManager.ColorHudShadow3));
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Kepp the credit screen at the top of the screen, making room for the title
        /// </summary>
        private Color ScrollFade(Color _col)
        {
            // The blend amount is 0.04 × (spaceTotal − 60 − scroll), or 0.04 per pixel that the
            // line is drawn below ScreenCenter.Y + 60. It is 0 at that point and 1 twenty-five
            // pixels lower, so a rising line goes from the background colour to its own colour
            // over those 25 px, and the amount turns negative once the line is above that point.
            // spaceTotal must already hold the current line's offset when this is called.
            return Color.Lerp(_col, RenderingManager.ColorBackBlack2, 0.04f * (1.0f * (this.spaceTotal - 60)) - 0.04f * (1.0f * scroll));        // * SO KEWL!
        }

        #endregion

        #region state
        /// <summary>
        /// Used when this screen appears
        /// </summary>
        public override void ResetState()
        {
            // InputHack
            this.wasStart1Pressed = true;
            // Marking both buttons as already held means a press carried over from the previous
            // screen is not treated as new; it must be released and pressed again.
            this.wasEscPressed = true;
            // Clearing this makes the next focused Update start the credits music.
            this.music = false;
        }

        /// <summary>
        /// Used when this State is changed to take next steps
        /// </summary>
        /// <param name="_gState"></param>
        public override void ChangeGameState(GameManager.GState _gState)
        {
            // Switching state and zeroing StateTimer together restart the timeline, which also
            // keeps the 166 s exit in Update from firing again.
            GameManager.GameState = _gState;
            GameManager.StateTimer = 0.0f;

            // Setup 
            ScreenManager.FadeIn(0.4f);

            // Reset the fade out procedure
            this.fadeToOther = false;
            // And the scrolling for next time
            this.scroll = 0;

            // Hard Reset position of the "title" screen animated sprites!
            for (int s = 0; s < 3; s++)
            {
                // Position
                this.posShips[s].X = 16.0f;                                                             // X always the same, randomizing the position of the ships, is not good!
                // Heights here are 60 to 119, narrower than the constructor's 40 to 139.
                this.posShips[s].Y = GameManager.Randomizer.Next(60, 120);

                // Velocity (y axes first!)
                this.velShips[s].X = GameManager.Randomizer.Next(-100, 100);                            // X speed with positive or negative at random first!
                this.velShips[s].Y = GameManager.Randomizer.Next(-100, 100);
                // X is pushed to at least 50 in size before normalising, so it is never zero; with
                // Y at most 100 in size, the normalised X is then at least 50 / √12500, about
                // 0.447. For example, X = −10 becomes −50 and X = 30 becomes 50.
                if (this.velShips[s].X < 0.0f)
                    this.velShips[s].X = MathHelper.Min(this.velShips[s].X, -50.0f);
                else if (this.velShips[s].X >= 0.0f)                                                    // Positive nulls are made... so there is a Max thing to add!
                    this.velShips[s].X = MathHelper.Max(this.velShips[s].X, 50.0f);
                this.velShips[s].Normalize();
            }

            // Position (for the Kaiju)
            this.posShips[3] = new Vector2(20.0f, -16.0f);
            // The Kaiju goes back to the same fixed start and heading as in the constructor.
            this.velShips[3] = Vector2.Normalize(new Vector2(0.25f, 0.80f));

            // And the title animation...
            // Hard Reset position of the "title" screen animated sprites!
            this.spriteShips[0].PlayAnimation(this.animShips[0 + 0], RenderingManager.GameSheets[0]);      // Play 1p ship animation 
            // Sprites go back to their starting clips, so the next showing does not open on a
            // bounce or exit clip.
            this.spriteShips[1].PlayAnimation(this.animShips[1 + 0], RenderingManager.GameSheets[0]);      // Play 2p ship animation 
            this.spriteShips[2].PlayAnimation(this.animShips[2 + 0], RenderingManager.GameSheets[0]);      // Play pow ship animation 
            this.spriteShips[3].PlayAnimation(this.animShips[6 + 0], RenderingManager.GameSheets[0]);      // Play Kaiju ship animation 
            this.spriteReactors[0].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);    // Play first reactor animation
            this.spriteReactors[1].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);    // Play second reactor animation
            this.spriteReactors[2].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);    // Play thrid reactor animation
            this.spriteReactors[3].PlayAnimation(this.animReactors[0], RenderingManager.GameSheets[0]);    // Play fourth reactor animation

            // INPUT - To Pass through the super fade time
            this.wasStart1Pressed = true;
            // Input latches are set as in ResetState; when this is called from Update, the last
            // lines there assign them again from the live input in the same frame.
            this.wasEscPressed = true;

            // Kill all music thingies!
            ShmupGame.AudioManager.StopMusic();
        }
        #endregion
    }
}

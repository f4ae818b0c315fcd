using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shmup_GL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hawkwing.Tests
{
    /// <summary>
    /// The game as the player starts it, run on one thread of its own (its GL context lives there),
    /// its saves kept in a temporary folder. Frames step the game 1/60 s at a time with the keys held.
    /// </summary>
    public class TestGame : ShmupGame
    {
        /// <summary>
        /// Running game time: each step adds one TargetElapsedTime, so TotalGameTime keeps growing
        /// across calls and tests
        /// </summary>
        private TimeSpan total;

        /// <summary>
        /// Like Updates with drawing on, for checks that need Draw to run as well
        /// </summary>
        public void Frames(int _count, params Keys[] _keys)
        {
            Updates(_count, true, _keys);
        }

        /// <summary>Steps the game with _keys held; without drawing where only the rules matter</summary>
        public void Updates(int _count, bool _draw = false, params Keys[] _keys)
        {
            // Keyboard.SetKeys is internal to MonoGame; the list replaces the keys of the previous
            // call, so these stay held for every frame of this call and a call with no keys
            // releases all
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(_keys) });
            for (int i = 0; i < _count; i++)
            {
                // Added before the GameTime is built, so the first step already reports one frame
                // of total time
                total += TargetElapsedTime;
                GameTime gameTime = new GameTime(total, TargetElapsedTime);
                //As Game.Tick does: finished sound instances are given back
                FrameworkDispatcher.Update();
                Update(gameTime);
                if (_draw)
                {
                    Draw(gameTime);
                }
            }
        }

        /// <summary>
        /// Truncates: 1.2 s gives 72 frames, 0.3 s gives 18, and under 1/60 s gives none
        /// </summary>
        public void Seconds(float _seconds, params Keys[] _keys)
        {
            Frames((int)(_seconds * 60), _keys);
        }

        /// <summary>Pumps SDL's events as the game loop does before a tick: a pad plugged in joins GamePad, its inputs are read</summary>
        public void PumpEvents()
        {
            // Game.Platform and its SdlRunLoop are not public, so both are reached by reflection
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        }

        /// <summary>Presses and releases a key</summary>
        public void Press(Keys _key)
        {
            // Two frames down then two up, so the game sees the key come up before any next press
            Frames(2, _key);
            Frames(2);
        }

        public void Press(Keys _key, int _times)
        {
            for (int i = 0; i < _times; i++)
            {
                Press(_key);
            }
        }
    }

    public static class Harness
    {
        /// <summary>
        /// The process id keeps the saves of overlapping runs apart
        /// </summary>
        public static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "hawkwing-tests-" + Environment.ProcessId);
        /// <summary>
        /// Filled by callers and emptied only by the game thread, so the game is only touched from
        /// the thread that owns its GL context
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static TestGame game;
        private static Thread thread;
        private static Exception startError;

        /// <summary>
        /// Runs _action on the game thread and blocks until it ends; the first call starts that
        /// thread, and whatever _action throws is thrown again to the caller
        /// </summary>
        public static void Run(Action<TestGame> _action)
        {
            if (thread == null)
            {
                // Set before the game exists, so the save path it builds from XDG_DATA_HOME falls
                // under SaveFolder
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
                thread = new Thread(() =>
                {
                    try
                    {
                        game = new TestGame();
                        // Starts the game and ticks once without entering its own loop, so every
                        // later frame is one the tests step
                        game.RunOneFrame();
                    }
                    catch (Exception e)
                    {
                        // Kept rather than thrown: the thread still serves the queue, and each
                        // test fails with this cause instead of waiting for ever
                        startError = e;
                    }
                    foreach (Action action in work.GetConsumingEnumerable())
                    {
                        action();
                    }
                });
                // A background thread does not keep the test process alive once the tests end
                thread.IsBackground = true;
                thread.Start();
            }

            TaskCompletionSource done = new TaskCompletionSource();
            work.Add(() =>
            {
                try
                {
                    if (startError != null)
                    {
                        throw new InvalidOperationException("The game did not start", startError);
                    }
                    _action(game);
                    done.SetResult();
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            // GetResult throws the exception itself rather than an AggregateException
            done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Sends the game to a state as the screens do, with the timers reset</summary>
        public static void GoTo(GameManager.GState _state)
        {
            GameManager.GameState = _state;
            // Reset so the timed steps of the new state count from now
            GameManager.StateTimer = 0;
        }

        public static Dictionary<string, GameScreen> Screens()
        {
            FieldInfo screens = typeof(ScreenManager).GetField("MenuScreens", BindingFlags.NonPublic | BindingFlags.Static);
            // The screens' own dictionary, so ResetState on its values reaches the live screens
            return (Dictionary<string, GameScreen>)screens.GetValue(null);
        }

        /// <summary>Enters a state, every screen reset as at boot, keyboard player 1, no player 2</summary>
        public static void Enter(GameManager.GState _state, TestGame _game)
        {
            // -1 is the keyboard, -2 no device
            InputManager.P1PadId = -1;
            InputManager.P2PadId = -2;
            foreach (GameScreen screen in Screens().Values)
            {
                screen.ResetState();
            }
            GoTo(_state);
            // Two frames let the screen of the entered state run before the test acts
            _game.Frames(2);
        }

        /// <summary>Starts the arcade level as ScreenPlayerSelect does</summary>
        public static void StartArcade(TestGame _game)
        {
            GameManager.GameMode = GameManager.GMode.Arcade;
            Enter(GameManager.GState.GameArcade, _game);
            GameManager.ReloadCurrentLevel(true);
            // HasMoved marks a player as in the game, as after player select
            GameManager.Players[0].HasMoved = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmasDelivery
{
    /// <summary>
    /// A virtual game pad attached through SDL, which MonoGame then reports as a real pad.
    /// </summary>
    static class Pad
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte down);

        public const int A = 0, B = 1, X = 2, Y = 3, Start = 6, LB = 9, Up = 11, Down = 12;
        static readonly Buttons[] buttons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown };
        static IntPtr joystick;

        /// <summary>
        /// Attached once a test run (the games are held, neither disposed nor finalized, so SDL
        /// keeps the pad between them), with every button released for each new game.
        /// </summary>
        public static void Attach()
        {
            if (joystick == IntPtr.Zero)
                joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            for (int button = 0; button < 15; button++)
                Set(button, false);
        }

        public static void Set(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Whether the game reads the button as down: SDL hands a change on only when the game
        /// loop polls its events, which may be several updates later.
        /// </summary>
        public static bool Reads(int button, bool down)
        {
            return GamePad.GetState(PlayerIndex.One).IsButtonDown(buttons[button]) == down;
        }
    }

    /// <summary>
    /// The real game, driven by a script of steps: each step is polled once a frame, before the
    /// game's own Update, until it returns true. Game time can run faster than the clock.
    /// </summary>
    class TestGame : XmasDelivery
    {
        const int maxFrames = 4000;
        static readonly List<TestGame> games = new List<TestGame>();
        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
        public float speed = 1;
        public int frames;

        public TestGame()
        {
            games.Add(this);
            Pad.Attach();
        }

        /// <summary>
        /// A game that has run its first frame and stopped, with its screens, content and
        /// graphics device ready for direct calls.
        /// </summary>
        public static TestGame Started()
        {
            TestGame game = new TestGame();
            game.Wait(1).Play();
            return game;
        }

        public TestGame Until(Func<bool> condition)
        {
            steps.Enqueue(condition);
            return this;
        }

        public TestGame Then(Action action)
        {
            return Until(() => { action(); return true; });
        }

        public TestGame Wait(int count)
        {
            int waited = 0;
            return Until(() => ++waited >= count);
        }

        public TestGame Tap(int button, int times = 1)
        {
            for (int i = 0; i < times; i++)
                Then(() => Pad.Set(button, true)).Until(() => Pad.Reads(button, true)).Wait(2)
                    .Then(() => Pad.Set(button, false)).Until(() => Pad.Reads(button, false)).Wait(2);
            return this;
        }

        /// <summary>
        /// Through the splash to the main menu, with this pad in control.
        /// </summary>
        public TestGame ToMenu()
        {
            return Until(() => currentState == GameState.MainMenu).Tap(Pad.Start);
        }

        public TestGame StartRound(int downs)
        {
            return ToMenu().Tap(Pad.A).Tap(Pad.Down, downs).Tap(Pad.A).Until(() => currentState == GameState.World);
        }

        /// <summary>
        /// Runs the game until the script is done (or the game exits by itself, when expected).
        /// The game is not disposed: MonoGame shuts its sound down for good on Dispose, and the
        /// next game of this test run needs it. Nor is it finalized, as its window and graphics
        /// device would then be freed on the finalizer thread while a later game draws: every
        /// game stays held in a static list until the test run ends.
        /// </summary>
        public void Play(bool expectExit = false)
        {
            Run();
            Assert.True(frames < maxFrames, "the script timed out");
            Assert.Equal(expectExit, steps.Count > 0);
        }

        protected override void Update(GameTime gameTime)
        {
            frames++;
            while (steps.Count > 0 && steps.Peek()())
                steps.Dequeue();
            if (steps.Count == 0 || frames >= maxFrames)
                Exit();
            base.Update(new GameTime(gameTime.TotalGameTime, TimeSpan.FromTicks((long)(gameTime.ElapsedGameTime.Ticks * speed))));
        }
    }

    /// <summary>
    /// Each test saves to a folder of its own and starts in trial, as the stand-in does.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        readonly string saveFolder = Directory.CreateTempSubdirectory().FullName;

        protected GameTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", saveFolder);
            Guide.IsTrialMode = true;
        }

        public void Dispose()
        {
            Guide.IsTrialMode = true;
            Directory.Delete(saveFolder, true);
        }
    }
}

/*
 * Drives whole games frame by frame with the pad to check the flow between screens: the splash,
 * the main menu and its items, pausing, and the end of a round. Each test builds a chain of steps
 * on a TestGame that taps or holds pad buttons, waits for a frame count or a condition, and
 * asserts on the game's public fields; the chain ends with Play. Menu items are reached by
 * counting Down taps from Start, in the order HowToPlay, Credits, Quit, Purchase.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace XmasDelivery
{
    public class GameFlowTests : GameTest
    {
        [Fact]
        public void StartShowsTheSplashThenPressStart()
        {
            TestGame game = new TestGame();
            game.Then(() =>
            {
                Assert.Equal(GameState.SplashMenu, game.currentState);
                Assert.Equal(new Point(1280, 720), new Point(game.GraphicsDevice.PresentationParameters.BackBufferWidth, game.GraphicsDevice.PresentationParameters.BackBufferHeight));
            }).Until(() => game.currentState == GameState.MainMenu).Then(() =>
            {
                // 1.5 s fading in and 1.5 s out at 60 frames a second.
                Assert.InRange(game.frames, 175, 185);
                // Arriving at the menu after the splash does not count as pressing Start; the menu
                // still waits for it.
                Assert.False(game.menu.hasPressedStart);
            }).Play();
        }

        [Fact]
        public void StartTakesThePad()
        {
            TestGame game = new TestGame();
            game.ToMenu().Then(() =>
            {
                // Pressing Start binds the game to that pad's player and hands the signed-in gamer
                // to the high scores. After that GetScores returns a table rather than the null it
                // gives before a storage device is chosen.
                Assert.True(game.menu.hasPressedStart);
                Assert.Equal(PlayerIndex.One, game.inputState.playerIndex);
                Assert.Same(Gamer.SignedInGamers[PlayerIndex.One], game.highScores.gamer);
                Assert.NotNull(game.highScores.GetScores(GameDifficulty.Easy));
            }).Play();
        }

        [Theory]
        [InlineData(true, EMenuItems.Purchase)]
        [InlineData(false, EMenuItems.Quit)]
        public void CursorStopsAtTheEnds(bool trial, EMenuItems last)
        {
            // In trial mode Purchase is the last item, otherwise Quit is. Six taps are more than
            // the list needs, so the cursor must stop at the end rather than wrap, and six Up taps
            // must stop on Start.
            Guide.IsTrialMode = trial;
            TestGame game = new TestGame();
            game.ToMenu().Tap(Pad.Down, 6).Then(() => Assert.Equal(last, game.menu.currentSelection))
                .Tap(Pad.Up, 6).Then(() => Assert.Equal(EMenuItems.Start, game.menu.currentSelection)).Play();
        }

        [Fact]
        public void HowToPlayShowsTheTutorialAndAGoesBack()
        {
            TestGame game = new TestGame();
            // One Down reaches HowToPlay. The second A press only leaves the tutorial, and the
            // game stays on the main menu.
            game.ToMenu().Tap(Pad.Down).Tap(Pad.A).Then(() => Assert.True(game.menu.inTutorial))
                .Tap(Pad.A).Then(() =>
                {
                    Assert.False(game.menu.inTutorial);
                    Assert.Equal(GameState.MainMenu, game.currentState);
                }).Play();
        }

        [Fact]
        public void CreditsScrollFasterWhileAIsHeldAndReturnToTheMenu()
        {
            TestGame game = new TestGame();
            int start = 0;
            game.speed = 2;
            // A is held rather than tapped: it selects Credits, two places below Start, and then
            // stays down for the whole scroll.
            game.ToMenu().Tap(Pad.Down, 2).Then(() => Pad.Set(Pad.A, true))
                .Until(() => game.currentState == GameState.Credits).Then(() => start = game.frames)
                .Until(() => game.currentState == GameState.MainMenu).Then(() =>
                {
                    Pad.Set(Pad.A, false);
                    // 3020 pixels at 0.3 pixels a millisecond; without A it would take six times as long.
                    Assert.InRange(game.frames - start, 295, 310);
                }).Play();
        }

        [Fact]
        public void QuitGameEndsTheProgram()
        {
            TestGame game = new TestGame();
            // The condition never holds, so the chain can end only when the game exits after Quit,
            // three places down, which Play is told to expect.
            game.ToMenu().Tap(Pad.Down, 3).Tap(Pad.A).Until(() => false).Play(expectExit: true);
        }

        [Fact]
        public void BuyFullVersionLeavesTheGameInTrial()
        {
            TestGame game = new TestGame();
            // Purchase is four places down. Opening the marketplace must leave the game on the
            // menu, still in trial, with the cursor on Purchase.
            game.ToMenu().Tap(Pad.Down, 4).Tap(Pad.A).Wait(10).Then(() =>
            {
                Assert.True(game.highScores.isInTrialMode);
                Assert.Equal(GameState.MainMenu, game.currentState);
                Assert.Equal(EMenuItems.Purchase, game.menu.currentSelection);
            }).Play();
        }

        [Fact]
        public void ADifficultyStartsARoundAtIt()
        {
            Guide.IsTrialMode = false;
            TestGame game = new TestGame();
            // With trial off and Medium unlocked, StartRound(1) must start a Medium round, whose
            // chimney cap is 8.
            game.ToMenu().Then(() => game.highScores.mediumUnlocked = true).StartRound(1).Then(() =>
            {
                Assert.Equal(GameDifficulty.Medium, game.gameManager.currentDifficulty);
                Assert.Equal(8, ChimneyManagerCap());
            }).Play();
        }

        static int ChimneyManagerCap()
        {
            // Asks for ten chimneys, cycling through the four types, and counts how many became
            // active. Ten is above Medium's cap of 8, so the count shows the cap.
            for (int i = 0; i < 10; i++)
                ChimneyManager.instance.AddChimney((ChimneyType)(i % 4));
            return ChimneyManager.instance.chimneyList.FindAll(c => c.active).Count;
        }

        [Fact]
        public void StartPausesTheRoundUntilResumedOrQuit()
        {
            TestGame game = new TestGame();
            float timer = 0;
            // The timer is read on the first paused frame and must not move over the next 30. A
            // then picks Resume, which pausing always preselects, and the timer runs again. Start,
            // Down and A then pick Quit.
            game.StartRound(0).Tap(Pad.Start).Then(() => timer = game.gameManager.roundTimer).Wait(30).Then(() =>
            {
                Assert.True(game.paused);
                Assert.Equal(timer, game.gameManager.roundTimer);
            }).Tap(Pad.A).Wait(30).Then(() =>
            {
                Assert.False(game.paused);
                Assert.True(game.gameManager.roundTimer < timer);
            }).Tap(Pad.Start).Tap(Pad.Down).Tap(Pad.A).Then(() =>
            {
                Assert.Equal(GameState.MainMenu, game.currentState);
                // Leaving a round must also close the difficulty list, so the menu reopens on its
                // main items.
                Assert.False(game.menu.selectingDifficulty);
            }).Play();
        }

        [Fact]
        public void TheRoundEndsInTheSummaryAndAGoesBackToTheMenu()
        {
            TestGame game = new TestGame();
            int end = 0;
            game.StartRound(0).Then(() =>
            {
                // A fresh round's timer starts at 120 seconds and has run for at most a few
                // frames. Cutting it to 0.1 s brings the end within a handful of frames.
                Assert.InRange(game.gameManager.roundTimer, 119.5f, 120f);
                game.gameManager.roundTimer = 0.1f;
            }).Until(() => game.gameManager.roundTimer <= 0).Then(() => end = game.frames)
                .Until(() => game.currentState == GameState.StatsScreen).Then(() =>
                {
                    // World then waits about 300 frames, five seconds at 60 a second, before the
                    // summary shows. By then the round's score is already the top Easy entry.
                    Assert.InRange(game.frames - end, 295, 305);
                    Assert.Equal(game.gameManager.totalScore, game.highScores.GetScores(GameDifficulty.Easy)[0].score);
                })
                .Tap(Pad.A).Then(() =>
                {
                    Assert.Equal(GameState.MainMenu, game.currentState);
                    Assert.False(game.menu.selectingDifficulty);
                }).Play();
        }
    }
}

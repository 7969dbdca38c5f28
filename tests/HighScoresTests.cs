/*
 * Checks the high-score tables and unlocks: how trial mode limits the difficulty list, how each
 * table is kept and sorted, what score unlocks the next difficulty, that a new game reads tables
 * and unlocks back, and that the gamer's presence shows the round's score. Most tests use a
 * started game's HighScores directly and choose the storage device by hand before adding scores.
 */
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace XmasDelivery
{
    public class HighScoresTests : GameTest
    {
        [Fact]
        public void InTrialTheDifficultyCursorStaysOnEasy()
        {
            TestGame game = new TestGame();
            // Both harder difficulties are unlocked, so only the trial limit can keep the cursor
            // on Easy after A opens the list and Down is tapped twice.
            game.ToMenu().Then(() => game.highScores.mediumUnlocked = game.highScores.hardUnlocked = true)
                .Tap(Pad.A).Tap(Pad.Down, 2).Then(() =>
                {
                    Assert.True(game.menu.selectingDifficulty);
                    Assert.Equal(GameDifficulty.Easy, game.menu.gd);
                }).Play();
        }

        [Fact]
        public void EachTableKeepsTheBestScoresHighestFirst()
        {
            Guide.IsTrialMode = false;
            HighScores highScores = TestGame.Started().highScores;
            // Before a storage device is chosen there are no tables at all, only null.
            Assert.Null(highScores.GetScores(GameDifficulty.Easy));
            highScores.SelectStorageDevice();
            // Ten scores go into Easy. A table keeps eight, sorted highest first, so two of the
            // seven 100s are dropped, while Medium's table exists but stays empty.
            foreach (int score in new[] { 500, 900, 700, 100, 100, 100, 100, 100, 100, 100 })
                highScores.AddScore(GameDifficulty.Easy, score);

            Assert.Equal(new[] { 900, 700, 500, 100, 100, 100, 100, 100 }, highScores.GetScores(GameDifficulty.Easy).ConvertAll(r => r.score));
            Assert.Empty(highScores.GetScores(GameDifficulty.Medium));
        }

        [Fact]
        public void FifteenThousandPointsUnlockTheNextDifficulty()
        {
            Guide.IsTrialMode = false;
            HighScores highScores = TestGame.Started().highScores;
            highScores.SelectStorageDevice();
            // 14999 is one short of the 15000 that unlocks Medium. Hard needs 15000 scored on
            // Medium, not on Easy.
            highScores.AddScore(GameDifficulty.Easy, 14999);
            Assert.False(highScores.mediumUnlocked);
            highScores.AddScore(GameDifficulty.Easy, 15000);
            Assert.True(highScores.mediumUnlocked);
            Assert.False(highScores.hardUnlocked);
            highScores.AddScore(GameDifficulty.Medium, 15000);
            Assert.True(highScores.hardUnlocked);
        }

        [Fact]
        public void ScoresAndUnlocksSurviveARestart()
        {
            Guide.IsTrialMode = false;
            HighScores before = TestGame.Started().highScores;
            before.SelectStorageDevice();
            // 16000 on Easy unlocks Medium. The 300 on Hard is stored even though Hard was never
            // unlocked, and the new game below must read both back.
            before.AddScore(GameDifficulty.Easy, 16000);
            before.AddScore(GameDifficulty.Hard, 300);

            TestGame game = new TestGame();
            game.ToMenu().Then(() =>
            {
                Assert.True(game.highScores.mediumUnlocked);
                Assert.False(game.highScores.hardUnlocked);
                Assert.Equal(16000, game.highScores.GetScores(GameDifficulty.Easy)[0].score);
                Assert.Equal(300, game.highScores.GetScores(GameDifficulty.Hard)[0].score);
            }).Play();
        }

        [Fact]
        public void ThePresenceHoldsTheScoreDuringARound()
        {
            TestGame game = new TestGame();
            // Two frames give the game time to pass the changed score to the gamer's presence
            // value.
            game.StartRound(0).Then(() => game.gameManager.totalScore = 340).Wait(2)
                .Then(() => Assert.Equal(340, game.highScores.gamer.Presence.PresenceValue)).Play();
        }
    }
}

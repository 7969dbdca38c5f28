/*
 * Exercises GameManager's scoring on its own, without a running game: runs of deliveries, the
 * spotlight cut on each difficulty, and the penalties that end a combo.
 */
using Xunit;

namespace XmasDelivery
{
    /// <summary>
    /// GameManager's scoring rules, which every delivery, break and miss goes through.
    /// </summary>
    public class RulesTests
    {
        readonly GameManager gameManager = new GameManager();

        /// <summary>
        /// Delivers count presents in a row, all without the spotlight.
        /// </summary>
        void Deliver(int count)
        {
            for (int i = 0; i < count; i++)
                gameManager.DeliverPresent(false);
        }

        [Fact]
        public void EveryTenInARowRaiseTheMultiplierUpToFive()
        {
            Deliver(10);
            Assert.Equal(2, gameManager.scoreCombo);
            // The tenth delivery in a row is the first at multiplier 2, so nine at 100 plus one at
            // 200 gives 1100. Sixty in a row would raise the multiplier to 7, but it stops at 5,
            // while highestCombo keeps the full 60.
            Assert.Equal(9 * 100 + 200, gameManager.totalScore);
            Deliver(50);
            Assert.Equal(5, gameManager.scoreCombo);
            Assert.Equal(60, gameManager.highestCombo);
        }

        [Theory]
        [InlineData(GameDifficulty.Easy, 70)]
        [InlineData(GameDifficulty.Medium, 60)]
        [InlineData(GameDifficulty.Hard, 50)]
        public void TheSpotlightCutsMoreOnHarderDifficulties(GameDifficulty difficulty, int score)
        {
            gameManager.currentDifficulty = difficulty;
            gameManager.DeliverPresent(true);
            // A single spotlight delivery scores 70, 60 or 50 instead of 100.
            Assert.Equal(score, gameManager.totalScore);
        }

        [Fact]
        public void EachMistakeCostsItsPenaltyAndResetsTheCombo()
        {
            Deliver(12);
            gameManager.IncorrectPresent();
            // A wrong present drops the current combo to 0 and the multiplier to 1, but keeps the
            // best combo of 12.
            Assert.Equal((0, 1, 12), (gameManager.currentCombo, gameManager.scoreCombo, gameManager.highestCombo));
            Deliver(10);
            gameManager.BreakPresent();
            Assert.Equal((0, 1), (gameManager.currentCombo, gameManager.scoreCombo));
            Deliver(10);
            gameManager.MissDelivery();
            Assert.Equal((0, 1), (gameManager.currentCombo, gameManager.scoreCombo));
            // Twelve in a row score nine at 100 and three at 200. Each run of ten after a reset
            // scores 1100 again. The three mistakes cost 20, 30 and 10, leaving 3640.
            Assert.Equal(9 * 100 + 3 * 200 + 1100 + 1100 - 20 - 30 - 10, gameManager.totalScore);
        }
    }
}

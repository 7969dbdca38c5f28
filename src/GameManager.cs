/*
 * Holds one round's score, combo and delivery statistics and draws them as a HUD. Gameplay events
 * call DeliverPresent or one of the three penalty methods: each mistake resets the combo and
 * subtracts points, while a run of correct deliveries builds a multiplier. Update counts the
 * 120-second round down and raises a negative score back to 0, and Reset restores every counter
 * for a new round. Initialise must load the fonts and textures before Draw is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace XmasDelivery
{
    /// <summary>
    /// Read by ChimneyManager to choose its spawn settings and by DeliverPresent to scale the
    /// spotlight penalty.
    /// </summary>
    public enum GameDifficulty
    {
        Easy,
        Medium,
        Hard
    }

    public class GameManager
    {
        public static GameManager instance;

        SpriteFont font;
        SpriteFont font2;

        /// <summary>
        /// Length of a round in seconds.
        /// </summary>
        const float totalRoundTime = 120;
        public float roundTimer = totalRoundTime;

        public GameDifficulty currentDifficulty;

        public int noOfCorrectDeliveries;
        public int noOfWrongDeliveries;
        public int noOfBrokenPresents;
        public int noOfMissedDeliveries;
        /// <summary>
        /// Counts correct deliveries toward the next multiplier step and returns to 0 at 10.
        /// </summary>
        public int scoreComboCount;
        /// <summary>
        /// The unbroken streak shown on the star; unlike scoreComboCount, it is not reset at 10.
        /// </summary>
        public int currentCombo;
        public int highestCombo;
        public int totalScore;
        /// <summary>
        /// Score multiplier, kept between 1 and 5.
        /// </summary>
        public int scoreCombo = 1;

        Texture2D timeCracker;
        Texture2D scoreCracker;
        Texture2D star;

        public GameManager()
        {
            instance = this;
        }

        public void Initialise(ContentManager content)
        {
            font = content.Load<SpriteFont>("Fonts/HudFont");
            font2 = content.Load<SpriteFont>("Fonts/HudFont2");
            timeCracker = content.Load<Texture2D>("Interface/Cracker_1");
            scoreCracker = content.Load<Texture2D>("Interface/Cracker_2(1)");
            star = content.Load<Texture2D>("Interface/Star");
        }

        public void Update(GameTime gameTime)
        {
            roundTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            // Penalties can push totalScore below zero between updates, and it is raised back to 0
            // here once per frame.
            if (totalScore < 0)
                totalScore = 0;

            if (HighScores.instance.gamer != null)
            {
                // The presence is set only while a gamer is signed in.
                HighScores.instance.gamer.Presence.PresenceMode = (GamerPresenceMode)26;
                HighScores.instance.gamer.Presence.PresenceValue = totalScore;
            }
        }

        public void DeliverPresent(bool usingSpotlight)
        {
            noOfCorrectDeliveries++;

            currentCombo++;
            scoreComboCount++;
            // Every tenth consecutive correct delivery raises the multiplier, up to a cap of 5, so
            // the tenth delivery gives scoreCombo 2 and scores 200 points.
            if (scoreComboCount == 10)
            {
                if (scoreCombo < 5)
                    scoreCombo++;
                scoreComboCount = 0;
            }
            if (currentCombo > highestCombo)
                highestCombo = currentCombo;
            float score = (100 * scoreCombo);

            // A delivery made while the spotlight is showing earns a fraction that shrinks with
            // difficulty; at multiplier 2 on Medium that is 200 × 0.6 = 120.
            if (usingSpotlight)
            {
                if (currentDifficulty == GameDifficulty.Easy)
                    score = score * 0.7f;
                else if (currentDifficulty == GameDifficulty.Medium)
                    score = score * 0.6f;
                else
                    score = score * 0.5f;
            }

            // The cast truncates any fraction toward zero.
            totalScore += (int)score;
        }

        public void IncorrectPresent()
        {
            // Each penalty method clears both combo counters and the multiplier; only the
            // statistic and the deduction differ, 20 here, 30 for a break and 10 for a miss.
            noOfWrongDeliveries++;
            currentCombo = 0;
            scoreCombo = 1;
            scoreComboCount = 0;
            totalScore -= 20;
        }

        public void BreakPresent()
        {
            noOfBrokenPresents++;
            currentCombo = 0;
            scoreCombo = 1;
            scoreComboCount = 0;
            totalScore -= 30;
        }

        public void MissDelivery()
        {
            noOfMissedDeliveries++;
            currentCombo = 0;
            scoreCombo = 1;
            scoreComboCount = 0;
            totalScore -= 10;
        }

        public void Reset()
        {
            noOfBrokenPresents = 0;
            noOfCorrectDeliveries = 0;
            noOfMissedDeliveries = 0;
            noOfWrongDeliveries = 0;
            roundTimer = totalRoundTime;
            totalScore = 0;
            // The highest combo is cleared as well, so it covers only one round.
            highestCombo = 0;
            currentCombo = 0;
            scoreCombo = 1;
            scoreComboCount = 0;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // 125 seconds shows as "2:05".
            int mins = (int)roundTimer / 60;
            // The cast truncates before dividing, so fractional seconds never show: 59.7 seconds
            // displays as 0:59, and a timer just below zero gives 0:00.
            int secs = (int)roundTimer %60;

            string seconds = secs.ToString();
            if (secs < 10)
                seconds = "0" + secs.ToString();

            // Adding half the texture size turns each graphic's top-left draw position into its
            // centre.
            Vector2 timeCrackerPos = new Vector2(1000, 75) + new Vector2(timeCracker.Width/2, timeCracker.Height/2);
            Vector2 scoreCrackerPos = new Vector2(1000, 135) + new Vector2(scoreCracker.Width / 2, scoreCracker.Height / 2);
            Vector2 starPos = new Vector2(910, 75) + new Vector2(star.Width / 2, star.Height / 2);

            // Half of each measured text size is subtracted below to centre the text on its
            // graphic.
            Vector2 timeSize = font.MeasureString(mins.ToString() + ":" + seconds);
            Vector2 scoreSize = font.MeasureString(totalScore.ToString());
            Vector2 comboSize = font.MeasureString(currentCombo.ToString());

            spriteBatch.Draw(timeCracker, new Vector2(1000, 75), Color.White);
            spriteBatch.DrawString(font, mins.ToString() + ":" + seconds, timeCrackerPos - timeSize / 2, Color.White);

            spriteBatch.Draw(scoreCracker, new Vector2(1000, 135), Color.White);
            spriteBatch.DrawString(font, totalScore.ToString(), scoreCrackerPos - scoreSize / 2, Color.White);

            // The multiplier is drawn at a fixed position without centring.
            spriteBatch.DrawString(font2, "X" + scoreCombo, new Vector2(1148, 170), Color.White);

            spriteBatch.Draw(star, new Vector2(910, 75), Color.White);
            spriteBatch.DrawString(font, currentCombo.ToString(), starPos - comboSize / 2, Color.Black);
        }
    }
}

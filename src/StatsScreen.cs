/*
 * Renders the end-of-round summary from counters on the GameManager singleton and, outside trial
 * mode, the stored high scores for the current difficulty from the HighScores singleton.
 * Initialize loads the background and fonts, Update only forwards to the base component, and Draw
 * reads the shared state fresh on every call, so it shows whatever those singletons hold when it
 * runs. Draw must be called between Begin and End on the batch it is given.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// Displays the stats screen which is shown after each round
    /// </summary>
    class StatsScreen : GameComponent
    {
        //Handle to the gaem input manager
        private InputState inputHandler;
        private GameServiceContainer services;
        private ContentManager content;
        public ContentManager Content
        {
            get { return content; }
        }

        private Texture2D bgImage;
        private Texture2D cursor;

        private SpriteFont font;
        private SpriteFont font2;

        public StatsScreen(Game game, GameServiceContainer serv)
            : base(game)
        {
            inputHandler = InputState.instance;
            services = serv;
            content = new ContentManager(serv, "Content");
        }

        public override void Initialize()
        {            
            //Load assets
            bgImage = Content.Load<Texture2D>("Menu/Round_Summary");
            cursor = Content.Load<Texture2D>("Entities/Presents/Present_G");
            font = Content.Load<SpriteFont>("Fonts/tempFont");
            font2 = Content.Load<SpriteFont>("Fonts/MenuFontLarge");

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {          
            //update base game component
            base.Update(gameTime);
        }

        /// <summary>
        /// Handle the drawing of the component. Ran in game
        /// </summary>
        /// <param name="gt">The games game time valiable</param>
        /// <param name="sb">The games sprite batch</param>
        public void Draw(GameTime gt, SpriteBatch sb)
        {
            sb.Draw(bgImage, new Vector2(0, 0), Color.White);

            sb.DrawString(font2, "Round Summary:", new Vector2(510, 110), Color.White);

            // The padding spaces in each label line the values up in a column only as far as the
            // font's glyph widths allow; each value is appended in its default string form.
            sb.DrawString(font, "Number of correct deliveries:    " + GameManager.instance.noOfCorrectDeliveries, new Vector2(520, 240), Color.White);
            sb.DrawString(font, "Number of incorrect deliveries:   " + GameManager.instance.noOfWrongDeliveries, new Vector2(520, 260), Color.White);
            sb.DrawString(font, "Number of broken presents:       " + GameManager.instance.noOfBrokenPresents, new Vector2(520, 280), Color.White);
            sb.DrawString(font, "Number of missed deliveries:     " + GameManager.instance.noOfMissedDeliveries, new Vector2(520, 300), Color.White);
            sb.DrawString(font, "Highest Combo:                   " + GameManager.instance.highestCombo, new Vector2(520, 340), Color.White);
            sb.DrawString(font, "TOTAL SCORE:                     " + GameManager.instance.totalScore, new Vector2(520, 360), Color.White);

            // In trial mode a single prompt line replaces the score table, and HighScores is not
            // asked for records.
            if (HighScores.instance.isInTrialMode)
            {
                sb.DrawString(font, "Unlock the full game to see the high score table here!", new Vector2(440, 500), Color.White);
            }
            else
            {
                List<HighScoreRecord> records = HighScores.instance.GetScores(GameManager.instance.currentDifficulty);

                // A null list skips both the heading and the rows, leaving only the summary.
                if (records != null)
                {
                    // The Medium heading is placed 30 pixels further left than the others to fit
                    // its longer text. A difficulty outside these three cases draws no heading but
                    // still lists its records.
                    switch (GameManager.instance.currentDifficulty)
                    {
                        case GameDifficulty.Easy:
                            sb.DrawString(font2, "Top Easy Mode Scores:", new Vector2(450, 400), Color.White);
                            break;
                        case GameDifficulty.Medium:
                            sb.DrawString(font2, "Top Medium Mode Scores:", new Vector2(420, 400), Color.White);
                            break;
                        case GameDifficulty.Hard:
                            sb.DrawString(font2, "Top Hard Mode Scores:", new Vector2(450, 400), Color.White);
                            break;
                    }

                    for (int i = 0; i < records.Count; i++)
                    {
                        HighScoreRecord record = records[i];

                        // Rows are numbered from 1 and spaced 25 pixels apart, so the third record
                        // (i = 2) is drawn at y 560.
                        sb.DrawString(font, (i + 1) + ") Score: " + record.score, new Vector2(580, 510 + (25 * i)), Color.White);
                    }
                    

                }
            }
        }        
    }
}

/*
 * Keeps a fixed pool of twenty Chimney objects and, on some frames, activates one at random once a
 * cooldown has expired and the active count is below a cap set by difficulty. Initialise must run
 * after GameManager.instance exists, because the difficulty settings and textures are chosen from
 * it. Update counts the cooldown down, rolls for a spawn and updates the active chimneys, and Draw
 * renders only active ones. The constructor sets the static instance, so the most recently built
 * manager is the one reachable globally.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace XmasDelivery
{
    /// <summary>
    /// Colours are listed in the same order as PresentType, and World compares the two enums by
    /// casting, so reordering either one breaks matching.
    /// </summary>
    public enum ChimneyType
    {
        Green,
        Blue,
        Red,
        Yellow
    }

    public class ChimneyManager
    {
        public static ChimneyManager instance;
        public List<Chimney> chimneyList = new List<Chimney>();

        ContentManager content;
        Random rand = new Random();

        Texture2D greenTex;
        Texture2D redTex;
        Texture2D blueTex;
        Texture2D yellowTex;

        /// <summary>
        /// Seconds until another spawn may be attempted, held at 0 once it has expired.
        /// </summary>
        float spawnTimer;
        /// <summary>
        /// Cooldown in seconds applied after each spawn attempt.
        /// </summary>
        float spawnVariant;

        /// <summary>
        /// Cap on chimneys active at once, at most 12, which is below the pool size of 20.
        /// </summary>
        int totalChimneys;
        /// <summary>
        /// Per-frame spawn threshold compared against a roll of 0 to 99.
        /// </summary>
        int chimneyChance;

        public ChimneyManager()
        {
            instance = this;
        }

        public void Initialise(ContentManager content)
        {
            SetupDifficulty(content);

            // The pool is allocated once here, and chimneys are reused by switching active on and
            // off instead of being created during play.
            for (int i = 0; i < 20; ++i)
            {
                Chimney chimney = new Chimney();
                chimney.Initialise(content);
                chimneyList.Add(chimney);
            }

            this.content = content;
        }

        public void SetupDifficulty(ContentManager content)
        {
            // Easy loads its own set of textures, while Medium and Hard share textures and differ
            // only in cooldown, cap and chance.
            GameDifficulty difficulty = GameManager.instance.currentDifficulty;

            if (difficulty == GameDifficulty.Easy)
            {
                spawnVariant = 0.35f;
                totalChimneys = 5;
                chimneyChance = 2;
                greenTex = content.Load<Texture2D>("Entities/Chimney/ChimneyG1");
                redTex = content.Load<Texture2D>("Entities/Chimney/ChimneyR1");
                blueTex = content.Load<Texture2D>("Entities/Chimney/ChimneyB1");
                yellowTex = content.Load<Texture2D>("Entities/Chimney/ChimneyY1");
            }
            else if (difficulty == GameDifficulty.Medium)
            {
                spawnVariant = 0.35f;
                totalChimneys = 8;
                chimneyChance = 5;
                greenTex = content.Load<Texture2D>("Entities/Chimney/ChimneyG");
                redTex = content.Load<Texture2D>("Entities/Chimney/ChimneyR");
                blueTex = content.Load<Texture2D>("Entities/Chimney/ChimneyB");
                yellowTex = content.Load<Texture2D>("Entities/Chimney/ChimneyY");
            }
            else
            {
                spawnVariant = 0.2f;
                totalChimneys = 12;
                chimneyChance = 10;
                greenTex = content.Load<Texture2D>("Entities/Chimney/ChimneyG");
                redTex = content.Load<Texture2D>("Entities/Chimney/ChimneyR");
                blueTex = content.Load<Texture2D>("Entities/Chimney/ChimneyB");
                yellowTex = content.Load<Texture2D>("Entities/Chimney/ChimneyY");
            }
        }

        public void Update(GameTime gameTime)
        {
            spawnTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Clamping to exactly 0 lets the spawn check below test for equality.
            if (spawnTimer < 0)
                spawnTimer = 0;

            // The roll is 0 to 99 and the test is inclusive, so the chance per frame is
            // chimneyChance + 1 percent; on Easy, rolls of 0, 1 or 2 pass, which gives 3%.
            int spawn = rand.Next(100);
            if (spawn <= chimneyChance && spawnTimer == 0)
            {
                spawn = rand.Next(4);
                switch (spawn)
                {
                    case (0):
                        AddChimney(ChimneyType.Green);
                        break;

                    case (1):
                        AddChimney(ChimneyType.Red);
                        break;

                     case (2):
                        AddChimney(ChimneyType.Blue);
                        break;

                     case (3):
                        AddChimney(ChimneyType.Yellow);
                        break;
                }

                // The cooldown restarts even when AddChimney declined because the cap was already
                // reached.
                spawnTimer = spawnVariant;
            }

            foreach (Chimney chimney in chimneyList)
            {
                if (chimney.active)
                    chimney.Update(gameTime);
            }
        }

        public void AddChimney(ChimneyType chimneyType)
        {
            // Active chimneys are counted afresh on every call rather than kept as a running
            // total.
            int currentChimneyCount = 0;

            for (int i = 0; i < chimneyList.Count; ++i)
            {
                if (chimneyList[i].active)
                    currentChimneyCount++;
            }

            // With the pool of 20 built in Initialise and a cap of at most 12, passing this check
            // means the search below finds an inactive chimney.
            if (currentChimneyCount < totalChimneys)
            {
                Chimney chimney = null;
                foreach (Chimney chimn in chimneyList)
                {
                    if (chimn.active == false)
                    {
                        chimney = chimn;
                        break;
                    }
                }

                switch (chimneyType)
			    {
			        case ChimneyType.Green:
                        chimney.SetTexture(greenTex, chimneyType);
                        break;

                    case ChimneyType.Red:
                        chimney.SetTexture(redTex, chimneyType);
                        break;

                     case ChimneyType.Blue:
                        chimney.SetTexture(blueTex, chimneyType);
                        break;

                     case ChimneyType.Yellow:
                        chimney.SetTexture(yellowTex, chimneyType);
                        break;
			    }

                // Texture and type are assigned before Reset is called on the reused chimney.
                chimney.Reset();
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Chimney chimney in chimneyList)
            {
                if (chimney.active)
                {
                    chimney.Draw(gameTime, spriteBatch);
                }
            }
        }
    }
}

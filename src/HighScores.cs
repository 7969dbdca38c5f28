using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace XmasDelivery
{
    public class HighScoreRecord
    {
        public int score;
    }

    /// <summary>
    /// Keeps the best scores of each difficulty and the unlocked difficulties on the controlling
    /// pad's storage device, and holds that pad's signed-in gamer.
    /// </summary>
    public class HighScores
    {
        public static HighScores instance;

        /// <summary>
        /// Rows the round summary has room for: 25 pixels apart from y 510 on a 720 high screen.
        /// </summary>
        const int maxRecords = 8;
        const int unlockScore = 15000;
        const string containerName = "XmasDelivery";
        const string fileName = "HighScores.txt";

        public SignedInGamer gamer;
        public bool mediumUnlocked;
        public bool hardUnlocked;

        StorageDevice device;
        /// <summary>
        /// One table per GameDifficulty, highest score first.
        /// </summary>
        List<HighScoreRecord>[] scores = { new List<HighScoreRecord>(), new List<HighScoreRecord>(), new List<HighScoreRecord>() };

        public HighScores()
        {
            instance = this;
        }

        public bool isInTrialMode
        {
            get { return Guide.IsTrialMode; }
        }

        /// <summary>
        /// Selects the controlling pad's storage device and reads the saved scores and unlocks.
        /// </summary>
        public void SelectStorageDevice()
        {
            PlayerIndex player = InputState.instance.playerIndex;
            gamer = Gamer.SignedInGamers[player];
            device = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(player, null, null));

            using (StorageContainer container = OpenContainer())
            {
                if (!container.FileExists(fileName))
                    return;

                // Line one and two hold the unlocks, then one line of scores per difficulty.
                using (StreamReader reader = new StreamReader(container.OpenFile(fileName, FileMode.Open)))
                {
                    mediumUnlocked = bool.Parse(reader.ReadLine());
                    hardUnlocked = bool.Parse(reader.ReadLine());
                    for (int i = 0; i < scores.Length; i++)
                    {
                        scores[i] = reader.ReadLine().Split(' ', StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => new HighScoreRecord { score = int.Parse(s) }).ToList();
                    }
                }
            }
        }

        StorageContainer OpenContainer()
        {
            return device.EndOpenContainer(device.BeginOpenContainer(containerName, null, null));
        }

        /// <summary>
        /// Null until a storage device has been selected.
        /// </summary>
        public List<HighScoreRecord> GetScores(GameDifficulty difficulty)
        {
            if (device == null)
                return null;
            return scores[(int)difficulty];
        }

        /// <summary>
        /// Records a round's score in its difficulty's table, unlocks the next difficulty at 15,000
        /// points or more, and saves.
        /// </summary>
        public void AddScore(GameDifficulty difficulty, int score)
        {
            List<HighScoreRecord> records = scores[(int)difficulty];
            records.Add(new HighScoreRecord { score = score });
            records.Sort((a, b) => b.score.CompareTo(a.score));
            if (records.Count > maxRecords)
                records.RemoveAt(maxRecords);

            if (score >= unlockScore)
            {
                if (difficulty == GameDifficulty.Easy)
                    mediumUnlocked = true;
                else if (difficulty == GameDifficulty.Medium)
                    hardUnlocked = true;
            }

            using (StorageContainer container = OpenContainer())
            using (StreamWriter writer = new StreamWriter(container.OpenFile(fileName, FileMode.Create)))
            {
                writer.WriteLine(mediumUnlocked);
                writer.WriteLine(hardUnlocked);
                foreach (List<HighScoreRecord> table in scores)
                    writer.WriteLine(string.Join(" ", table.Select(r => r.score)));
            }
        }
    }
}

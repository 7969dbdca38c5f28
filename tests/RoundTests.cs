/*
 * Plays rounds frame by frame on a started game to check chimneys, presents and scoring in the
 * World. The class's own Play steps the World directly at a fixed sixtieth of a second, so most
 * tests skip the game's loop and menus; the last test uses a fresh TestGame so it can press pad
 * buttons. Chimneys and presents are taken from the managers' pools and placed so that their
 * outcome comes within a known number of frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace XmasDelivery
{
    public class RoundTests : GameTest
    {
        readonly TestGame game = TestGame.Started();
        /// <summary>
        /// Updates and draws the round at 60 frames a second.
        /// </summary>
        void Play(float seconds)
        {
            SpriteBatch spriteBatch = new SpriteBatch(game.GraphicsDevice);
            // Total time stays zero; each frame is only given its elapsed sixtieth of a second,
            // and every frame is drawn as well as updated.
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));
            for (int i = 0; i < seconds * 60; i++)
            {
                game.world.Update(frame);
                spriteBatch.Begin();
                game.world.Draw(frame, spriteBatch);
                spriteBatch.End();
            }
        }

        /// <summary>
        /// The pool's next chimney, brought in at x; a present thrown now falls into it.
        /// </summary>
        static Chimney AddChimney(ChimneyType type, float x = 250)
        {
            // The inactive chimney is found before AddChimney, since afterwards it would be
            // active. The helper takes it to be the one AddChimney brings in.
            Chimney chimney = ChimneyManager.instance.chimneyList.Find(c => !c.active);
            ChimneyManager.instance.AddChimney(type);
            chimney.position.X = x;
            return chimney;
        }

        [Theory]
        [InlineData(GameDifficulty.Easy, 5)]
        [InlineData(GameDifficulty.Medium, 8)]
        [InlineData(GameDifficulty.Hard, 12)]
        public void ChimneysComeInFromTheRightUpToTheDifficultysCap(GameDifficulty difficulty, int cap)
        {
            game.StartRound(difficulty);
            Chimney first = ChimneyManager.instance.chimneyList.Find(c => !c.active);
            for (int i = 0; i < 20; i++)
                ChimneyManager.instance.AddChimney((ChimneyType)(i % 4));

            List<Chimney> active = ChimneyManager.instance.chimneyList.FindAll(c => c.active);
            Assert.Equal(cap, active.Count);
            // Twenty requests cycling through four types can fill only up to the cap, and all four
            // types must be among the active chimneys.
            Assert.Equal(4, active.Select(c => c.type).Distinct().Count());
            // New chimneys enter at the right edge, x = 1280, and move 200 pixels in one second,
            // from 1280 to 1080.
            Assert.Equal(1280, first.position.X);
            Play(1);
            Assert.Equal(1080, first.position.X, 1);
        }

        [Theory]
        [InlineData(GameDifficulty.Easy, 70)]
        [InlineData(GameDifficulty.Medium, 100)]
        public void ADeliveryOfTheChimneysColourScoresAndAnotherCosts(GameDifficulty difficulty, int score)
        {
            game.StartRound(difficulty);
            Chimney red = AddChimney(ChimneyType.Red);
            PresentManager.instance.AddPresent(PresentType.Red);
            // 0.7 s, or 42 frames, is enough for the present to fall into the chimney. A right
            // delivery scores 70 on Easy, the figure RulesTests gives for a spotlight delivery,
            // and 100 on Medium.
            Play(0.7f);
            Assert.Equal(score, game.gameManager.totalScore);
            Assert.Equal(1, game.gameManager.currentCombo);
            Assert.True(red.delivered);
            Assert.Equal(Color.Gold, red.tint);

            Chimney blue = AddChimney(ChimneyType.Blue);
            PresentManager.instance.AddPresent(PresentType.Yellow);
            Play(0.7f);
            // A yellow present into a blue chimney costs 20, ends the combo and dims the chimney.
            Assert.Equal(score - 20, game.gameManager.totalScore);
            Assert.Equal(0, game.gameManager.currentCombo);
            Assert.Equal(1, game.gameManager.noOfWrongDeliveries);
            Assert.Equal(Color.DimGray, blue.tint);
        }

        [Fact]
        public void APresentThatReachesTheGroundExplodesAndCosts30Once()
        {
            game.StartRound(GameDifficulty.Medium);
            game.gameManager.totalScore = 100;
            PresentManager.instance.AddPresent(PresentType.Green);
            Present present = PresentManager.instance.presentList[0];
            Play(1.2f);
            // A green present thrown with no chimney below reaches the ground within 1.2 s. The 30
            // is taken once, not every frame, and the present leaves the list.
            Assert.Equal(70, game.gameManager.totalScore);
            Assert.Equal(1, game.gameManager.noOfBrokenPresents);
            Assert.Empty(PresentManager.instance.presentList);

            // A spent present thrown again falls, counts and explodes as a new one.
            present.SetTexture(present.texture, PresentType.Green);
            // SetTexture and Reset make the spent present throwable again. After 0.7 s it has cost
            // another 30, from 70 to 40, while it is still in the list.
            present.Reset();
            PresentManager.instance.presentList.Add(present);
            Play(0.7f);
            Assert.Equal(40, game.gameManager.totalScore);
            Assert.Single(PresentManager.instance.presentList);
        }

        [Fact]
        public void AChimneyThatPassesUndeliveredIsMissedOnce()
        {
            game.StartRound(GameDifficulty.Medium);
            game.gameManager.totalScore = 100;
            // A chimney brought in at x = -90 passes out of play undelivered within a second. The
            // miss costs 10 and is counted once.
            AddChimney(ChimneyType.Green, -90);
            Play(1);
            Assert.Equal(1, game.gameManager.noOfMissedDeliveries);
            Assert.Equal(90, game.gameManager.totalScore);
        }

        [Fact]
        public void TheFaceButtonsThrowTheirColoursAndLBTogglesTheSpotlight()
        {
            TestGame round = new TestGame();
            // Throws further apart than the 0.08 s that PresentManager waits between presents.
            round.StartRound(0).Tap(Pad.A).Wait(5).Tap(Pad.B).Wait(5).Tap(Pad.X).Wait(5).Tap(Pad.Y).Then(() =>
                Assert.Equal(new[] { PresentType.Green, PresentType.Red, PresentType.Blue, PresentType.Yellow },
                    PresentManager.instance.presentList.ConvertAll(p => p.type)))
                .Wait(60).Tap(Pad.LB).Then(() =>
                {
                    // The score is cleared so the green delivery's points can be read on their
                    // own. Once LB has toggled the spotlight, an Easy delivery scores the full 100
                    // instead of 70.
                    round.gameManager.totalScore = 0;
                    AddChimney(ChimneyType.Green);
                }).Tap(Pad.A).Wait(40).Then(() => Assert.Equal(100, round.gameManager.totalScore)).Play();
        }
    }
}

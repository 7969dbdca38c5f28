/*
 * Runs one round of play. It builds the present and chimney managers, the background, the player
 * and the snow, advances them each frame, and turns present–chimney collisions into scoring
 * through GameManager. Initialise must follow construction, and GameManager.instance must already
 * exist because the chimney setup and every Update read it. Once the round timer reaches zero, the
 * world stops advancing and instead fades in a round-over overlay while a five-second countdown
 * runs down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    public class World
    {
        PresentManager presentManager;
        ChimneyManager chimneyManager;
        Background bg;
        Player player;
        EffectSnow snowEffect;
        Texture2D endRound;
        /// <summary>
        /// Overlay alpha, rising by 100 per second to at most 255.
        /// </summary>
        float roundOverAlpha;
        /// <summary>
        /// Counts down from 5 seconds after the round ends and stops at 0.
        /// </summary>
        public float roundOverTimer = 5;
        bool roundOver;
        Cue correct;
        Cue wrong;

        public World()
        {
           presentManager = new PresentManager();
           // The ChimneyManager constructor publishes itself as ChimneyManager.instance.
           chimneyManager = new ChimneyManager();
        }

        public void Initialise(ContentManager content)
        {
            bg = new Background();
            player = new Player();

            presentManager.Initialise(content);
            chimneyManager.Initialise(content);
            bg.Initialise(content);
            player.Initialise(content);

            endRound = content.Load<Texture2D>("Interface/RoundOver");

            snowEffect = new EffectSnow(content.Load<Texture2D>("Effects/Snow"));
            snowEffect.Initialise(1);
        }

        public void Update(GameTime gameTime)
        {
            if (roundOver == false)
            {
                bg.Update(gameTime);

                presentManager.Update(gameTime);
                chimneyManager.Update(gameTime);
                player.Update(gameTime);
                // Objects move before DoCollisions runs, so collisions are tested against this
                // frame's positions.
                DoCollisions();
                snowEffect.Update(gameTime, new Vector2(0, 0));

                GameManager.instance.Update(gameTime);

                // Returning here means the round-over branch starts on the next frame.
                if (GameManager.instance.roundTimer <= 0)
                {
                    roundOver = true;
                    return;
                }
            }
            else
            {
                roundOverTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                // At 100 per second, the overlay becomes fully opaque after 2.55 seconds.
                roundOverAlpha += (float)gameTime.ElapsedGameTime.TotalSeconds * 100;
                if (roundOverAlpha > 255)
                    roundOverAlpha = 255;
                if (roundOverTimer <= 0)
                    roundOverTimer = 0;
            }
        }

        public void DoCollisions()
        {
            foreach (Present present in presentManager.presentList)
            {
                if (present.active)
                {
                    foreach (Chimney chimney in chimneyManager.chimneyList)
                    {
                        // A chimney marked delivered ignores later presents, so each chimney
                        // scores at most once until it is reused.
                        if (chimney.active && chimney.delivered == false && present.CheckCollision(chimney))
                        {
                            // The cast relies on ChimneyType and PresentType listing their colours
                            // in the same order.
                            if (present.type == (PresentType)chimney.type)
                            {
                                GameManager.instance.DeliverPresent(player.showSpotlight);
                                chimney.Correct();
                                correct = SoundManager.instance.PlaySound("Correct");
                            }
                            else
                            {
                                GameManager.instance.IncorrectPresent();
                                chimney.Wrong();
                                wrong = SoundManager.instance.PlaySound("Wrong");
                            }
                            // Deactivating the present and breaking out stops one present from
                            // being counted against several overlapping chimneys.
                            present.active = false;
                            chimney.delivered = true;
                            break;
                        }
                    }
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The drawing order sets the layering: background, chimneys, player, presents, snow,
            // HUD, then the overlay on top.
            bg.Draw(gameTime, spriteBatch);
            
            chimneyManager.Draw(gameTime, spriteBatch);

            player.Draw(gameTime, spriteBatch);
            
            presentManager.Draw(gameTime, spriteBatch);

            snowEffect.Render(gameTime, spriteBatch);

            GameManager.instance.Draw(gameTime, spriteBatch);

            if (roundOver)
            {
                // roundOverAlpha is clamped to 255 in Update, so the byte conversion stays in
                // range.
                spriteBatch.Draw(endRound, new Vector2(0, 0), new Color(Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(roundOverAlpha)));
            }
        }
    }
}

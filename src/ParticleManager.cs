/*
 * Keeps a fixed pool of Particle objects filled once by Initialise. Spawn reuses one dead particle
 * per call, and Update and Draw pass the frame only to live ones. Spawn never grows the pool, so
 * Initialise must run first.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    public class ParticleManager
    {
        private Texture2D effectTexture;
        private float particleLife;
        private Vector2 velocity;

        private List<Particle> particles = new List<Particle>();

        public void Initialise(int particleCount)
        {
            for (int i = 0; i < particleCount; i++)
            {
                Particle particle = new Particle();
                particles.Add(particle);
            }
        }
        public void Spawn(Texture2D tex, float particleLifetime, Vector2 pos, Vector2 vel, float rot, Color colour)
        {
            effectTexture = tex;
            particleLife = particleLifetime;
            velocity = vel;

            // Scans from index 0 and stops at the first dead particle; if every particle is alive,
            // the spawn is dropped.
            for (int i = 0; i < particles.Count; i++)
            {
                Particle part = particles[i];

                if (!part.isAlive)
                {
                    // Colour follows the slot index: even slots get the given colour and odd slots
                    // get Gray, so with slot 0 alive and slot 1 dead the new particle is Gray.
                    if (i % 2 == 0)
                    {
                        part.Initialise(effectTexture, pos, velocity, particleLife, rot, colour);
                        break;
                    }

                    part.Initialise(effectTexture, pos, velocity, particleLife, rot, Color.Gray);
                    break;
                }
            }
        }
        public void Update(GameTime gameTime, Vector2 pos)
        {
            foreach (var part in particles)
            {
                if (part.isAlive)
                {
                    part.Update(gameTime);
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (var part in particles)
            {
                if (part.isAlive)
                {
                    part.Draw(gameTime, spriteBatch);
                }
            }
        }

    }
}

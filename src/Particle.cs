/*
 * Moves, spins and fades a single particle over a fixed lifetime. Initialise revives it with new
 * settings, so one instance can be reused after it dies. Update fades alpha to zero over lifeTime
 * seconds and clears isAlive once that time has passed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// Creates the individual properties and characteristics of a particle - it's velocity, colour, texture and rotation.
    /// </summary>
    class Particle
    {
        Texture2D texture;
        Vector2 position;
        Vector2 velocity;

        Color colour;

        public bool isAlive;

        float lifeTime;
        float timeAlive;

        float alpha;
        
        float rotation;
        /// <summary>
        /// The rotation added each frame, in degrees. Draw converts it to radians.
        /// </summary>
        float rotVal;

        public Particle()
        {
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            colour = Color.White;
            isAlive = false;
            lifeTime = 0;
            timeAlive = 0.0f;
            alpha = 255.0f;
        }

        public void Initialise(Texture2D tex, Vector2 initialPos, Vector2 newVelocity, float life, float rot, Color newColour)
        {
            texture = tex;
            position = initialPos;
            velocity = newVelocity;
            colour = newColour;
            isAlive = true;
            lifeTime = life;
            alpha = 255.0f;
            timeAlive = 0f;
            rotVal = rot;
        }

        public void Update(GameTime gameTime)
        {
            float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Velocity is added once per frame and is not scaled by elapsed time, so speed depends
            // on frame rate.
            position += velocity;
            timeAlive += timeElapsed;
            rotation += rotVal;
            if (rotation > 360)
            {
                rotation = 0;
            }

            //Calculates 'Fade' rate, avoiding negative values
            alpha -= (255.0f / lifeTime) * timeElapsed;
            // Example: a lifeTime of 2 s at 60 fps removes 255/2 × 1/60 ≈ 2.1 alpha per frame.
            // Alpha reaches 0 near the 2 s mark, when timeAlive also reaches lifeTime.
            if (alpha < 0)
            {
                alpha = 0;
            }

            //Sets the particle being active to false once it's time is up
            colour.A = Convert.ToByte(alpha);
            if(timeAlive >= lifeTime)
            {
                isAlive = false;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A particle with zero velocity is never drawn. The sprite rotates about its centre.
            if (isAlive && velocity != Vector2.Zero)
            {
                spriteBatch.Draw(texture, position, null, colour, MathHelper.ToRadians(rotation), new Vector2(texture.Width / 2f, texture.Height / 2f), 1.0f, SpriteEffects.None, 0f);
            }
        }
    }
}

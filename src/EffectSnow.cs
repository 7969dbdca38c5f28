/*
 * Spawns snow particles above a wide strip and sends them drifting down and left, feeding them to
 * the inherited particle manager that Render draws.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace XmasDelivery
{
    /// <summary>
    /// Handles the creation of snow falling that is added to the background menus
    /// </summary>
    public class EffectSnow : Effect
    {
        Texture2D particleTex;
        float particleLife;
        Vector2 velocity;
        Color colour = Color.White;
        Random r = new Random();

        public EffectSnow(Texture2D tex)
        {
            particleTex = tex;
            particleLife = 8.0f;

            velocity = new Vector2(0f, 2f);
        }

        public override void Initialise(float emissionRate)
        {
            this.emissionRate = emissionRate;
            // Replaces the base setup rather than calling it, so this effect's pool is sized at
            // 600.
            particleManager.Initialise(600);
        }

        public override void Update(GameTime gameTime, Vector2 pos)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;
            particleManager.Update(gameTime, pos);
            // Fractional counts round up: at 30 per second and 1/60 s, emissions is 0.5 and the
            // loop still runs once, so low rates spawn one particle per frame.
            float emissions = emissionRate * dt;

            for (int i = 0; i < emissions; ++i)
            {
                velocity.X = -2f;
               // x falls in 0..2079 and y is 256 above the top, so flakes enter from off screen.
               Vector2 srcPos = new Vector2(r.Next(0,2080), -256);
               particleManager.Spawn(particleTex, particleLife, srcPos, velocity,0.75f,colour);
            }
            base.Update(gameTime, pos);
        }
    }
}

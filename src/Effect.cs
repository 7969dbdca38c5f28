/*
 * Base for particle effects: it owns a ParticleManager, and Initialise must run first to store the
 * emission rate and size the manager at 1500. Update does nothing here, so subclasses do the
 * spawning, and Render draws the particles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// Base class for all effects
    /// </summary>
    public abstract class Effect
    {
        protected ParticleManager particleManager = new ParticleManager();
        protected float emissionRate;

        public virtual void Initialise(float emissionRate)
        {
            this.emissionRate = emissionRate;
            particleManager.Initialise(1500);
        }

        public virtual void Update(GameTime gameTime, Vector2 pos)
        {}

        public virtual void Render(GameTime gameTime, SpriteBatch spriteBatch)
        {
            particleManager.Draw(gameTime, spriteBatch);
        }
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// A chimney scrolling from the right edge to the left. Its collision rectangle covers only its
    /// top, where a falling present is delivered.
    /// </summary>
    public class Chimney : Entity
    {
        /// <summary>
        /// Pixels per second; the background scrolls at the same rate.
        /// </summary>
        public const float speed = 200f;

        public bool active;
        public bool delivered;
        public ChimneyType type;

        Texture2D texture;
        /// <summary>
        /// White until a delivery, then gold for the right colour and grey for the wrong one.
        /// </summary>
        public Color tint;

        public Chimney() : base()
        {
        }

        public void SetTexture(Texture2D tex, ChimneyType type)
        {
            this.texture = tex;
            this.type = type;
        }

        /// <summary>
        /// Starts a new run just past the right edge, standing on the bottom of the screen.
        /// </summary>
        public void Reset()
        {
            position = new Vector2(1280, 720 - texture.Height);
            collisionRect = new Rectangle((int)position.X, (int)position.Y, texture.Width, 20);
            active = true;
            delivered = false;
            tint = Color.White;
        }

        public void Correct()
        {
            tint = Color.Gold;
        }

        public void Wrong()
        {
            tint = Color.DimGray;
        }

        public override void Update(GameTime gameTime)
        {
            position.X -= speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            collisionRect.X = (int)position.X;

            // Once off the left edge it goes back to the pool; undelivered, that is a miss.
            if (position.X + texture.Width < 0)
            {
                if (!delivered)
                    GameManager.instance.MissDelivery();
                active = false;
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, tint);
            base.Draw(gameTime, spriteBatch);
        }
    }
}

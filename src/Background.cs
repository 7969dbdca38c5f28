using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// The scene behind the round: one image drawn twice side by side, scrolling left with the
    /// chimneys and wrapping round.
    /// </summary>
    public class Background : Entity
    {
        Texture2D texture;

        public override void Initialise(ContentManager content)
        {
            texture = content.Load<Texture2D>("Backgrounds/Background");
            base.Initialise(content);
        }

        public override void Update(GameTime gameTime)
        {
            position.X -= Chimney.speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (position.X <= -texture.Width)
                position.X += texture.Width;
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, position, Color.White);
            spriteBatch.Draw(texture, position + new Vector2(texture.Width, 0), Color.White);
            base.Draw(gameTime, spriteBatch);
        }
    }
}

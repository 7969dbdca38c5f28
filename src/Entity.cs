/*
 * Gives every game object a position and a collision rectangle, plus empty Initialise, Update and
 * Draw hooks for subclasses to override. Collision is a plain overlap test between the two
 * objects' rectangles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// Abstract parent of all entities.  Holds the position and collision rectangle and provides
    /// Initialise, Update and Draw methods to override.
    /// </summary>

    public abstract class Entity
    {

        public Vector2 position;
        public Rectangle collisionRect;


        public Entity()
        {
        }

        public virtual void Initialise(ContentManager content)
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

        }

        public virtual bool CheckCollision(Entity otherEntity)
        {
            bool check = false;
            if (Intersects(collisionRect, otherEntity.collisionRect))
            {
                check = true;
            }

            return check;
        }

        /// <summary>
        /// The inequalities are strict, so rectangles that only share an edge do not overlap. For
        /// example, a.Right = 30 and b.Left = 30 returns false.
        /// </summary>
        public bool Intersects(Rectangle a, Rectangle b)
        {
            return a.Right > b.Left && a.Left < b.Right && a.Bottom > b.Top && a.Top < b.Bottom;
        }
    }
}

/*
 * Models one thrown present. It falls at a fixed rate while spinning, then explodes on reaching
 * the ground or on being marked delivered. Update moves the present, keeps the collision rectangle
 * in step, reports a break to GameManager only for undelivered presents, plays the explosion sound
 * once, and clears active when the explosion animation ends. Draw shows either the spinning sprite
 * or the explosion. Initialise runs once, and SetTexture must be called before each throw to give
 * the present a texture and reset its flags.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// The present object. Moves an individual present - it falls at a steady rate while spinning,
    /// and explodes once it reaches the ground or has been delivered.
    /// </summary>
    public class Present : Entity
    {
        public PresentType type;
        public Texture2D texture;

        //Tracking miss-collisions
        public bool active;

        //Animation Component
        AnimationManager animManager = new AnimationManager();

        /// <summary>
        /// Set from outside when the present is caught. It triggers the explosion without counting
        /// a break.
        /// </summary>
        public bool delivered;

        bool exploding;
        bool splodeSoundPlayed;
        Animation explode;

        //Collision rect from Entity

        //Rotation
        public float rotation;

        Cue splode;

        public Present() : base()
        {
            //Constructor
        }

        public override void Initialise(ContentManager content)
        {
            position = new Vector2(200, 100);
            collisionRect = new Rectangle();
            collisionRect.Width = 30;
            collisionRect.Height = 30;

            // The explosion uses 60×60 frames at 0.05 s per frame and does not loop. Update treats
            // its last frame as the end of the present.
            explode = new Animation(content.Load<Texture2D>("Entities/Presents/Present_Explosion"), 60, 60, 0.05f, false);

            base.Initialise(content);
        }

        /// <summary>
        /// Presents are reused: this clears delivery, explosion and sound state so a spent present
        /// can be thrown again.
        /// </summary>
        public void SetTexture(Texture2D tex, PresentType type)
        {
            //Sets the texture and type, and reactivates the present
            this.type = type;
            this.texture = tex;
            active = true;
            delivered = false;
            exploding = false;
            animManager = new AnimationManager();
            splodeSoundPlayed = false;
        }

        /// <summary>
        /// Only moves the present back to the spawn point. Its flags stay as they are, so reuse
        /// also needs SetTexture.
        /// </summary>
        public void Reset()
        {
            position = new Vector2(200, 100);
        }

        public override void Update(GameTime gameTime)
        {
            // A fall of elapsed milliseconds / 2 gives 500 px per second, about 8.3 px per frame
            // at 60 fps. The spin of 2 degrees per frame is not time-scaled.
            position.Y += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 2f;
            rotation += 2;

            // The rectangle's top-left corner follows position, which Draw uses as the sprite's
            // centre.
            collisionRect.X = (int)position.X;
            collisionRect.Y = (int)position.Y;
            if (position.Y >= 420 || delivered)
            {
                // Exploding is set later in this same frame, so BreakPresent runs at most once per
                // throw. Delivered presents never call it.
                if (!delivered && !exploding)
                {
                    GameManager.instance.BreakPresent();
                }
                if (!splodeSoundPlayed)
                {
                    splode = SoundManager.instance.PlaySound("Explode");
                    splodeSoundPlayed = true;
                }
                exploding = true;
                animManager.PlayAnimation(explode);
            }

            if (exploding)
            {
                // While exploding, the present drifts left at 50 × 5 = 250 px per second.
                position.X -= (float)gameTime.ElapsedGameTime.TotalSeconds * 50f * 5;

                int animEnd = explode.FrameCount;
                // Active clears on the explosion's last frame index. At that point it can be
                // handed out again through SetTexture.
                if (animManager.FrameIndex == animEnd - 1)
                {
                    active = false;
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!exploding)
            {
                spriteBatch.Draw(texture, position, null, Color.White, MathHelper.ToRadians(rotation), new Vector2(texture.Width / 2, texture.Height / 2), new Vector2(1f, 1f), SpriteEffects.None, 0);
            }
            else
            {
                // The explosion is drawn at a fixed y of 450, whatever height the present reached.
                animManager.Draw(gameTime, spriteBatch, new Vector2(position.X, 450), SpriteEffects.None, 0f);
            }
            base.Draw(gameTime, spriteBatch);
        }
    }
}

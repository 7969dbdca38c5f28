using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// Controls the animations in the game, including looping and frame rate
    /// </summary>
    struct AnimationManager
    {      
        /// <summary>
        /// Value type: copying the struct copies frame and timer state, so a copy advanced in Draw
        /// does not advance the original.
        /// </summary>
        Animation animation;

        public Animation Animation {
            get { 
                return animation; 
            }
        }

        // The current frame to display.
        private int frameIndex;

        public int FrameIndex {
            get { return frameIndex; }
        }       

        /// <summary>
        /// The amount of time in seconds that the current frame has been shown for.
        /// </summary>
        private float time;

        /// <summary>
        /// Gets the position of the bottom center of the current frame.
        /// </summary>
        public Vector2 Origin
        {
            get 
            {
                // Bottom centre of a frame, e.g. a 64x48 frame gives (32, 48).
                return new Vector2(Animation.FrameWidth / 2f, Animation.FrameHeight);
            }            
        }

        public Vector2 Center
        {
            get
            {
                return new Vector2(Animation.FrameWidth / 2f, Animation.FrameHeight / 2f);
            }
        }

        /// <summary>
        /// Plays an animation. Does nothing if the animation is already playing.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            // Reference comparison, so calling this every frame with the same animation keeps the
            // frame and timer running instead of restarting.
            if (Animation == animation)
                return;

            this.animation = animation;
            this.frameIndex = 0;
            this.time = 0.0f;
        }

        /// <summary>
        /// Checks if the current animation has reached its end
        /// </summary>
        /// <returns>True if finished</returns>
        public bool HasAnimationFinished()
        {
            // True once the last frame is showing, e.g. frame 5 of 6; a looping animation reports
            // this only while on its final frame.
            if ((frameIndex + 1) >= animation.FrameCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Draw methods passes in relevant values and draws the animation to the screen
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        /// <param name="position"></param>
        /// <param name="spriteEffects"></param>
        /// <param name="rot">The rotation to draw with</param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float rot)
        {
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process passing time.
            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // A long frame advances several frames at once so playback speed does not depend on
            // the frame rate.
            while (time > Animation.FrameTime) // may loop past multiple frames
            {
                time -= Animation.FrameTime;

                // Advance the frame index; looping or clamping as appropriate.
                if (Animation.IsLooping)
                {
                    // Wraps back to frame 0 after the last frame.
                    frameIndex = (frameIndex + 1) % Animation.FrameCount;
                }
                else
                {
                    // Non-looping animations hold on the last frame.
                    frameIndex = Math.Min(frameIndex + 1, Animation.FrameCount - 1);
                }
            }
            
            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * Animation.FrameWidth, 0,
                                         Animation.FrameWidth, Animation.FrameHeight);

            // Draws the texture to the screen at the given location.
            float angle = MathHelper.ToRadians(rot);

            // Rotation is about the frame centre, so the position is lifted by half a frame height
            // to keep the given position at the sprite's bottom edge.
            spriteBatch.Draw(
                Animation.Texture,
                position - new Vector2(0, Animation.FrameHeight / 2f),
                source,
                Color.White,
                angle,
                Center,
                1.0f,
                spriteEffects,                
                0);
        }

    }
}

/*
 * Describes a sprite-sheet animation: one texture holding equal-width frames side by side, with
 * the frame size, time per frame and looping flag all fixed at construction and exposed read-only.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    internal class Animation
    {
        Texture2D texture;
        float frameTime;
        bool isLooping;
        int frameWidth;
        int frameHeight;
        
        public Texture2D Texture
        {
            get { return texture; }
        }
        
        public float FrameTime
        {
            get { return frameTime; }
        }
        
        public bool IsLooping
        {
            get { return isLooping; }
        }

        public int FrameCount
        {
            // Integer division counts the whole frames across the texture, so a 512-pixel sheet
            // with 128-pixel frames has 4, and any leftover partial strip is ignored.
            get { return Texture.Width / FrameWidth; }
        }

        public int FrameWidth
        {
            get { return frameWidth; }
        }
        
        public int FrameHeight
        {
            get { return frameHeight; }
        }

        public Animation(Texture2D texture, int frameW, int frameH, float frameTime, bool isLooping)
        {
            this.texture = texture;
            this.frameTime = frameTime;
            this.isLooping = isLooping;
            frameWidth = frameW;
            frameHeight = frameH;
        }
    }
}

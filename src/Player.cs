/*
 * Controls Santa's sleigh. On each frame it reads the chosen pad, asks PresentManager for a
 * present of the colour matching the button, and plays a throw animation that returns to idle. A
 * guitar controller uses strum-plus-fret input, and the texture set is chosen from the same flag
 * in Initialise. A full-screen spotlight overlay starts on only for Easy and can be toggled with
 * LB.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    public class Player : Entity
    {
        public bool showSpotlight;

        /// <summary>
        /// Plays either idle or throwPresent. Update switches between them.
        /// </summary>
        AnimationManager animManager = new AnimationManager();
        
        Animation idle;
        Animation throwPresent;
        
        Texture2D spotlight;
        
        public Player()
            : base()
        {
        }

        public override void Initialise(ContentManager content)
        {
            if (InputState.instance.isUsingGuitar)
            {
                // Both strips use 300×80 frames at 0.2 s per frame. Idle loops and the throw does
                // not.
                idle = new Animation(content.Load<Texture2D>("Entities/Sleigh/Santa_Idle_Guitar"), 300, 80, 0.2f, true);
                throwPresent = new Animation(content.Load<Texture2D>("Entities/Sleigh/Santa_Throw_Guitar"), 300, 80, .2f, false);
            }
            else
            {
                idle = new Animation(content.Load<Texture2D>("Entities/Sleigh/Santa_Idle"), 300, 80, 0.2f, true);
                throwPresent = new Animation(content.Load<Texture2D>("Entities/Sleigh/Santa_Throw"), 300, 80, .2f, false);
            }
            spotlight = content.Load<Texture2D>("Entities/Sleigh/Spotlight");

            // Reads GameManager's difficulty at Initialise, so the spotlight default is fixed for
            // this player's lifetime.
            if (GameManager.instance.currentDifficulty == GameDifficulty.Easy)
            {
                showSpotlight = true;
            }
            else
            {
                showSpotlight = false;
            }

            animManager.PlayAnimation(idle);

            // The sleigh stays at this position; nothing here moves it.
            position = new Vector2(275, 150);
            
            base.Initialise(content);
        }

        public override void Update(GameTime gameTime)
        {
            // The throw does not loop, so it is swapped back to idle once it reaches frame index
            // 3, the fourth frame.
            if (animManager.Animation == throwPresent && animManager.FrameIndex == 3)
            {
                animManager.PlayAnimation(idle);
            }

            //Throw Presents using the A, B, X and Y buttons
            if (InputState.instance.isUsingGuitar)
            {
                // A strum is a D-pad up or down hit. The fret held during the strum picks the
                // colour. Only one present is thrown per strum, with X, Y, B, A as the priority
                // when several frets are held.
                if (InputState.instance.IsPadButtonHit(PadButtons.DPadDown) || InputState.instance.IsPadButtonHit(PadButtons.DPadUp))
                {
                    if (InputState.instance.IsPadButtonDown(PadButtons.X))
                    {
                        PresentManager.instance.AddPresent(PresentType.Blue);
                        animManager.PlayAnimation(throwPresent);
                    }
                    else if (InputState.instance.IsPadButtonDown(PadButtons.Y))
                    {
                        PresentManager.instance.AddPresent(PresentType.Yellow);
                        animManager.PlayAnimation(throwPresent);
                    }
                    else if (InputState.instance.IsPadButtonDown(PadButtons.B))
                    {
                        PresentManager.instance.AddPresent(PresentType.Red);
                        animManager.PlayAnimation(throwPresent);
                    }
                    else if (InputState.instance.IsPadButtonDown(PadButtons.A))
                    {
                        PresentManager.instance.AddPresent(PresentType.Green);
                        animManager.PlayAnimation(throwPresent);
                    }
                }
            }
            else
            {
                // Throws at most one present per frame. If several buttons are hit in the same
                // frame, A wins, then B, X and Y.
                if (InputState.instance.IsPadButtonHit(PadButtons.A))
                {
                    PresentManager.instance.AddPresent(PresentType.Green);
                    animManager.PlayAnimation(throwPresent);
                }
                else if (InputState.instance.IsPadButtonHit(PadButtons.B))
                {
                    PresentManager.instance.AddPresent(PresentType.Red);
                    animManager.PlayAnimation(throwPresent);
                }
                else if (InputState.instance.IsPadButtonHit(PadButtons.X))
                {
                    PresentManager.instance.AddPresent(PresentType.Blue);
                    animManager.PlayAnimation(throwPresent);
                }
                else if (InputState.instance.IsPadButtonHit(PadButtons.Y))
                {
                    PresentManager.instance.AddPresent(PresentType.Yellow);
                    animManager.PlayAnimation(throwPresent);
                }
            }
            // LB flips the spotlight on any difficulty, overriding the Easy-only default.
            if (InputState.instance.IsPadButtonHit(PadButtons.LB))
            {
                showSpotlight = !showSpotlight;
            }

            base.Update(gameTime); 
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            animManager.Draw(gameTime, spriteBatch, position, SpriteEffects.None, 0f);
                        
            if (showSpotlight)
            {
                // Drawn after Santa at the origin, so the overlay covers the whole scene drawn so
                // far.
                spriteBatch.Draw(spotlight, Vector2.Zero, Color.White);
            }

            base.Draw(gameTime, spriteBatch);
        }
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery {
    
    /// <summary>
    /// Manages the creation of the different coloured presents.
    /// </summary>
    public class PresentManager {
        public static PresentManager instance;

        ContentManager content;
        Texture2D greenTex;
        Texture2D redTex;
        Texture2D blueTex;
        Texture2D yellowTex;

        float presentTimer;

        //Array of existing presents
        public List<Present> presentList = new List<Present>();

        /// <summary>
        /// Constructor that sets up the instance ready for use
        /// </summary>
        public PresentManager() {
            // Last constructed instance wins the static reference.
            instance = this;
        }

        /// <summary>
        /// Initialises all the present types ready to be created
        /// </summary>
        /// <param name="content">A reference to the XNA content manager</param>
        public void Initialise(ContentManager content)
        {
            greenTex = content.Load<Texture2D>("Entities/Presents/Present_G");
            redTex = content.Load<Texture2D>("Entities/Presents/Present_R");
            blueTex = content.Load<Texture2D>("Entities/Presents/Present_B");
            yellowTex = content.Load<Texture2D>("Entities/Presents/Present_Y");
            this.content = content;
        }        
        
        /// <summary>
        /// Updates all the created presents by calling there update and deleting ones thats have past lifeTime
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime) {
            // Counts down the spawn cooldown and clamps at zero so AddPresent's exact test for 0
            // can succeed.
            presentTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (presentTimer < 0)
            {
                presentTimer = 0;
            }

            // Removing inside a forward index loop shifts the next item into slot i, so it is not
            // checked until the next update.
            for (int i = 0; i < presentList.Count; i++) {
                if (!presentList[i].active) {
                    // The slot is nulled before Remove, so Remove looks for the first null entry
                    // rather than the present.
                    presentList[i] = null;
                    presentList.Remove(presentList[i]);
                }
            }

            foreach (Present p in presentList) {
                p.Update(gameTime);
            }

        }


        /// <summary>
        /// Creates a new present (if less than maximum), assigns the texture and adds it to the array
        /// </summary>
        /// <param name="presentType">What colour you want the new present to be</param>
        public void AddPresent(PresentType presentType) {
            // At most 10 presents, and at most one every 0.08 seconds; other requests are silently
            // dropped.
            if (presentList.Count < 10 && presentTimer == 0)
            {
                Present present = new Present();
                present.Initialise(content);
                // An unlisted type leaves the present without a texture but it is still added.
                switch (presentType)
                {
                    case PresentType.Green:
                        present.SetTexture(greenTex, presentType);
                        break;
                    case PresentType.Red:
                        present.SetTexture(redTex, presentType);
                        break;
                    case PresentType.Blue:
                        present.SetTexture(blueTex, presentType);
                        break;
                    case PresentType.Yellow:
                        present.SetTexture(yellowTex, presentType);
                        break;
                }
                presentTimer = 0.08f;

                presentList.Add(present);
            }
        }

        /// <summary>
        /// The Draw method, in charge of calling the drawing of all on screen presents
        /// </summary>
        /// <param name="gameTime">A handle to the game time</param>
        /// <param name="spriteBatch">A handle to the spribatch of the game</param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Present p in presentList)
            {
                p.Draw(gameTime, spriteBatch);
            }
        }          
    }
}

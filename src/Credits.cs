/*
 * Scrolls a fixed list of credit lines up the screen over a background, then flags completion for
 * whoever owns it. Initialize loads the textures and font and fills the list, Update moves the
 * shared scroll offset upward each frame, and Draw lays out every line relative to that offset.
 * Completion takes two Update calls: one sets creditsComplete once the offset passes its limit,
 * and the next sets isFinished. Reset restores the start offset so the roll can replay without
 * reloading content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    internal class Credits : GameComponent
    {
        //Handle to the gaem input manager
        private InputState inputHandler;
        private GameServiceContainer services;
        private ContentManager content;
        public ContentManager Content
        {
            get { return content; }
        }

        private Texture2D bgImage;
        private Texture2D bgImage2;
        private Texture2D lineImage;

        private SpriteFont font;
        /// <summary>
        /// Screen y of the first list entry; each later entry sits 50 pixels lower, and the value
        /// only decreases while scrolling.
        /// </summary>
        private float creditPos;
        private bool creditsComplete;
        /// <summary>
        /// Set one Update after creditsComplete and cleared only by Reset; the owner reads this to
        /// leave the credits.
        /// </summary>
        public bool isFinished;

        /// <summary>
        /// Entries beginning with "&lt;T&gt;" are headings; a single space is a blank spacer row
        /// that still takes a 50-pixel slot.
        /// </summary>
        private List<string> creditList = new List<string>();        

        public Credits(Game game, GameServiceContainer serv)
            : base(game)
        {
            inputHandler = InputState.instance;
            services = serv;
            content = new ContentManager(serv, "Content");
        }

        public override void Initialize()
        {
            bgImage = Content.Load<Texture2D>("Menu/Credits");//start menu
            bgImage2 = Content.Load<Texture2D>("Menu/Credits2");
            lineImage = Content.Load<Texture2D>("Interface/WhitePixel");
            font = Content.Load<SpriteFont>("Fonts/HudFont");
            // Same start value that Reset uses, so a first run and a replay begin at the same
            // offset.
            creditPos = 720;

            // The list is never cleared, so calling Initialize again would append these entries a
            // second time.
            creditList.Add("<T>The Flight Before Christmas");
            creditList.Add(" ");
            creditList.Add(" ");
            creditList.Add("A Pinecone Studio");
            creditList.Add("Production");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Programming:");
            creditList.Add(" ");
            creditList.Add("Alex Morgan");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Art:");
            creditList.Add(" ");
            creditList.Add("Sam Turner");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Concept Design:");
            creditList.Add(" ");
            creditList.Add("Alex Morgan");
            creditList.Add("Sam Turner");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Music:");
            creditList.Add(" ");
            creditList.Add("Jordan Blake");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Competition To Name The Game:");
            creditList.Add(" ");
            creditList.Add("<T>Winner");
            creditList.Add(" ");
            creditList.Add("snowfox");
            creditList.Add(" ");
            creditList.Add("<T>Runners Up");
            creditList.Add(" ");
            creditList.Add("quietowl");
            creditList.Add("bluekettle");
            creditList.Add("redlantern");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("<T>Special Thanks:");
            creditList.Add(" ");
            creditList.Add("Chris Dalton");
            creditList.Add(" ");
            creditList.Add(" ");

            creditList.Add("(C) Pinecone Studio 2009.");

            base.Initialize();
        }
        
        /// <summary>
        /// Restores the scroll state only; the list and loaded content are kept.
        /// </summary>
        public void Reset()
        {
            isFinished = false;
            creditsComplete = false;
            creditPos = 720;
        }
        public override void Update(GameTime gameTime)
        {
            // Elapsed time is in milliseconds, so the factors below are pixels per millisecond:
            // 0.05 gives 50 pixels per second, and 0.3 with A held gives 300.
            float dt = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (!creditsComplete)
            {
                if (InputState.instance.IsPadButtonDown(PadButtons.A))
                {
                    creditPos -= dt * 0.3f;
                }
                else
                {
                    creditPos -= dt * 0.05f;
                }

                // With 47 entries the last one sits at creditPos + 2300, so at -2300 it is centred
                // on y = 0. From 720 that is 3020 pixels, about 60 seconds without A held.
                if (creditPos <= -2300)
                {
                    creditsComplete = true;
                }
            }
            else
            {
                // Reached on the Update after completion, so the owner sees isFinished one frame
                // after the scroll stops.
                isFinished = true;
            }
            
            base.Update(gameTime);
        }

        /// <summary>
        /// Expects sb to be between Begin and End; it draws but never begins or ends the batch.
        /// </summary>
        public void Draw(GameTime gt, SpriteBatch sb)
        {
            sb.Draw(bgImage, new Vector2(0, 0), Color.White);

            for (int i = 0; i < creditList.Count; i++)
            {
                bool isHeading = false;
                string text = creditList[i];

                // Contains matches the marker anywhere, but Substring always drops the first three
                // characters, so headings rely on the marker being at the start, e.g. "<T>Art:"
                // becomes "Art:".
                if (creditList[i].Contains("<T>"))
                {
                    isHeading = true;
                    text = creditList[i].Substring(3, creditList[i].Length -3);
                }

                Vector2 textSize = font.MeasureString(text);

                // Centres each line on x = 640 and on its own slot vertically; entry 3 with
                // creditPos at 720 is centred at y 870.
                Vector2 drawPos = new Vector2(640, (creditPos + 50 * i)) - textSize / 2;
                // Black copy first, then white 2 pixels up and left, so the black shows as a drop
                // shadow.
                sb.DrawString(font, text, drawPos, Color.Black);
                sb.DrawString(font, text, drawPos - new Vector2(2, 2), Color.White);

                if (isHeading)
                {
                    // The underline starts 40 pixels below the text's top-left, is scaled by the
                    // measured text width and 5 vertically, and gets the same shadow offset as the
                    // text.
                    Vector2 linePos = drawPos + new Vector2(0, 40);
                    Vector2 lineShadow = linePos + new Vector2(-2, -2);
                    sb.Draw(lineImage, linePos, null, Color.Black, 0f, Vector2.Zero, new Vector2(textSize.X, 5), SpriteEffects.None, 0);
                    sb.Draw(lineImage, lineShadow, null, Color.White, 0f, Vector2.Zero, new Vector2(textSize.X, 5), SpriteEffects.None, 0);
                }
            }

            // Drawn after the text so this second image sits over the scrolling lines.
            sb.Draw(bgImage2, new Vector2(0, 0), Color.White);
        }        
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// The pause menu that can be invoked while playing the game
    /// </summary>
    class PauseMenu : GameComponent
    {
        //Handle to the gaem input manager
        private InputState inputHandler;
        /// <summary>
        /// Same per-screen ContentManager arrangement as the other menus.
        /// </summary>
        private GameServiceContainer services;
        private ContentManager content;
        public ContentManager Content
        {
            get { return content; }
        }

        /// <summary>
        /// Relies on the enum values of Resume and Quit being adjacent and in that order for ++ and
        /// -- to step between them.
        /// </summary>
        public EPauseMenuItems currentSelection;

        private Texture2D bgImage;
        private Texture2D cursor;

        private SpriteFont font;
        private SpriteFont font2;

        /// <summary>
        /// Set but never cleared here, so the owner must reset it after acting on it.
        /// </summary>
        public bool hasSelectedItem;

        private bool moveDown = false;
        private bool prevMoveDown = false;

        private bool moveUp = false;
        private bool prevMoveUp = false;

        private Vector2 resumeTextSize;
        private Vector2 quitTextSize;

        public PauseMenu(Game game, GameServiceContainer serv)
            : base(game)
        {
            inputHandler = InputState.instance;
            services = serv;
            content = new ContentManager(serv, "Content");
        }

        public override void Initialize()
        {            
            //Load assets
            bgImage = Content.Load<Texture2D>("Menu/PauseMenu");
            cursor = Content.Load<Texture2D>("Entities/Presents/Present_G");
            font = Content.Load<SpriteFont>("Fonts/MenuFont");
            font2 = Content.Load<SpriteFont>("Fonts/MenuFontLarge");

            // Measured once so each option can be centred on its anchor point.
            resumeTextSize = font.MeasureString("Resume Game");
            quitTextSize = font.MeasureString("Quit To Main Menu");

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            //Logic for the different buttons. We need to track the previous value so we can see if it has been let go and is now being pressed. This makes it so
            //the user isn't rapidly scrolling through the menu
            if ((inputHandler.IsPadButtonHit(PadButtons.A)))
                hasSelectedItem = true;

            // The stick counts as a press past half deflection; the D-pad counts on a hit.
            if ((inputHandler.IsPadButtonHit(PadButtons.DPadDown)) || (inputHandler.GetAnalogueStick(PadButtons.LeftStick).Y <= -0.5))
                moveDown = true;

            if ((inputHandler.IsPadButtonHit(PadButtons.DPadUp)) || (inputHandler.GetAnalogueStick(PadButtons.LeftStick).Y >= 0.5))
                moveUp = true;

            // Acts only on the frame the direction starts, so a held stick moves one item, not one
            // per frame.
            if (moveDown == true && prevMoveDown == false)
            {
                // Clamped at both ends rather than wrapping round.
                if (currentSelection != EPauseMenuItems.Quit)
                {
                    currentSelection++;
                }

            }
            else if (moveUp == true && prevMoveUp == false)
            {
                if (currentSelection != EPauseMenuItems.Resume)
                {
                    currentSelection--;
                }
            }

            //Reset all the booleans
            prevMoveDown = moveDown;
            prevMoveUp = moveUp;

            // Cleared every frame so the flags reflect only this frame's input.
            moveUp = false;
            moveDown = false;

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the paused menu text to the screen
        /// </summary>
        /// <param name="gt"></param>
        /// <param name="sb"></param>
        public void Draw(GameTime gt, SpriteBatch sb)
        {
            sb.Draw(bgImage, new Vector2(0, 0), Color.White);
            sb.DrawString(font2, "Paused", new Vector2(750, 325), Color.White);
            sb.DrawString(font, "Resume Game", new Vector2(490, 350)-resumeTextSize/2, Color.White);
            sb.DrawString(font, "Quit To Main Menu", new Vector2(490, 400)-quitTextSize/2, Color.White);

            Vector2 drawPresentPosLeft = Vector2.Zero;
            Vector2 drawPresentPosRight = Vector2.Zero;

            //Depending on the current selection we need to mark where the selection indicator should be drawn
            switch (currentSelection)
            {
                case EPauseMenuItems.Resume:
                    // Places the cursor on both sides of the option, 80 pixels from its centre for
                    // the shorter Resume text.
                    drawPresentPosLeft = new Vector2(490, 350) - new Vector2(80 + cursor.Width, (cursor.Height / 2));
                    drawPresentPosRight = new Vector2(490, 350) + new Vector2(80, (-cursor.Height / 2));
                    break;
                case EPauseMenuItems.Quit:
                    // Wider gap of 110 pixels to clear the longer Quit text.
                    drawPresentPosLeft = new Vector2(490, 400) - new Vector2(110 + cursor.Width, (cursor.Height / 2));
                    drawPresentPosRight = new Vector2(490, 400) + new Vector2(110, (-cursor.Height / 2));
                    break;

            }

            //Now we draw it passing in its position depending on the level of text chosen above
            sb.Draw(cursor, drawPresentPosLeft, Color.White);
            sb.Draw(cursor, drawPresentPosRight, Color.White);
        }        
    }
}

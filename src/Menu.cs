/*
 * Runs the front end: a Press Start screen, then a main menu, a difficulty picker and a tutorial
 * image. Update first waits for Start on any of the four pads and ties all later input to that
 * pad. After that it turns D-pad and left-stick input into one-step moves, using current and
 * previous direction flags. It moves either currentSelection or gd depending on which screen is
 * showing, and it respects trial mode and the unlocked difficulties held by HighScores. Draw reads
 * the same flags and selections to render the matching screen. The screen flags and
 * hasSelectedItem are public, so code outside this class switches screens and acts on selections.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace XmasDelivery
{
    class Menu : GameComponent
    {
        /// <summary>
        /// The shared input singleton. Once Start is pressed, it reports input only from the pad
        /// chosen in Update.
        /// </summary>
        InputState inputHandler;
        GameServiceContainer services;
        /// <summary>
        /// A separate ContentManager rooted at "Content" and built from the services passed in. The
        /// menu's textures and fonts load through this instance.
        /// </summary>
        ContentManager content;

        public ContentManager Content
        {
            get
            {
                return content;
            }
        }
        /// <summary>
        /// The highlighted main-menu row. It moves by adding or subtracting 1, so the order of the
        /// EMenuItems values sets the order the rows are visited in.
        /// </summary>
        public EMenuItems currentSelection;

        Texture2D bgImage;
        Texture2D cursor;
        SpriteFont font;
        SpriteFont font2;
        SpriteFont font3;
        SpriteFont font4;

        /// <summary>
        /// Set when A is hit on any screen after Start, including the difficulty and tutorial
        /// screens. This class never clears it, so it stays true until outside code resets it.
        /// </summary>
        public bool hasSelectedItem;
        /// <summary>
        /// Stays false until some pad presses Start. Until then Update ignores menu input and Draw
        /// shows only the prompt.
        /// </summary>
        public bool hasPressedStart;
        /// <summary>
        /// The highlighted difficulty. Update moves it by one step and pulls it back off locked
        /// levels.
        /// </summary>
        public GameDifficulty gd;
        /// <summary>
        /// This flag and inTutorial are set from outside the class. They choose which screen Update
        /// navigates and Draw renders. In Draw the tutorial takes precedence.
        /// </summary>
        public bool selectingDifficulty;
        public bool inTutorial;
        Texture2D tutorialTex;

        /// <summary>
        /// Each direction has a flag set from this frame's input and a prev flag holding last
        /// frame's value. A move happens only on a false-to-true change, so a stick held past the
        /// 0.5 threshold steps once rather than every frame.
        /// </summary>
        bool moveDown;
        bool prevMoveDown;
        bool moveUp;
        bool prevMoveUp;
        bool moveLeft;
        bool prevMoveLeft;
        bool moveRight;
        bool prevMoveRight;

        /// <summary>
        /// Measured once in Initialize with the same font Draw uses. Draw subtracts half of each
        /// size from a point, which centres that label on the point.
        /// </summary>
        Vector2 setupTextSize;
        Vector2 creditsTextSize;
        Vector2 quitTextSize;
        Vector2 purchaseTextSize;
        Vector2 easyTextSize;
        Vector2 mediumTextSize;
        Vector2 hardTextSize;
        Vector2 mediumTextSize2;
        Vector2 hardTextSize2;
        Vector2 selectDiffTextSize;
        Vector2 howToTextSize;

        public Menu(Game game, GameServiceContainer serv) : base(game)
        {
            inputHandler = InputState.instance;
            services = serv;
            content = new ContentManager(serv, "Content");
        }

        public override void Initialize()
        {
            // Must run before the first Draw, which needs these textures, fonts and sizes.
            bgImage = Content.Load<Texture2D>("Menu/MainMenu");
            cursor = Content.Load<Texture2D>("Entities/Presents/Present_G");
            font = Content.Load<SpriteFont>("Fonts/MenuFont");
            font2 = Content.Load<SpriteFont>("Fonts/MenuFontLarge");
            font3 = Content.Load<SpriteFont>("Fonts/MenuFontLarge2");
            font4 = Content.Load<SpriteFont>("Fonts/MenuFontLarge3");
            tutorialTex = Content.Load<Texture2D>("Menu/How_To_Play");
            setupTextSize = font.MeasureString("Start Game");
            howToTextSize = font.MeasureString("How To Play");
            creditsTextSize = font.MeasureString("Credits");
            quitTextSize = font.MeasureString("Quit Game");
            purchaseTextSize = font.MeasureString("Buy Full Version");
            easyTextSize = font.MeasureString("Easy");
            mediumTextSize = font.MeasureString("Medium");
            hardTextSize = font.MeasureString("Hard");
            mediumTextSize2 = font.MeasureString("Medium - Locked");
            hardTextSize2 = font.MeasureString("Hard - Locked");
            selectDiffTextSize = font.MeasureString("Select Difficulty:");
            
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // No player index is chosen yet, so every pad is polled.
            if (!hasPressedStart)
            {
                
                //Look for any Start Button presses
                for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
                {
                    // Reads GamePad directly for each index, so a held Start counts as well as a
                    // fresh press. The loop breaks at the first match, so the lowest-numbered pad
                    // wins if several press Start in the same frame.
                    if (GamePad.GetState(playerIndex).Buttons.Start == ButtonState.Pressed)
                    {
                        //All future input will come from this player.  Any other connected controllers will be ignored.
                        InputState.instance.SetPlayerIndex(playerIndex);
                        // Storage device selection starts in the same frame the pad is chosen. The
                        // menu becomes active on the next Update.
                        HighScores.instance.SelectStorageDevice();
                        hasPressedStart = true;
                        break;
                    }

                }
            }
            else
            {
                if (inputHandler.IsPadButtonHit(PadButtons.A))
                {
                    hasSelectedItem = true;
                }
                // A D-pad hit or a left-stick deflection of 0.5 or more sets the flag. The stick
                // is a held value, so the prev flags turn it into a single step. Left and right
                // are tracked the same way.
                if (inputHandler.IsPadButtonHit(PadButtons.DPadDown) || inputHandler.GetAnalogueStick(PadButtons.LeftStick).Y <= -0.5)
                {
                    moveDown = true;
                }
                if (inputHandler.IsPadButtonHit(PadButtons.DPadLeft) || inputHandler.GetAnalogueStick(PadButtons.LeftStick).X <= -0.5)
                {
                    moveLeft = true;
                }
                if (inputHandler.IsPadButtonHit(PadButtons.DPadRight) || inputHandler.GetAnalogueStick(PadButtons.LeftStick).X >= 0.5)
                {
                    moveRight = true;
                }
                if (inputHandler.IsPadButtonHit(PadButtons.DPadUp) || inputHandler.GetAnalogueStick(PadButtons.LeftStick).Y >= 0.5)
                {
                    moveUp = true;
                }
                // Main menu navigation. Down takes priority over Up when both are fresh in the
                // same frame.
                if (!selectingDifficulty && !inTutorial)
                {
                    if (moveDown && !prevMoveDown)
                    {
                        // Trial mode draws an extra Purchase row, so the walk stops at Purchase
                        // there and at Quit otherwise.
                        if (HighScores.instance.isInTrialMode)
                        {
                            //If the current option is not Buy Full Version, then increment the selection
                            if (currentSelection != EMenuItems.Purchase)
                            {
                                currentSelection += 1;
                            }
                        }
                        else
                        {
                            if (currentSelection != EMenuItems.Quit)
                            {
                                currentSelection += 1;
                            }
                        }
                    }
                    else if (moveUp && !prevMoveUp)
                    {
                        // Start is the top row, so Up stops there.
                        if (currentSelection != EMenuItems.Start)
                        {
                            currentSelection -= 1;
                        }
                    }
                }
                else if (selectingDifficulty && !inTutorial)
                {
                    if (moveDown && !prevMoveDown)
                    {
                        if (!HighScores.instance.isInTrialMode)
                        {
                            if (gd != GameDifficulty.Hard)
                            {
                                // Steps one level down, then undoes the step if that level is
                                // locked. Example: at Easy with Medium locked, gd becomes Medium
                                // and is set back to Easy. With Medium unlocked and Hard locked,
                                // the step from Medium to Hard is undone back to Medium. A locked
                                // Medium also blocks reaching Hard.
                                gd += 1;
                                if (gd == GameDifficulty.Medium && !HighScores.instance.mediumUnlocked)
                                {
                                    gd -= 1;
                                }
                                else if (gd == GameDifficulty.Hard && !HighScores.instance.hardUnlocked)
                                {
                                    gd -= 1;
                                }
                            }
                        }
                    }
                    else if (moveUp && !prevMoveUp && !HighScores.instance.isInTrialMode)
                    {
                        // Up stops only at Easy and does no lock check.
                        if (gd != GameDifficulty.Easy)
                        {
                            gd -= 1;
                        }
                    }

                }

                // Saves this frame's flags for next frame's edge test, then clears them so each
                // frame starts from fresh input. Without the clear, a direction would stay set and
                // never produce another false-to-true change.
                prevMoveDown = moveDown;
                prevMoveUp = moveUp;
                prevMoveLeft = moveLeft;
                prevMoveRight = moveRight;

                moveUp = false;
                moveDown = false;
                moveLeft = false;
                moveRight = false;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is not an override, because GameComponent has no Draw, so it runs only when called
        /// directly. SpriteBatch requires sb to be between Begin and End.
        /// </summary>
        public void Draw(GameTime gt, SpriteBatch sb)
        {
            // The background is drawn first so every later label and icon lies on top of it.
            sb.Draw(bgImage, new Vector2(0, 0), Color.White);

            // The screens nest in this order: Press Start, then tutorial, then main menu or
            // difficulty picker.
            if (hasPressedStart)
            {
                if (!inTutorial)
                {
                    if (!selectingDifficulty)
                    {
                        sb.DrawString(font3, "Main Menu", new Vector2(550,510), Color.White);

                        if (!HighScores.instance.isInTrialMode)
                        {
                            // The full version has four rows, 40 px apart, each centred on x 260.
                            sb.DrawString(font, "Start Game", new Vector2(260, 490) - setupTextSize / 2, Color.White);
                            sb.DrawString(font, "How To Play", new Vector2(260, 530) - howToTextSize / 2, Color.White);
                            sb.DrawString(font, "Credits", new Vector2(260, 570) - creditsTextSize / 2, Color.White);
                            sb.DrawString(font, "Quit Game", new Vector2(260, 610) - quitTextSize / 2, Color.White);

                            // The cursor is two present icons flanking the label. The left icon is
                            // placed at centre minus (offset + width, height/2), so its right edge
                            // sits offset px left of the centre. The right icon starts offset px
                            // right of the centre. For Start, with offset 70, the icons end at x
                            // 190 and begin at x 330, both vertically centred on y 490.
                            Vector2 cursorPos = Vector2.Zero;
                            Vector2 cursorPos2 = Vector2.Zero;

                            switch (currentSelection)
                            {
                                case EMenuItems.Start:
                                    cursorPos = new Vector2(260, 490) - (new Vector2(70 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 490) + (new Vector2(70, -cursor.Height / 2));
                                    break;
                                case EMenuItems.HowToPlay:
                                    cursorPos = new Vector2(260, 530) - (new Vector2(80 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 530) + (new Vector2(80, -cursor.Height / 2));
                                    break;
                                case EMenuItems.Credits:
                                    cursorPos = new Vector2(260, 570) - (new Vector2(60 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 570) + (new Vector2(60, -cursor.Height / 2));
                                    break;
                                case EMenuItems.Quit:
                                    cursorPos = new Vector2(260, 610) - (new Vector2(70 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 610) + (new Vector2(70, -cursor.Height / 2));
                                    break;
                            }

                            sb.Draw(cursor, cursorPos, Color.White);
                            sb.Draw(cursor, cursorPos2, Color.White);
                        }
                        else
                        {
                            // Trial mode adds a fifth row, so the rows are 30 px apart and still
                            // fit between y 490 and 610.
                            sb.DrawString(font, "Start Game", new Vector2(260, 490) - setupTextSize / 2, Color.White);
                            sb.DrawString(font, "How To Play", new Vector2(260, 520) - howToTextSize / 2, Color.White);
                            sb.DrawString(font, "Credits", new Vector2(260, 550) - creditsTextSize / 2, Color.White);
                            sb.DrawString(font, "Quit Game", new Vector2(260, 580) - quitTextSize / 2, Color.White);

                            sb.DrawString(font, "Buy Full Version", new Vector2(260, 610) - purchaseTextSize / 2, Color.White);
                            Vector2 cursorPos = Vector2.Zero;
                            Vector2 cursorPos2 = Vector2.Zero;

                            switch (currentSelection)
                            {
                                case EMenuItems.Start:
                                    cursorPos = new Vector2(260, 490) - (new Vector2(70 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 490) + (new Vector2(70, -cursor.Height / 2));
                                    break;
                                case EMenuItems.HowToPlay:
                                    cursorPos = new Vector2(260, 520) - (new Vector2(80 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 520) + (new Vector2(80, -cursor.Height / 2));
                                    break;
                                case EMenuItems.Credits:
                                    cursorPos = new Vector2(260, 550) - (new Vector2(60 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 550) + (new Vector2(60, -cursor.Height / 2));
                                    break;
                                case EMenuItems.Quit:
                                    cursorPos = new Vector2(260, 580) - (new Vector2(80 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 580) + (new Vector2(80, -cursor.Height / 2));
                                    break;
                                case EMenuItems.Purchase:
                                    cursorPos = new Vector2(260, 610) - (new Vector2(90 + cursor.Width, cursor.Height / 2));
                                    cursorPos2 = new Vector2(260, 610) + (new Vector2(90, -cursor.Height / 2));
                                    break;
                            }

                            sb.Draw(cursor, cursorPos, Color.White);
                            sb.Draw(cursor, cursorPos2, Color.White);
                        }
                    }
                    else
                    {
                        sb.DrawString(font2, "Select Difficulty", new Vector2(550, 510), Color.White);

                        if (!HighScores.instance.isInTrialMode)
                        {
                            // Only the first locked level gets a hint: Medium's while Medium is
                            // locked, otherwise Hard's. No hint appears once both are unlocked.
                            if (!HighScores.instance.mediumUnlocked)
                            {
                                sb.DrawString(font4, "Unlock Medium By Scoring 15,000 points on Easy", new Vector2(480, 590), Color.White);
                            }
                            else if (!HighScores.instance.hardUnlocked)
                            {
                                sb.DrawString(font4, "Unlock Hard By Scoring 15,000 points on Medium", new Vector2(480, 590), Color.White);
                            }
                        }
                        else
                        {
                            sb.DrawString(font4, "Higher Difficulties Not Available In Trial Mode", new Vector2(490, 590), Color.White);
                        }
                        sb.DrawString(font, "Easy", new Vector2(260, 510) - easyTextSize / 2, Color.White);

                        // Locked levels are drawn gray with a "- Locked" suffix. In trial mode
                        // both higher levels are always shown locked.
                        if (!HighScores.instance.isInTrialMode)
                        {
                            if (HighScores.instance.mediumUnlocked)
                            {
                                sb.DrawString(font, "Medium", new Vector2(260, 550) - mediumTextSize / 2, Color.White);
                            }
                            else
                            {
                                sb.DrawString(font, "Medium - Locked", new Vector2(260, 550) - mediumTextSize2 / 2, Color.Gray);
                            }
                            if (HighScores.instance.hardUnlocked)
                            {
                                sb.DrawString(font, "Hard", new Vector2(260, 590) - hardTextSize / 2, Color.White);
                            }
                            else
                            {
                                sb.DrawString(font, "Hard - Locked", new Vector2(260, 590) - hardTextSize2 / 2, Color.Gray);
                            }
                        }
                        else
                        {
                            sb.DrawString(font, "Medium - Locked", new Vector2(260, 550) - mediumTextSize2 / 2, Color.Gray);
                            sb.DrawString(font, "Hard - Locked", new Vector2(260, 590) - hardTextSize2 / 2, Color.Gray);
                        }

                        Vector2 cursorPos = Vector2.Zero;
                        Vector2 cursorPos2 = Vector2.Zero;

                        // Uses the same flanking cursor as the main menu, with a fixed 50 px
                        // offset for every level.
                        switch (gd)
                        {
                            case GameDifficulty.Easy:
                                cursorPos = new Vector2(260, 510) - (new Vector2(50 + cursor.Width, cursor.Height / 2));
                                cursorPos2 = new Vector2(260, 510) + (new Vector2(50, -cursor.Height / 2));
                                break;
                            case GameDifficulty.Medium:
                                cursorPos = new Vector2(260, 550) - (new Vector2(50 + cursor.Width, cursor.Height / 2));
                                cursorPos2 = new Vector2(260, 550) + (new Vector2(50, -cursor.Height / 2));
                                break;
                            case GameDifficulty.Hard:
                                cursorPos = new Vector2(260, 590) - (new Vector2(50 + cursor.Width, cursor.Height / 2));
                                cursorPos2 = new Vector2(260, 590) + (new Vector2(50, -cursor.Height / 2));
                                break;
                        }

                        sb.Draw(cursor, cursorPos, Color.White);
                        sb.Draw(cursor, cursorPos2, Color.White);
                    }
                }
                else
                {
                    // The tutorial image is drawn at the origin over the background and replaces
                    // the menu entirely.
                    sb.Draw(tutorialTex, Vector2.Zero, Color.White);
                }
            }
            else
            {
                // Shown until a pad presses Start.
                sb.DrawString(font2, "Press Start", new Vector2(550, 510), Color.Red);
            }
        }
    }
}

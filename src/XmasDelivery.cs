/*
 * Runs the game's frame loop as a state machine over GameState. Each Update first refreshes input
 * and sound. It then advances only the current screen and reads the flags that screen raises (a
 * finished splash or credits, a chosen menu or pause item, an expired round) to pick the next
 * state, clearing selection flags once they are read. Draw clears to black and draws the same
 * state's screen inside one SpriteBatch Begin/End pair, with the pause menu laid over the world.
 * In this class a World is built only by StartRound, so world is null until the first round
 * starts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace XmasDelivery
{
    /// <summary>
    /// The game: creates the screens, updates the input once a frame and moves between the screens
    /// by GameState. Only the current state's screen is updated and drawn.
    /// </summary>
    internal class XmasDelivery : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Nothing assigns this before the first Update, so the game opens on the enum's zero
        /// value, which the flow tests expect to be SplashMenu.
        /// </summary>
        public GameState currentState;
        /// <summary>
        /// Only read in the World state. Start sets it during a round, and any pause-menu choice or
        /// StartRound clears it.
        /// </summary>
        public bool paused;

        public InputState inputState;
        public SoundManager soundManager;
        public HighScores highScores;
        public GameManager gameManager;
        public SplashMenu splashMenu;
        public Menu menu;
        public Credits credits;
        public PauseMenu pauseMenu;
        public StatsScreen statsScreen;
        public World world;

        public XmasDelivery()
        {
            graphics = new GraphicsDeviceManager(this);
            // The flow tests check that the device really presents at this 1280 by 720 size.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // The screens take InputState.instance in their constructors, so it comes first.
            inputState = new InputState(this);
            soundManager = new SoundManager(this, Services);
            soundManager.Initialize();
            highScores = new HighScores();
            gameManager = new GameManager();
            gameManager.Initialise(Content);

            splashMenu = new SplashMenu(this, Services);
            splashMenu.Initialize();
            menu = new Menu(this, Services);
            menu.Initialize();
            credits = new Credits(this, Services);
            credits.Initialize();
            pauseMenu = new PauseMenu(this, Services);
            pauseMenu.Initialize();
            statsScreen = new StatsScreen(this, Services);
            statsScreen.Initialize();

            // XNA's base.Initialize calls LoadContent, so spriteBatch exists before the first
            // Update or Draw.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void Update(GameTime gameTime)
        {
            // Input is read first so that every screen this frame sees the same pad state, and
            // IsPadButtonHit below reports this frame's presses.
            inputState.Update(gameTime);
            soundManager.Update(gameTime);

            switch (currentState)
            {
                case GameState.SplashMenu:
                    splashMenu.Update(gameTime);
                    // No code in this class moves back to SplashMenu, so the splash plays only
                    // once, at start-up.
                    if (splashMenu.currentStage == SplashStage.EndSplash)
                        currentState = GameState.MainMenu;
                    break;

                case GameState.MainMenu:
                    menu.Update(gameTime);
                    if (menu.hasSelectedItem)
                    {
                        // The flag is cleared before acting on it; left set, the same choice would
                        // be handled again every frame.
                        menu.hasSelectedItem = false;
                        SelectMenuItem();
                    }
                    break;

                case GameState.Credits:
                    credits.Update(gameTime);
                    // SelectMenuItem calls credits.Reset before entering this state, so a finished
                    // flag left from an earlier viewing cannot send the game straight back.
                    if (credits.isFinished)
                        currentState = GameState.MainMenu;
                    break;

                case GameState.World:
                    if (paused)
                    {
                        pauseMenu.Update(gameTime);
                        if (pauseMenu.hasSelectedItem)
                        {
                            pauseMenu.hasSelectedItem = false;
                            // Any pause choice unpauses, but only Quit leaves the round. Resume
                            // just lets world.Update run again on the next unpaused frame.
                            paused = false;
                            if (pauseMenu.currentSelection == EPauseMenuItems.Quit)
                                currentState = GameState.MainMenu;
                        }
                    }
                    else if (inputState.IsPadButtonHit(PadButtons.Start))
                    {
                        // The world is not updated on the frame Start is hit. Resume is
                        // preselected so the pause menu always opens on it.
                        paused = true;
                        pauseMenu.currentSelection = EPauseMenuItems.Resume;
                    }
                    else
                    {
                        world.Update(gameTime);
                        // The state changes on the same frame the timer is found at zero, so the
                        // score is added to the table only once per round.
                        if (world.roundOverTimer == 0)
                        {
                            highScores.AddScore(gameManager.currentDifficulty, gameManager.totalScore);
                            currentState = GameState.StatsScreen;
                        }
                    }
                    break;

                case GameState.StatsScreen:
                    statsScreen.Update(gameTime);
                    // The difficulty list needs no reset here because StartRound already closed
                    // it.
                    if (inputState.IsPadButtonHit(PadButtons.A))
                        currentState = GameState.MainMenu;
                    break;
            }

            base.Update(gameTime);
        }

        void SelectMenuItem()
        {
            // The checks run in this order: tutorial, then difficulty list, then main list. An A
            // press inside the tutorial only closes it and selects nothing else.
            if (menu.inTutorial)
            {
                menu.inTutorial = false;
            }
            else if (menu.selectingDifficulty)
            {
                StartRound(menu.gd);
            }
            else
            {
                switch (menu.currentSelection)
                {
                    case EMenuItems.Start:
                        // Start does not begin a round. It opens the difficulty list, and the next
                        // A press there reaches StartRound.
                        menu.selectingDifficulty = true;
                        break;
                    case EMenuItems.HowToPlay:
                        menu.inTutorial = true;
                        break;
                    case EMenuItems.Credits:
                        // Reset comes before the switch so the credits start from the top each
                        // time they are chosen.
                        credits.Reset();
                        currentState = GameState.Credits;
                        break;
                    case EMenuItems.Quit:
                        Exit();
                        break;
                    case EMenuItems.Purchase:
                        Guide.ShowMarketplace(inputState.playerIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// The difficulty is set before the World is initialised, since ChimneyManager and Player
        /// read it there. The menu opens on its list when the round is left.
        /// </summary>
        internal void StartRound(GameDifficulty difficulty)
        {
            gameManager.currentDifficulty = difficulty;
            gameManager.Reset();
            // Each round gets a fresh World built after the difficulty is set, so nothing from the
            // last round's world carries over.
            world = new World();
            world.Initialise(Content);
            menu.selectingDifficulty = false;
            paused = false;
            currentState = GameState.World;
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            switch (currentState)
            {
                case GameState.SplashMenu:
                    splashMenu.Draw(gameTime, spriteBatch);
                    break;
                case GameState.MainMenu:
                    menu.Draw(gameTime, spriteBatch);
                    break;
                case GameState.Credits:
                    credits.Draw(gameTime, spriteBatch);
                    break;
                case GameState.World:
                    world.Draw(gameTime, spriteBatch);
                    // The pause menu is drawn after the world in the same batch, so it lies on
                    // top.
                    if (paused)
                        pauseMenu.Draw(gameTime, spriteBatch);
                    break;
                case GameState.StatsScreen:
                    statsScreen.Draw(gameTime, spriteBatch);
                    break;
            }

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}

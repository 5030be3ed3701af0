/*
 * Runs the game as a five-phase state machine: splash (0), main menu (1), play (2), trophy room
 * (3) and help (4). Update asks only the current phase's object for a result code and maps it to
 * the next phase. Draw renders that same phase inside one SpriteBatch Begin/End pair, then handles
 * a controls overlay that Start or C opens over any phase except help. The overlay records the
 * phase it interrupted in PhaseShifter so that help can return there. Static fields hold save data
 * and flags that the other screens share.
 */
using System;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FrogSplash
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Save data shared across screens; ReadFile fills these through Config.ReadValues, and any
        /// field it does not set keeps these defaults, including one trophy slot for each of the 36
        /// entries.
        /// </summary>
        public static String strName = String.Empty;
        public static int nHighScore = 0;
        public static int nAllTimeScore = 0;
        public static int nTotals = 0;
        public static int nBombs = 0;
        public static int nGames = 0;
        public static int nContinue = 0;
        public static int[] nTrophy = new int[36];
        public static int LoggedIn = 0;
        /// <summary>
        /// Set to 1 by Splash after it has requested the storage location, so that request happens
        /// at most once.
        /// </summary>
        public static int GetStorage = 0;

        /// <summary>
        /// Set to 1 while the controls overlay is showing. Draw sets it on Start or C and clears it
        /// on A or B.
        /// </summary>
        public static int ControlTrigger = 0;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        private ContentManager contentManager;
        private HowToPlay mHowToPlay;
        /// <summary>
        /// Phase that was active when the overlay opened; help returns to it when it exits.
        /// </summary>
        private int PhaseShifter;
        private Splash m_objSplash = new Splash();
        private MainMenu m_objMainMenu = new MainMenu();
        private Play m_objPlay = new Play();
        private TrophyRoom m_objTrophy = new TrophyRoom();
        private Help m_objHelp = new Help();

        //Define Screen Variables
        private int m_nScreenWidth;
        private int m_nScreenHeight;
        //Define Game Phase
        private int m_nGamePhase;

        public Game1()
        {           
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Second content manager that the screens load from; each screen puts the "Content"
            // folder into its asset paths itself.
            contentManager = new ContentManager(Services);

            Components.Add(new GamerServicesComponent(this));

            graphics.PreparingDeviceSettings +=
           new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);
         }

        /// <summary>
        /// Picks the 1280x720 display mode if the default adapter lists one, and requests it full
        /// screen with that mode's surface format. When several formats share that size, the last
        /// one listed wins; when none match, the device settings stay as they were.
        /// </summary>
        void graphics_PreparingDeviceSettings(object sender,
              PreparingDeviceSettingsEventArgs e)
        {
            //Get a reference to the default Graphics adapter
            //and find the supported resolutions.
            foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                if (dm.Width == 1280 && dm.Height == 720)
                {
                    //match to the desired aspect ratio. Set the graphics
                    //Mode parameters back to the graphics device so it can initialize
                    //to that new state.
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat = dm.Format;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = dm.Height;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = dm.Width;
                    e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen = true;
                }
            } 
        } 

        protected override void Initialize()
        {
            base.Initialize();
            IsMouseVisible = false;
        }

        protected override void LoadContent()
        {
            IsMouseVisible = false;
           
            // The overlay is laid out against a fixed 1280x720 area, matching the back buffer
            // requested above.
            Viewport mViewport = new Viewport();
            mViewport.X = 0;
            mViewport.Y = 0;
            mViewport.Width = 1280;
            mViewport.Height = 720;
            mHowToPlay = new HowToPlay(Content, mViewport, graphics.GraphicsDevice);

            mHowToPlay.LeftTriggerText = "Trophy Room";
            mHowToPlay.RightTriggerText = "Stat Screen";
            mHowToPlay.DPadText = "Move";
            mHowToPlay.LeftThumbStickText = "Move";
            mHowToPlay.RightThumbStickText = "Move";
            mHowToPlay.RightShoulderText = "Select Music";
            mHowToPlay.LeftShoulderText = "Select Music";
            mHowToPlay.BackButtonText = "Exit";
            mHowToPlay.StartButtonText = "Show Controls";
            mHowToPlay.AButtonText = "Place Tile";
            mHowToPlay.BButtonText = "Discard Tile";
            mHowToPlay.XButtonText = "Sound Volume";
            mHowToPlay.YButtonText = "Music Volume";

            // Create a new SpriteBatch, which can be used to draw textures
            spriteBatch = new SpriteBatch(GraphicsDevice);
            m_objSplash.Load(contentManager, "Content");
            m_objMainMenu.Load(contentManager, "Content");
            m_objPlay.Load(contentManager, "Content");
            m_objTrophy.Load(contentManager, "Content");
            m_objHelp.Load(contentManager, "Content");

            // Width and height passed to every screen's Draw; they stay 0 until this point.
            m_nScreenWidth = 1280;
            m_nScreenHeight = 720;
        }

        protected override void UnloadContent()
        {

        }

        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            KeyboardState keyState = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();
            // Result codes: 0 keeps the current phase, and each case below maps the other values.
            int nNextPhase = 0;

            switch (m_nGamePhase)
            {
                case 0:
                    nNextPhase = m_objSplash.Update(gameTime);
                    // Any non-zero result from the splash moves to the main menu.
                    if (nNextPhase != 0) { m_nGamePhase = 1; }
                    break;
                case 1:
                    nNextPhase = m_objMainMenu.Update(gameTime, spriteBatch, keyState, mouseState);
                    // -1 exits, 1 opens the trophy room, and 2 or more starts play.
                    if (nNextPhase == -1)
                    {
                        Exit();
                    }
                    else if (nNextPhase >= 2)
                    {
                        // The level is the result divided by 10, so 30 gives level 3, while
                        // results 2 to 9 give level 0 through integer division.
                        Play.CurrentLevel = nNextPhase / 10;
                        m_nGamePhase = 2;
                    }
                    else if (nNextPhase == 1)
                    {
                        m_nGamePhase = 3;
                    }

                    break;
                case 2:
                    nNextPhase = m_objPlay.Update(gameTime, keyState, mouseState);
                    // -1 returns to the menu; 1 goes to the trophy room.
                    if (nNextPhase == -1)
                    {
                        m_nGamePhase = 1;
                    }
                    else if (nNextPhase == 1)
                    {
                        m_nGamePhase = 3;
                    }

                    break;
                case 3:
                    nNextPhase = m_objTrophy.Update(gameTime, spriteBatch, keyState, mouseState);
                    // -1 returns to the menu; 2 goes back to play.
                    if (nNextPhase == -1)
                    {
                        m_nGamePhase = 1;
                    }
                    else if (nNextPhase == 2)
                    {
                        m_nGamePhase = 2;
                    }

                    break;

                case 4:
                    //Take care of Current gamephase
                    nNextPhase = m_objHelp.Update(gameTime, spriteBatch, keyState, mouseState);

                    if (nNextPhase == -1)
                    {
                        // Returns to whichever phase was showing when the overlay opened.
                        m_nGamePhase = PhaseShifter;
                    }

                    break;
            }
             base.Update(gameTime);
        }


        protected override void Draw(GameTime gameTime)
        {
            // One Begin/End pair wraps the phase and the overlay, so the overlay draws last and
            // sits on top.
            graphics.GraphicsDevice.Clear(Color.Purple);
            spriteBatch.Begin();
            //Draw current gamephase
            switch (m_nGamePhase)
            {
                case 0:
                    m_objSplash.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 1:
                    m_objMainMenu.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 2:
                    m_objPlay.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 3:
                    m_objTrophy.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 4:
                    m_objHelp.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
            }
            GamePadState currentState = GamePad.GetState(Splash.controllingPlayer);
            KeyboardState pstate = Keyboard.GetState();
            // Start on the controlling pad or C on the keyboard opens the overlay. This is checked
            // every frame the key is held, but PhaseShifter is not overwritten during help, so
            // help still returns to the phase before it.
            if (currentState.Buttons.Start == ButtonState.Pressed || pstate.IsKeyDown(Keys.C) == true)
            {
                if (m_nGamePhase != 4)
                {
                    PhaseShifter = m_nGamePhase;
                    ControlTrigger = 1;
                }
            }
            if (ControlTrigger == 1)
            {
                mHowToPlay.Draw(spriteBatch);
            }
            // Overlay keys are ignored while the system guide is open.
            if (Guide.IsVisible == false)
            {
                if ((ControlTrigger == 1 && GamePad.GetState(Splash.controllingPlayer).Buttons.A == ButtonState.Pressed) ||
                    (ControlTrigger == 1 && Keyboard.GetState().IsKeyDown(Keys.A) == true))

                {       // if pressed get out                    
                    // A closes the overlay and leaves the current phase running.
                    ControlTrigger = 0;
                }
                else if ((ControlTrigger == 1 && GamePad.GetState(Splash.controllingPlayer).Buttons.B == ButtonState.Pressed) ||
                 (ControlTrigger == 1 && Keyboard.GetState().IsKeyDown(Keys.B) == true))
                {       
                    // B opens help. Setting Stop makes Help ignore B on its first update, so the
                    // same press does not close help at once.
                    Help.Stop = 1;
                    m_nGamePhase = 4;
                    ControlTrigger = 0;
                }
            }

              spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}

/*
 * Shows the splash image and waits for a player to start, playing the frog sound once while it
 * waits. Update scans the four pad indexes for Start, or for a new Enter press. It then records
 * the controlling player and gamer, opens sign-in when no one is signed in, and requests the
 * storage location once. After a start it returns 1 on every later call; until then it returns 0.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace FrogSplash
{
    class Splash
    {
        /// <summary>
        /// Game1 and Help read pad input from this index.
        /// </summary>
        public static PlayerIndex controllingPlayer = PlayerIndex.One;
        public static String PlayerName = null;
        public static SignedInGamer gamer = Gamer.SignedInGamers[controllingPlayer];
        
        //splash image
        private SoundEffect m_objFrogs;
        private Texture2D m_objSplash;
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        private GamePadState currentState;
        private int GoOn = 0;
        private bool played;

        public void Load(ContentManager contentManager, String strContentDirectory)
        {
            m_objFrogs = contentManager.Load<SoundEffect>(strContentDirectory + @"\Frogs");
            m_objSplash = contentManager.Load<Texture2D>(strContentDirectory + @"\splashx");
        }

        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            //Draw Splash Screen
            spriteBatch.Draw(m_objSplash,new Rectangle(0,0,w,h), Color.White);
        }

        public int Update(GameTime gameTime)
        {
            // The keyboard test is the same for every index, so Enter always matches at i = 0 and
            // picks PlayerIndex.One.
            for (int i = 0; i <= 3; ++i)
                {
                    PlayerIndex cPlayer = (PlayerIndex)i;
                    KeyboardState pstate = Keyboard.GetState();
                    if (GamePad.GetState(cPlayer).Buttons.Start == ButtonState.Pressed ||
                        pstate.IsKeyDown(Keys.Enter) == true && mPreviousKeyState.IsKeyUp(Keys.Enter) == true

                        )
                    {
                        controllingPlayer = cPlayer;
                        gamer = Gamer.SignedInGamers[controllingPlayer];
                        if (gamer != null)
                        {
                            PlayerName = gamer.Gamertag;
                        }
                        else
                        {
                            // Opens the sign-in guide with one pane. While the guide is up, the
                            // storage request below is skipped for this press.
                            Guide.ShowSignIn(1, false);
                        }
                        
                        if (Guide.IsVisible == false)
                        {
                            if (Game1.GetStorage == 0)
                            {
                                try
                                {
                                    Config.GetFileLocation();
                                }
                                catch
                                {
                                }
                                // Marked done even when GetFileLocation throws, so the request is
                                // not retried here.
                                Game1.GetStorage = 1;
                            }
                        }
                        // Start game
                        GoOn = 1;

                        // Update saved state.
                        mPreviousKeyState = pstate;
                        break;
                    }
                }

                if (GoOn == 0)
                {
                    // Refreshed on each waiting frame, so only an Enter pressed after the splash
                    // appears counts as new.
                    mPreviousKeyState = Keyboard.GetState();
                    if (played == false)
                    {
                        m_objFrogs.Play();
                        played = true;
                    }
                    return 0;
                }

            return 1;
        }
    }
}

/*
 * Shows a sequence of seven full-screen help images for phase 4. Update moves forward one page on
 * each new press of A, up to the seventh image. It returns -1 on a new press of B and resets to
 * the first image; otherwise it returns 0. A press counts as new by comparing against the pad and
 * keyboard states stored at the end of the previous call. Draw shows the current image with
 * Continue and Quit prompts, or only a Quit prompt on the last page.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FrogSplash
{
    class Help
    {
        private Texture2D[] m_objHelpScreens = new Texture2D[7];

        private int ShowScreen;

        KeyboardState mPreviousKeyState = Keyboard.GetState();
        GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);
        /// <summary>
        /// Game1 sets this to 1 when help opens; while it is 1, B is ignored for that update. Each
        /// update that does not exit clears it.
        /// </summary>
        public static int Stop = 1;

        public void Load(ContentManager contentManager, String strContentDirectory)
        {

            for (int i = 0; i < 7; i++)
            {
                // Files Help1 to Help7 fill slots 0 to 6.
                m_objHelpScreens[i]= contentManager.Load<Texture2D>    (strContentDirectory + @"\Help\Help" + (i+1).ToString());
            }
        }

        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {
            GamePadState currentState = GamePad.GetState(Splash.controllingPlayer);
            KeyboardState currentKeyboardState = Keyboard.GetState();

            if (Guide.IsVisible == false)
            {
                // && binds tighter than ||, so each side carries its own ShowScreen < 6 test;
                // paging stops at index 6, the last image.
                if (
                    (ShowScreen < 6) &&
                    (currentState.Buttons.A == ButtonState.Pressed &&
                     mPreviousPadState.Buttons.A == ButtonState.Released)
                    ||
                    (ShowScreen < 6) &&
                     currentKeyboardState.IsKeyDown(Keys.A) == true &&
                     mPreviousKeyState.IsKeyUp(Keys.A) == true
                    )
                {
                    ShowScreen++;
                }
                // B is checked only when Stop is 0, which rules out the first update after Game1
                // opens help. That update still stores B as pressed below, so a press that is
                // still held does not count as new afterward.
                if (Stop == 0)
                {
                    if (currentState.Buttons.B == ButtonState.Pressed &&
                        mPreviousPadState.Buttons.B == ButtonState.Released)
                    {
                        ShowScreen = 0;
                        return -1;
                    }
                }
                if (Stop == 0)
                {
                    if (currentKeyboardState.IsKeyDown(Keys.B) == true &&
                        mPreviousKeyState.IsKeyUp(Keys.B) == true)
                    {
                        ShowScreen = 0;
                        return -1;
                    }
                }
            }
                // Stored on every call that does not exit, including while the guide is visible.
                mPreviousPadState = currentState;
                mPreviousKeyState = currentKeyboardState;
             Stop = 0;
             return 0;
        }

        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            //Fill Screen green
            spriteBatch.Draw(Line.mSquare, new Rectangle(0, 0, w, h), Color.ForestGreen);
            if (ShowScreen <= 6)
            {
                spriteBatch.Draw(m_objHelpScreens[ShowScreen], new Rectangle(0, 0, w, h), Color.White);
            }
            // Pages 0 to 5 show both prompts and return early; page 6 shows only the larger Quit
            // prompt.
            if (ShowScreen < 6)
            {
                spriteBatch.Draw(Play.m_objButtonA, new Rectangle(525, 522, 45, 45),
                           Color.White);
                spriteBatch.DrawString(Play.m_objPlayScreen, "Continue", new Vector2(570, 528), Color.Black);
                
                spriteBatch.Draw(Play.m_objButtonB, new Rectangle(815, 522, 45, 45),
                   Color.White);
                spriteBatch.DrawString(Play.m_objPlayScreen, "Quit ", new Vector2(862, 528), Color.Black);
                return;
            }
            if (ShowScreen == 6)
            {
               
                spriteBatch.Draw(Play.m_objButtonB, new Rectangle(825, 522, 90, 90),
                    Color.White);
                spriteBatch.DrawString(Play.m_objPlayScreen, "To Quit ", new Vector2(925, 542), Color.Black);
            }
        }
    }
}

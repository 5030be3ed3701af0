/*
 * Runs the title menu. Each frame, Update reads the keyboard and the controlling player's gamepad,
 * passes both to ScrollMenu and returns ScrollMenu's code so the caller can change screens: 0
 * stays, ContinueLevel*10 starts play, 1 opens the trophy room and -1 quits. Navigation, value
 * changes and the quit dialog all live in ScrollMenu, which shares the selected line, the hold
 * counters and the previous-frame input states. Update stores those previous states only after
 * ScrollMenu and Purchase have read them. Draw renders the backdrop, the rows from DrawMainMenu, a
 * purchase panel in trial mode and, on top of everything, the quit dialog. Load must run first
 * because every draw and every click sound uses the content it loads.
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
    /// <summary>
    /// Menu state lives in instance fields and persists between Update calls, so the selected row,
    /// the hold counters and the dialog state carry over from frame to frame.
    /// </summary>
    class MainMenu
    {
        /// <summary>
        /// Both previous states are captured at construction. A key or button already held when the
        /// menu is created then does not count as a fresh press on the first Update, because
        /// presses are detected as down now and up last frame.
        /// </summary>
        private KeyboardState mPreviousKeyState = Keyboard.GetState();
        private GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);
        /// <summary>
        /// Top-left corner of the quit dialog box; QuitScreen places the Yes and No buttons at
        /// offsets from it.
        /// </summary>
        private int QuitX = 440;
        private int QuitY = 210;
        /// <summary>
        /// Quit dialog choice flag, kept opposite to QuitYes. Starting at 1 means the dialog opens
        /// with No chosen, so a confirm press right after opening closes it instead of quitting.
        /// </summary>
        private int QuitNo = 1;
        /// <summary>
        /// Discard limit shown on row 4. ScrollMenu keeps it between 1 and 5 and moves
        /// Play.MaxDiscards by the same step each time rather than assigning it.
        /// </summary>
        private int MaxDiscards = 3;
        /// <summary>
        /// One-shot flags for the storage prompt in Update. messageshown becomes 1 after
        /// Config.Message returns without throwing, and askedagain becomes 1 once
        /// Config.GetFileLocation has been called.
        /// </summary>
        private int messageshown;
        private int askedagain;
        /// <summary>
        /// Starting level shown on row 2 and multiplied into the return code. ScrollMenu keeps it
        /// between 1 and MaxContinueLevel.
        /// </summary>
        private int ContinueLevel = 1;

        /// <summary>
        /// Set to true on every Update while the menu is active; nothing in this class reads it.
        /// </summary>
        public static bool StopRepeat = true;

        private Texture2D m_objMenuBack, m_objFrog, m_objLogoText, m_objQuit, m_objYesPos, m_objYesNeg, m_objNoPos, m_objNoNeg, m_objGray, m_objRightArrow, m_objLeftArrow;
        private SoundEffect m_objClick;
        
        private SpriteFont m_objMenuFont;
        private Vector2 nStartMenu = Vector2.Zero;

        /// <summary>
        /// Static so other screens can read these settings. Rows 5 and 6 switch them, and every
        /// click in this class plays only while Sound is true.
        /// </summary>
        public static bool Music = true;
        public static bool Sound = true;

        /// <summary>
        /// Indexes match m_nSelectedLine. Rows 1 and 3 are labels that navigation steps over, and
        /// the empty rows 2 and 4 are value rows that DrawMainMenu fills with ContinueLevel and
        /// MaxDiscards.
        /// </summary>
        private string[] m_MenuList = new string[] { "Play Game", 
                                                     "Select Level",
                                                     "",
                                                     "Max Discards",
                                                     "",
                                                     "Sound",
                                                     "Music",
                                                    "Trophy Room",
                                                    "Quit"};

        /// <summary>
        /// Pieces of the on/off toggle drawn side by side in DrawMainMenu; the active choice is
        /// drawn black and the other blue.
        /// </summary>
        private static string m_On = "ON";
        private static string m_slash = " / ";
        private static string m_Off = "OFF";

        /// <summary>
        /// Milliseconds of menu time before the storage prompt; Update adds each frame's elapsed
        /// time until the total passes 500.
        /// </summary>
        private int pause = 0;
        private int QuitYes = 0;
        /// <summary>
        /// Set to 1 while the quit dialog is open. It blocks row movement and selection in
        /// ScrollMenu and makes Draw overlay QuitScreen.
        /// </summary>
        public int QuitMenuOn = 0;

        /// <summary>
        /// Copied from Game1.nContinue at the start of each Update so the level range checks use
        /// the current value. While it is 0, the level cannot be changed in either direction.
        /// </summary>
        private int MaxContinueLevel = 0;

        /// <summary>
        /// Every asset comes from the Menu subfolder of the given content directory.
        /// </summary>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            m_objClick = contentManager.Load<SoundEffect>(strContentDirectory + @"\Menu\Click");
            m_objMenuBack = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\menu-back");
            m_objGray = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\Gray");
            m_objFrog = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\logo-frog");
            m_objLogoText = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\LogoText");
            m_objQuit = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\ExitBox");
            m_objYesPos = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\YesPos");
            m_objYesNeg = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\YesNeg");
            m_objNoPos = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\NoPos");
            m_objNoNeg = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\NoNeg");
            m_objLeftArrow = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\Left");
            m_objRightArrow = contentManager.Load<Texture2D>(strContentDirectory + @"\Menu\Right");
            m_objMenuFont = contentManager.Load<SpriteFont>(strContentDirectory + @"\Menu\MenuFont");
            
        }

        /// <summary>
        /// Current row, from 0 to 8. Navigation only lands on rows 0, 2 and 4 through 8 because it
        /// steps over rows 1 and 3.
        /// </summary>
        private int m_nSelectedLine = 0;
        /// <summary>
        /// Counters for held thumbsticks. Each frame the stick stays past half travel adds one, and
        /// the action fires when the count passes 10 (every 11th frame), then the count resets.
        /// leftcounter and rightcounter are shared by the level row and the discard row.
        /// </summary>
        int leftcounter = 0;
        int rightcounter = 0;
        int upcounter = 0;
        int downcounter = 0;

        //this controls all of the menu navigation as well as calling other menu calls.
        private int ScrollMenu(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // While Game1.ControlTrigger is nonzero or the system guide is open, all input is
            // ignored and 0 is returned.
            if (Game1.ControlTrigger == 0 && !Guide.IsVisible)
            {
                // Left/right on the Sound row (5). D-pad and arrow keys are edge triggered: they
                // act only on the frame the button goes from up to down.
                if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 5 && mPreviousPadState.DPad.Left == ButtonState.Released) ||
                    (mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 5 && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    // The click check follows the new value, so switching sound on clicks and
                    // switching it off is silent.
                    Sound = true;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 5 && (mPadState.ThumbSticks.Left.X <= -0.5 && mPreviousPadState.ThumbSticks.Left.X > -0.5
                                                || m_nSelectedLine == 5 && mPadState.ThumbSticks.Right.X <= -0.5 && mPreviousPadState.ThumbSticks.Right.X > -0.5))
                {
                    // The thumbstick is edge triggered on this row too. It fires when either stick
                    // crosses -0.5 from above, so holding it switches the setting once.
                    Sound = true;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 5 && mPreviousPadState.DPad.Right == ButtonState.Released) ||
                            (mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 5 && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    Sound = false;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 5 && (mPadState.ThumbSticks.Left.X >= 0.5 && mPreviousPadState.ThumbSticks.Left.X < 0.5
                                                    || m_nSelectedLine == 5 && mPadState.ThumbSticks.Right.X >= 0.5 && mPreviousPadState.ThumbSticks.Right.X < 0.5))
                {
                    Sound = false;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 6 && mPreviousPadState.DPad.Left == ButtonState.Released) ||
                         (mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 6 && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    // Same handling for the Music row (6): left turns it on, right turns it off,
                    // and the click still depends on Sound.
                    Music = true;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 6 && (mPadState.ThumbSticks.Left.X <= -0.5 && mPreviousPadState.ThumbSticks.Left.X > -0.5
                                                    || m_nSelectedLine == 6 && mPadState.ThumbSticks.Right.X <= -0.5 && mPreviousPadState.ThumbSticks.Right.X > -0.5))
                {
                    Music = true;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 6 && mPreviousPadState.DPad.Right == ButtonState.Released) ||
                            (mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 6 && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    Music = false;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 6 && (mPadState.ThumbSticks.Left.X >= 0.5 && mPreviousPadState.ThumbSticks.Left.X < 0.5
                                                    || m_nSelectedLine == 6 && mPadState.ThumbSticks.Right.X >= 0.5 && mPreviousPadState.ThumbSticks.Right.X < 0.5))
                {
                    Music = false;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && mPreviousPadState.DPad.Left == ButtonState.Released) ||
                         (mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    // Lowers the level on row 2, but only while ContinueLevel is above 1 and not
                    // above MaxContinueLevel. With MaxContinueLevel 3, presses go 3 to 2 to 1, and
                    // a further press does nothing.
                    ContinueLevel--;

                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && (mPadState.ThumbSticks.Left.X <= -0.5
                    || m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && mPadState.ThumbSticks.Right.X <= -0.5))
                {
                    // This stick path is not edge triggered. Holding the stick left lowers the
                    // level once every 11 frames for as long as the bounds allow.
                    leftcounter++;
                    if (leftcounter > 10)
                    {
                        ContinueLevel--; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        leftcounter = 0;
                    }

                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel && mPreviousPadState.DPad.Right == ButtonState.Released) ||
                    (mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    // Raises the level while it is below MaxContinueLevel, so with
                    // MaxContinueLevel 3 it stops at 3.
                    ContinueLevel++; if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel && (mPadState.ThumbSticks.Left.X >= 0.5 && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel
                    || mPadState.ThumbSticks.Right.X >= 0.5 && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel))
                {
                    rightcounter++;
                    if (rightcounter > 10)
                    {
                        ContinueLevel++; if (Sound == true)
                        {
                            m_objClick.Play();
                        }


                        rightcounter = 0;
                    }

                }
                else if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 && mPreviousPadState.DPad.Left == ButtonState.Released) ||
                         (mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    // Row 4 lowers the discard limit to a floor of 1, and the right-hand branches
                    // below raise it to a ceiling of 5. Both copies change by the same step
                    // together.
                    MaxDiscards--; Play.MaxDiscards--; if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 && (mPadState.ThumbSticks.Left.X <= -0.5 || m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5
                    && mPadState.ThumbSticks.Right.X <= -0.5))
                {
                    leftcounter++;
                    if (leftcounter > 10)
                    {
                        MaxDiscards--; Play.MaxDiscards--; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        leftcounter = 0;
                    }

                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 && mPreviousPadState.DPad.Right == ButtonState.Released) ||
                         (mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    MaxDiscards++; Play.MaxDiscards++; if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 && (mPadState.ThumbSticks.Left.X >= 0.5 || m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5
                    && mPadState.ThumbSticks.Right.X >= 0.5))
                {
                    rightcounter++;
                    if (rightcounter > 10)
                    {
                        MaxDiscards++; Play.MaxDiscards++; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        rightcounter = 0;
                    }
                }

                // Down moves the selection one row unless it is already on 8. Landing on label row
                // 1 or 3 moves one row further, so from 0 a press reaches 2 and from 2 it reaches
                // 4, with a click for each step.
                if ((mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released && QuitMenuOn == 0) ||
                     (mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down) && QuitMenuOn == 0))
                {
                    if (m_nSelectedLine >= 0 && m_nSelectedLine < 8)
                    {
                        m_nSelectedLine = m_nSelectedLine + 1;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }

                    if (m_nSelectedLine == 1)
                    {
                        m_nSelectedLine = 2;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }
                    else if (m_nSelectedLine == 3)
                    {
                        m_nSelectedLine = 4;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }
                }
                else if ((mPadState.ThumbSticks.Left.Y <= -0.5 && QuitMenuOn == 0) || (mPadState.ThumbSticks.Right.Y <= -0.5 && QuitMenuOn == 0))
                {
                    // A held stick moves down every 11 frames with the same skip rules. The up and
                    // down blocks are separate ifs from the left/right chain, so one frame can
                    // both change a value and move the row.
                    downcounter++;
                    if (downcounter > 10)
                    {
                        if (m_nSelectedLine >= 0 && m_nSelectedLine < 8)
                        {
                            m_nSelectedLine = m_nSelectedLine + 1;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }

                        if (m_nSelectedLine == 1)
                        {
                            m_nSelectedLine = 2;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }
                        else if (m_nSelectedLine == 3)
                        {
                            m_nSelectedLine = 4;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }
                        downcounter = 0;
                    }

                }
                // Up mirrors down: from 2 it passes through 1 to 0, from 4 through 3 to 2, and on
                // row 0 nothing happens.
                if ((mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released && QuitMenuOn == 0) ||
                     (mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up) && QuitMenuOn == 0))
                {
                    if (m_nSelectedLine > 0 && m_nSelectedLine <= 8)
                    {
                        m_nSelectedLine = m_nSelectedLine - 1;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }

                    if (m_nSelectedLine == 1)
                    {
                        m_nSelectedLine = 0;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }
                    else if (m_nSelectedLine == 3)
                    {
                        m_nSelectedLine = 2;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }
                }
                else if ((mPadState.ThumbSticks.Left.Y >= 0.5 && QuitMenuOn == 0) || (mPadState.ThumbSticks.Right.Y >= 0.5 && QuitMenuOn == 0))
                {
                    upcounter++;
                    if (upcounter > 10)
                    {
                        if (m_nSelectedLine > 0 && m_nSelectedLine <= 8)
                        {
                            m_nSelectedLine = m_nSelectedLine - 1;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }

                        if (m_nSelectedLine == 1)
                        {
                            m_nSelectedLine = 0;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }
                        else if (m_nSelectedLine == 3)
                        {
                            m_nSelectedLine = 2;
                            if (Sound == true)
                            {
                                m_objClick.Play();
                            }

                        }
                        upcounter = 0;
                    }

                }
                //start game
                if ((m_nSelectedLine == 0 && QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A)) || 
                    (m_nSelectedLine == 0 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    // Play Game and Select Level return the same code, which carries the chosen
                    // level; level 3 gives 30. The keyboard selects with the A key, the pad with
                    // its A button.
                    return ContinueLevel * 10;
                }
                //level select screen
                else if ((m_nSelectedLine == 2 && QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A)) || 
                         (m_nSelectedLine == 2 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    return ContinueLevel * 10;
                }
                //trophy room
                else if ((m_nSelectedLine == 7 && QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A)) || 
                         (m_nSelectedLine == 7 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    // Sets TrophyRoom.ReturnValue to -1, then returns 1 to ask the caller for the
                    // trophy room.
                    TrophyRoom.ReturnValue = -1;
                    return 1;
                }
                //quit
                else if ((m_nSelectedLine == 8 && QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A)) || 
                    (m_nSelectedLine == 8 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    // This branch takes the A press that opens the dialog. The dialog handling
                    // below is in an else-if and needs a new press, so the same press cannot also
                    // confirm.
                    QuitMenuOn = 1;
                    if (Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (QuitMenuOn == 1)
                {
                    // Dialog input. None of the value-row branches above can match here because
                    // the selection is on row 8, so left and right only move the choice between
                    // Yes and No.
                    if ((mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released) ||
                        (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)))
                    {
                        QuitNo = 0; QuitYes = 1; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }
                    // Either stick crossing half travel moves the choice once; holding it changes
                    // nothing further.
                    if ((mPadState.ThumbSticks.Left.X <= -0.5 && mPreviousPadState.ThumbSticks.Left.X > -0.5) || (mPadState.ThumbSticks.Right.X <= -0.5 && mPreviousPadState.ThumbSticks.Right.X > -0.5))
                    {
                        QuitNo = 0; QuitYes = 1; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        leftcounter = 0;
                    }
                    if ((mPadState.ThumbSticks.Left.X >= 0.5 && mPreviousPadState.ThumbSticks.Left.X < 0.5) || (mPadState.ThumbSticks.Right.X >= 0.5 && mPreviousPadState.ThumbSticks.Right.X < 0.5))
                    {
                        QuitYes = 0; QuitNo = 1; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        rightcounter = 0;
                    }
                    if ((mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released) || (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)))
                    {
                        QuitYes = 0; QuitNo = 1; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                    }

                    // Confirming No (pad A or the Enter key) closes the dialog, and so does B.
                    // Both restore No as the default choice for the next opening. The keyboard
                    // confirms with Enter, not A.
                    if (((mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && QuitNo == 1) || (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitNo == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter))))
                    {
                        QuitNo = 1; QuitYes = 0; if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        QuitMenuOn = 0;
                    }
                    else if ((mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && QuitMenuOn == 1))
                    {
                        QuitNo = 1;
                        QuitYes = 0;
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }

                        QuitMenuOn = 0;
                    }
                    else if (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && QuitYes == 1 ||
                        (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitYes == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter)))
                    {
                        if (Sound == true)
                        {
                            m_objClick.Play();
                        }
                        // Confirming Yes closes the dialog and returns -1 so the caller can exit.
                        QuitMenuOn = 0;
                        return -1;
                    }
                }
            }
            // 0 tells the caller to stay on the menu this frame.
            return 0;
        }

        /// <summary>
        /// Runs once per frame while the menu is shown; spriteBatch, keyState and mouseState are
        /// not used, and input is read directly instead.
        /// </summary>
        public int Update(GameTime gameTime, SpriteBatch spriteBatch,KeyboardState keyState, MouseState mouseState)
        {
            // Stops Play.iFuse on every menu frame.
            Play.iFuse.Stop();
            
                // Marks every signed-in gamer as being at the menu.
                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                {
                    gamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);
            // Storage prompt: while Config.device is null, wait until more than 500 ms of menu
            // time have passed, then call Config.Message. If it throws, messageshown stays 0 and
            // the call is tried again next frame.
            if (Config.device == null && Guide.IsVisible == false && messageshown == 0)
            {
                if (pause <= 500)
                {
                    pause += gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    try
                    {
                        Config.Message();
                        messageshown = 1;
                    }
                    catch
                    {
                    }
                }
            }
            // After the message, Config.GetFileLocation is called once, and only while a gamer is
            // signed in. Splash.gamer here still holds last frame's value because it is refreshed
            // just below.
            if (Config.device == null && messageshown == 1 && askedagain == 0 && Guide.IsVisible == false && Splash.gamer != null)
            {
                Config.GetFileLocation();
                askedagain = 1;
            }


            // Refreshed every frame so a sign-in or sign-out on the controlling pad takes effect;
            // the null check covers the case where no gamer is present.
            Splash.gamer = Gamer.SignedInGamers[Splash.controllingPlayer];

            if (Splash.gamer != null)
            {
                Splash.PlayerName = Splash.gamer.Gamertag;
            }
            StopRepeat = true;

            KeyboardState mCurrentKeyState = Keyboard.GetState();

            // Must come before ScrollMenu, which bounds ContinueLevel by this value.
            MaxContinueLevel = Game1.nContinue;

            int nReturn = ScrollMenu(mCurrentKeyState, mPadState);

            // The purchase prompt is handled only in trial mode. It runs before the previous
            // states are overwritten because it needs them to detect a fresh X press.
            if (Guide.IsTrialMode)
            {
                Purchase(mPadState);
            }

            // Stored last so every check this frame compares against the previous frame. If these
            // moved earlier, each press would look already held and no edge-triggered action would
            // fire.
            mPreviousKeyState = mCurrentKeyState;
            mPreviousPadState = mPadState;

            return nReturn;
        }

        /// <summary>
        /// Dims the screen with a 1280 by 720 gray layer, then draws the dialog box and its two
        /// buttons at fixed offsets from QuitX and QuitY.
        /// </summary>
        private void QuitScreen(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.White);
            spriteBatch.Draw(m_objQuit, new Rectangle(QuitX, QuitY, m_objQuit.Width, m_objQuit.Height), Color.White);

            // The textures depend on the choice: Yes chosen draws YesNeg and NoPos, No chosen
            // draws YesPos and NoNeg, and any other flag combination draws YesPos and NoPos. With
            // QuitX 440 and QuitY 210 the buttons sit at y 400, Yes at x 480 and No at 480 plus
            // the No texture's width plus 20.
            if (QuitYes == 1 && QuitNo == 0)
            {
                spriteBatch.Draw(m_objYesNeg, new Rectangle(QuitX + 40, QuitY + 190, m_objYesNeg.Width, m_objYesNeg.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle(QuitX + 40 + m_objNoPos.Width + 20, QuitY + 190, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
            else if (QuitYes == 0 && QuitNo == 1)
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 40, QuitY + 190, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoNeg, new Rectangle(QuitX + 40 + m_objNoNeg.Width + 20, QuitY + 190, m_objNoNeg.Width, m_objNoPos.Height), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 40, QuitY + 190, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle(QuitX + 40 + m_objNoPos.Width + 20, QuitY + 190, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
        }

        /// <summary>
        /// this is how the menu blocks draw in depending on what menu item you are choosing
        /// </summary>
        /// <param name="spriteBatch"></param>
        private void DrawMainMenu(SpriteBatch spriteBatch)
        {
            // Rows start at (720, 175) and step 50 down, so row 2 is drawn at y 275 and row 4 at y
            // 375. Their arrows sit at x 720 and 820 and at y 288 and 388, and their numbers are
            // shifted right by 60 to fall between the arrows.
            nStartMenu.X = 720;
            nStartMenu.Y = 175;
            for (int nCtr = 0; nCtr < m_MenuList.Length; nCtr++)
            {
                // The selected row's label is drawn white and every other label blue.
                Color c = Color.Blue;

                // Is this the selected line?
                if (nCtr == m_nSelectedLine)
                    c = Color.White;

                // The label is empty, so appending ContinueLevel makes the row show only the
                // number.
                if (nCtr == 2)
                {
                    nStartMenu.X += 60;
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nCtr] + ContinueLevel, nStartMenu, c);
                    nStartMenu.X -= 60;
                    spriteBatch.Draw(m_objLeftArrow, new Rectangle(720, 288, m_objLeftArrow.Width, m_objLeftArrow.Height), Color.White);
                    spriteBatch.Draw(m_objRightArrow, new Rectangle(820, 288, m_objRightArrow.Width, m_objRightArrow.Height), Color.White);
                }
               
                else if (nCtr == 4)
                {
                    nStartMenu.X += 60;
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nCtr] + MaxDiscards, nStartMenu, c);
                    nStartMenu.X -= 60;
                    spriteBatch.Draw(m_objLeftArrow, new Rectangle(720, 388, m_objLeftArrow.Width, m_objLeftArrow.Height), Color.White);
                    spriteBatch.Draw(m_objRightArrow, new Rectangle(820, 388, m_objRightArrow.Width, m_objRightArrow.Height), Color.White);
                }
                //sound
                else if (nCtr == 5)
                {
                    // Sound row layout: label at x 720, ON at 870, the slash at 945 and OFF at
                    // 995. The closing -275 undoes the 150+75+50 shift.
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nCtr], nStartMenu, c);

                    if (Sound == true)
                        c = Color.Black;
                    else
                        c = Color.Blue;

                    nStartMenu.X += 150;
                    spriteBatch.DrawString(m_objMenuFont, m_On, nStartMenu, c);

                    c = Color.Black;
                    nStartMenu.X += 75;
                    spriteBatch.DrawString(m_objMenuFont, m_slash, nStartMenu, c);
                    if (Sound == false)
                        c = Color.Black;
                    else
                        c = Color.Blue;
                    nStartMenu.X += 50;
                    spriteBatch.DrawString(m_objMenuFont, m_Off, nStartMenu, c);
                    nStartMenu.X -= 275;

                    c = Color.Black;
                }
                //music
                else if (nCtr == 6)
                {
                    // Same layout and colouring as the Sound row, driven by Music.
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nCtr], nStartMenu, c);

                    if (Music == true)
                        c = Color.Black;
                    else
                        c = Color.Blue;

                    nStartMenu.X += 150;
                    spriteBatch.DrawString(m_objMenuFont, m_On, nStartMenu, c);

                    c = Color.Black;
                    nStartMenu.X += 75;
                    spriteBatch.DrawString(m_objMenuFont, m_slash, nStartMenu, c);
                    if (Music == false)
                        c = Color.Black;
                    else
                        c = Color.Blue;
                    nStartMenu.X += 50;
                    spriteBatch.DrawString(m_objMenuFont, m_Off, nStartMenu, c);
                    nStartMenu.X -= 275;

                    c = Color.Black;
                }
                else
                {
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nCtr], nStartMenu, c);
                }

                // Moves down to the next row and resets X to 720 whatever offsets were applied
                // above.
                nStartMenu.Y += 50;
                nStartMenu.X = 720;
            }
            // Sets Play.GameOver to false on every draw of the menu.
            Play.GameOver = false;
        }

        /// <summary>
        /// The background stretches to w by h, while the logo, rows, panel and dialog use fixed
        /// pixel positions.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            spriteBatch.Draw(m_objMenuBack, new Rectangle(0, 0, w, h), Color.White);
            spriteBatch.Draw(m_objFrog, new Rectangle(130, 210, m_objFrog.Width, m_objFrog.Height), Color.White);
            spriteBatch.Draw(m_objLogoText, new Rectangle(130, 80, m_objLogoText.Width, m_objLogoText.Height), Color.White);
            DrawMainMenu(spriteBatch);

            // Trial-only panel: a green rectangle with a light green one inside, the X button icon
            // and the prompt text, matching the X press that Purchase listens for.
            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(Line.mSquare, new Rectangle(125, 520, 525, 90), Color.Green);
                spriteBatch.Draw(Line.mSquare, new Rectangle(130 ,525, 515, 80), Color.LightGreen);
                spriteBatch.Draw(Play.m_objButtonX, new Rectangle(130, 525, Play.m_objButtonX.Width, Play.m_objButtonX.Height), Color.White);
                spriteBatch.DrawString(m_objMenuFont, "Purchase Full Game", new Vector2(210, 535), Color.Blue);
            }

            // Drawn last so the dialog covers the menu and the purchase panel.
            if (QuitMenuOn == 1)
            {
                QuitScreen(spriteBatch);
            }
        }

        /// <summary>
        /// Callback for the message box opened in Purchase; it only ends the async call and ignores
        /// which button was chosen.
        /// </summary>
        public static void PurchaseWarning(IAsyncResult Result)
        {
            Guide.EndShowMessageBox(Result);
        }

        /// <summary>
        /// Acts on a fresh X press while the quit dialog is closed. A signed-in gamer who is
        /// allowed to buy content gets the marketplace; otherwise, including when no gamer is
        /// signed in, a message box states the requirement. Nothing opens while the guide is
        /// already visible.
        /// </summary>
        public void Purchase(GamePadState mPadState)
        {
            
            if (mPadState.Buttons.X == ButtonState.Pressed)
            {
                if (mPreviousPadState.Buttons.X == ButtonState.Released && QuitMenuOn == 0)
                {
                    if (Guide.IsTrialMode && Splash.gamer != null && Splash.gamer.Privileges.AllowPurchaseContent == true)
                    {
                        if (Guide.IsVisible == false)
                        {
                            Guide.ShowMarketplace(Splash.controllingPlayer);
                        }
                    }
                    else
                    {
                        if (Guide.IsVisible == false)
                        {
                            Guide.BeginShowMessageBox(Splash.controllingPlayer, "Purchase Game", "You Must Be Logged Into an Xbox Account with Marketplace Purchase Priveleges and Online Access. \n\n Please Try Again", new string[] { "Ok" }, 0, MessageBoxIcon.Alert, PurchaseWarning, null);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Runs a trophy room screen. It shows a 6 by 6 board of trophy tiles, each looking locked or
 * unlocked according to the Game1.nTrophy flags. A cursor moves over the board by keyboard, D-pad
 * or thumbsticks, and a side panel shows the trophy under the cursor with its name and two lines
 * of text. Load fetches the textures and click sound and has to run first. Each frame, Update
 * checks for exit through GoBack, moves the cursor through MoveTile, then stores the input as the
 * previous state. Draw rebuilds the corner table nCoords, works out SelectNumber from the cursor's
 * row and column, and ends with DrawName, which reads that number.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;


namespace FrogSplash
{
    class TrophyRoom
    {
        /// <summary>
        /// Static flag that Update sets to true on every frame.
        /// </summary>
        public static bool StopRepeat = true;
        /// <summary>
        /// Static value GoBack hands back on a B press; this class never changes it from 0.
        /// </summary>
        public static int ReturnValue = 0;

        // Declare our board arrays
        private static int BoardWidth = 6;
        private static int BoardHeight = 6;
        /// <summary>
        /// Four ints per tile, filled by Draw: tile i uses slots i*4 to i*4+3 for left, top, right
        /// and bottom in pixels, so 36 tiles need 144 slots.
        /// </summary>
        private static int[] nCoords = new int[BoardHeight * BoardWidth * 4]; // 6x6 tiles, 4 corners
        /// <summary>
        /// Top-left of the preview panel that shows the selected trophy at full tile size to the
        /// right of the board.
        /// </summary>
        private int SelectedTileWindowsStartX = 760; // Where is board on page
        private int SelectedTileWindowsStartY = 170;
        private int nWidth = 90;                    // width of a single tile
        private int nHeight = 90;                   // height of a single tile
        private int nBoardStartX = 135;     // Board Screen .. in pixels
        private int nBoardStartY = 80;
        /// <summary>
        /// Lowest cursor X and Y allowed; they match DrawX and DrawY, so the cursor cannot move
        /// left of or above the first tile.
        /// </summary>
        private int TileStartX = 135;     // Board Screen .. in pixels
        private int TileStartY = 80;
        /// <summary>
        /// Starts on the first tile, in step with nCol and nRow at 0; each move changes these by
        /// one tile width or height.
        /// </summary>
        private int CursorX = 135;     // Cursor Screen .. in pixels
        private int CursorY = 80;
        /// <summary>
        /// Draw resets its working position nBoardStartX/Y to this origin every frame before laying
        /// out the tiles.
        /// </summary>
        private int DrawX = 135;     // Board drawing origin .. in pixels
        private int DrawY = 80;

        // Declare our texture
        //
        private SoundEffect m_objMoveClick;
        private SoundEffectInstance iMove;
        private Texture2D m_objClearTile;
        private Texture2D m_objPlayBackGround;
        /// <summary>
        /// Index 0 stays empty; slots 1 to 36 hold Trophy1 to Trophy36, so tile index nT uses slot
        /// nT + 1.
        /// </summary>
        private Texture2D[] m_objTrophyTiles = new Texture2D[BoardWidth * BoardHeight + 1]; // Corresponding number of tiles starting at 1
        /// <summary>
        /// Shared image for any trophy whose flag is 0, drawn in place of that trophy's own
        /// picture.
        /// </summary>
        private Texture2D m_objTrophyTile;
        private Texture2D m_objBackTile;
        private Texture2D SelectedTile;
        /// <summary>
        /// Cursor overlay, drawn at CursorX, CursorY.
        /// </summary>
        private Texture2D m_objYes;

        /// <summary>
        /// Captured when the object is built, so a key or button already held when the screen opens
        /// does not count as a fresh press.
        /// </summary>
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);


        private int[,,] BoardData = new int[BoardWidth, BoardHeight, 1];

        /// <summary>
        /// Frames each thumbstick direction has been held past 0.75; a step needs more than 8, so a
        /// held stick moves about one tile per nine frames.
        /// </summary>
        private int rightcounter = 0;
        private int upcounter = 0;
        private int downcounter = 0;
        private int leftcounter = 0;
        /// <summary>
        /// 1-based trophy number under the cursor, set by Draw; it stays 0 until Draw first runs.
        /// </summary>
        int SelectNumber = 0;
        private int nCurrentTile;
        /// <summary>
        /// Column and row of the cursor, each 0 to 5 under the bounds in MoveTile, kept in step
        /// with CursorX and CursorY.
        /// </summary>
        private int nCol;
        private int nRow;

        /// <summary>
        /// Left edge and top of the text column in the side panel; DrawName places its lines
        /// relative to these.
        /// </summary>
        float nNameX = 700;
        float nNameY = 125;

        /// <summary>
        /// Each of the three text arrays holds 36 entries in the same row-major tile order, read
        /// with SelectNumber - 1.
        /// </summary>
        string[] str_TrophyNames = { "Looking Good", "The Champ", "Going Places", "World Class", "The King",
                                     "Working Hard", "Heavy Duty", "Heavyweight", "Superhero", "Number Cruncher", "Rock Star", "The Boss", 
                                     "Call It Out", "Phone It In", "Get the Picture", "Post the Vid", "No Splashing", "Reducing Waste", "Nice Trick", "How The ???", "Heart Throb",
                                     "Cashing In", "Bagged Some More", "Cartload", "Bubbly Time", "Bath Time", "Frog Mangler", "Twofer", "Skating By",
                                     "Flying High", "Needa Fix", "Fuel the Fire", "Addict",
                                     "Chameleon","Concentration", "Tree Hugger", 
        };

        string[] str_TrophyLine1 = { "100 Tiles - No Discards", "250 Tiles - No Discards", "500 Tiles - No Discards", "1000 Tiles - No Discards", "2000 Tiles - No Discards", 
            "Place 250 Tiles - Lifetime", "Place 1,000 Tiles - Lifetime", "Place 5,000 Tiles - Lifetime", "10,000 Tiles - Lifetime", "Score 250,000 - Lifetime",
            "Score 1,000,000 - Lifetime", "Score 5,000,000 - Lifetime", "Reach Level 5", "Reach Level 10", "Reach Level 15", 
            "Reach Level 20", "No Discards for 1 Level", "No Discard for 3 Levels", "No Discard for 5 Levels", "No Discard for 7 Levels", "25,000 Points in a Game", "50,000 Points in a Game", "100,000 Points in a Game", "200,000 Points in a Game", "500,000 Points in a Game",
            "Discard 100 Frogs - Game", "Bomb 100 Frogs - Lifetime", "2 Rows Cleared & Level Up", "Place 100 Tiles In 1 Level", "Place 250 Tiles In 1 Level", "Play 10 Games", "Play 50 Games", "Play 100 Games", "Unlock 6 Colors", 
            "Clear 250 Rows in 1 Game", "Sorry, This One's a Secret"
        };

        string[] str_TrophyLine2 = { "So Easy A Caveman Could Do It", "A Trained Monkey Could Do It", "Better Call Your Math Teacher", "Took Stephen Hawking 3 Tries", "Don't Look Ethel!",
                                   "Make A Mosaic", "Re-Tile Your Bathroom", "Re-Tile Your Swimming Pool", "Re-Tile the Taj Mahal", "Somebody Call My Mama!",
                                   "Thats Like 20 Games, Right?", "There Are Other Games Ya Know", "You're In The Groove, Jackson", "Movin' On Up", "I'm Going Pro, Baby!",
                                   "Does It Really Go That High?", "Live Frog or Die", "Don't Frog On Me", "E. Pluribus Frogum", "Frogs Of The World Unite",
                                   "Its a Gimme", "Piece of Cake", "Toadally Doable", "Are You Kidding Me?", "That COuld Take a While",
                                   "If You Love Them, Set Them Free", "I Love the Smell of Napalm", "Harder Than You Think", "Having Fun Yet?", "Move On Already",
                                   "Obsession Is Fun", "Life Is Calling...Don't Answer", "Time for an Intervention", "Make A Froggie Rainbow", "Make 'Em Disappear",
                                   "Figure It Out, You Pacifist!" 
        };

        /// <summary>
        /// Writes the selected trophy's name in red and its two description lines in yellow 200 and
        /// 240 pixels below it, plus the exit hint. It needs SelectNumber to be at least 1, which
        /// Draw sets just before calling it.
        /// </summary>
        public void DrawName(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyNames[SelectNumber - 1], new Vector2(nNameX, nNameY), Color.Red);
            spriteBatch.DrawString(Play.m_objPlayScreen, "To Exit", new Vector2(948, 245), Color.White);

            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyLine1[SelectNumber - 1], new Vector2(nNameX, nNameY + 200), Color.Yellow);
            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyLine2[SelectNumber - 1], new Vector2(nNameX, nNameY + 240), Color.Yellow);


        }


        /// <summary>
        /// Keys and D-pad move one tile per fresh press, and the else-if chain lets only one of
        /// them act per frame, with Right checked first. Thumbsticks are handled separately and can
        /// add a second step in the same frame. Each step changes the cursor pixels and nCol or
        /// nRow together, because SelectNumber is built from nCol and nRow.
        /// </summary>
        public void MoveTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {


            // Right
            if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)) || (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released))
            {
                // Right is allowed only while CursorX is below 535 (6*90 - 5). From 135 the cursor
                // steps to 225, 315, 405, 495 and 585; at 585 the test fails, which gives six
                // columns.
                if (CursorX < (nWidth * BoardWidth) - 5)
                {
                    CursorX += nWidth;
                    nCol++;
                    if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                }
            }
            else // Left
                if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)) || (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released))
                {
                    // Stops at the first column, where CursorX equals TileStartX.
                    if (CursorX > TileStartX)
                    {
                        CursorX -= nWidth;
                        nCol--;
                        if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                    }
                }
                else
                    // Down
                    if ((mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down)) || (mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released))
                    {
                        // Down is allowed while CursorY is at most 450 (6*90 - 90). From 80 the
                        // cursor steps to 170, 260, 350, 440 and 530; at 530 the test fails, which
                        // gives six rows.
                        if (CursorY <= (nHeight * BoardHeight) - nHeight)
                        {
                            CursorY += nHeight;
                            nRow++;
                            if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                        }
                    }
                    else
                        // Up
                        if ((mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up)) || (mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released))
                        {
                            if (CursorY > TileStartY)
                            {
                                CursorY -= nHeight;
                                nRow--;
                                if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                            }
                        }

            // Held thumbsticks repeat instead of needing fresh presses. Either stick counts, the
            // counter climbs each frame the tilt is at least 0.75, and a step fires on the ninth
            // frame.
            if (mPadState.ThumbSticks.Left.X >= .75 || mPadState.ThumbSticks.Right.X >= .75)
            {
                // The count is not cleared when the stick returns to centre, so a later tilt
                // continues from where the count stopped.
                rightcounter++;
                if (rightcounter > 8)
                {
                    if (CursorX < (nWidth * BoardWidth) - 5)
                    {
                        CursorX += nWidth;
                        nCol++;
                        if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                        // The counter resets only when the move happens, so at the right edge it
                        // stays above 8. A later right tilt, once there is room, then steps on its
                        // first frame.
                        rightcounter = 0;
                    }
                }
            }

            if (mPadState.ThumbSticks.Left.X <= -.75 || mPadState.ThumbSticks.Right.X <= -.75)
            {
                leftcounter++;
                if (leftcounter > 8)
                {
                    if (CursorX > TileStartX)
                    {
                        CursorX -= nWidth;
                        nCol--;
                        if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                        leftcounter = 0;
                    }
                }
            }

            // Positive stick Y means up, so this branch decreases CursorY and nRow.
            if (mPadState.ThumbSticks.Left.Y >= .75 || mPadState.ThumbSticks.Right.Y >= .75)
            {
                upcounter++;

                if (upcounter > 8)
                {
                    if (CursorY > TileStartY)
                    {
                        CursorY -= nHeight;
                        nRow--;
                        if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                        upcounter = 0;
                    }
                }
            }

            if (mPadState.ThumbSticks.Left.Y <= -.75 || mPadState.ThumbSticks.Right.Y <= -.75)
            {
                downcounter++;
                if (downcounter > 8)
                {
                    if (CursorY <= (nHeight * BoardHeight) - nHeight)
                    {
                        CursorY += nHeight;
                        nRow++;
                        if (MainMenu.Sound == true) { iMove.Volume = Play.SoundVolume; iMove.Play(); }
                    }
                    // Unlike the other three directions, this counter resets once it passes 8 even
                    // when the cursor is already on the bottom row.
                    downcounter = 0;
                }
            }



        }
        /// <summary>
        /// On a fresh B press from keyboard or pad, sets Play.TPop to 1 and returns the static
        /// ReturnValue; otherwise returns 0.
        /// </summary>
        public int GoBack(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if ((mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B)) || (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released))
            {
                Play.TPop = 1;
                return ReturnValue;
            }

            return 0;
        }
        /// <summary>
        /// Loads every image and the click sound from paths under strContentDirectory.
        /// </summary>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            m_objPlayBackGround = contentManager.Load<Texture2D>(strContentDirectory + @"\PlayBackGround");
            m_objTrophyTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\Trophy");
            m_objBackTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Tiles\BackTile");
            m_objYes = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\Select");
            m_objClearTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Tiles\Clear");

            // Loads Trophy1 through Trophy36 into slots 1 to 36, matching the 1-based
            // SelectNumber.
            for (int i = 1; i <= (BoardWidth * BoardHeight); i++)
            {
                m_objTrophyTiles[i] = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\Trophy" + i); // it starts at 1

            }

            m_objMoveClick = contentManager.Load<SoundEffect>(strContentDirectory + @"\Sounds\CLICK");
            // One reusable instance, and MoveTile sets its volume from Play.SoundVolume before
            // each play. Load must run before any cursor move or Draw, because iMove and the
            // textures are null until then.
            iMove = m_objMoveClick.CreateInstance();

        }

        /// <summary>
        /// Runs once per frame and returns GoBack's result, which is nonzero only on a B press
        /// while ReturnValue is nonzero.
        /// </summary>
        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {

            // Marks every signed-in gamer as being at a menu while this screen updates.
            foreach (SignedInGamer eSignedInGamer in Gamer.SignedInGamers)
            {
                eSignedInGamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;

            }

            ReadFile.ReadSaveGame(); // Read the saved file


            // Draw shows the larger of the stored high score and Play.CurrentScore.
            if (Play.CurrentScore > Game1.nHighScore)
            { Game1.nHighScore = Play.CurrentScore; }



            // Clears Play.TrophyPop and sets StopRepeat on every frame this screen updates.
            Play.TrophyPop = 0;
            StopRepeat = true;

            KeyboardState mCurrentKeyState = Keyboard.GetState();
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);

            // GoBack and MoveTile both compare against the states stored at the end of the
            // previous Update.
            int nValue = GoBack(mCurrentKeyState, mPadState);

            MoveTile(mCurrentKeyState, mPadState);




            // Save the previous state of the keyboard so we can detect single key press

            mPreviousPadState = mPadState;

            // Stored last, because if this ran before GoBack or MoveTile, current and previous
            // would match and no fresh press would ever be seen.
            mPreviousKeyState = mCurrentKeyState;

            return nValue;
        }




        /// <summary>
        /// w and h only size the background image.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {

            nBoardStartY = DrawY;
            nBoardStartX = DrawX;

            spriteBatch.Draw(m_objPlayBackGround, new Rectangle(0, 0, w, h), Color.White);
            spriteBatch.Draw(Play.m_objBar, new Rectangle(690, 80, 500, 385), Color.Black);
            spriteBatch.Draw(Play.m_objButtonB, new Rectangle(965, 170, Play.m_objButtonB.Width, Play.m_objButtonB.Height), Color.White);


            // Draw the blank board.
            int nNumberOfTiles = BoardHeight * BoardWidth;
            // Lays out the 36 back tiles left to right, row by row, and records each tile's
            // corners in nCoords. Example: i = 6 starts row 1 with X back at 135 and Y at 170,
            // then i = 7 adds one width, giving corners 225,170 to 315,260.
            for (int i = 0; i < nNumberOfTiles; ++i)
            {
                if ((i % BoardWidth == 0) && (i != 0))
                {
                    nBoardStartX = DrawX; // Set X Back To Beginning Of Row
                    nBoardStartY += nHeight; // Increment Y For Each New Row
                }
                else
                    if (i != 0)
                    {
                        nBoardStartX += nWidth; // Next Tile Is One Tile Width Over
                    }

                spriteBatch.Draw(m_objBackTile, new Rectangle(nBoardStartX, nBoardStartY, nWidth, nHeight), Color.White);


                nCurrentTile = i * 4;
                nCoords[(nCurrentTile) + 0] = nBoardStartX; // X  TopLeft
                nCoords[(nCurrentTile) + 1] = nBoardStartY; // Y  TopLeft

                nCoords[(nCurrentTile) + 2] = nBoardStartX + nWidth; // X Bottomright
                nCoords[(nCurrentTile) + 3] = nBoardStartY + nHeight; // Y Bottomright

            } // End of for

            // Draw Blank Tiles
            int nT = 0;
            // Locked trophies (flag 0) get the shared trophy image, inset 8 pixels on every side
            // so it fits inside the back tile at 74 by 74. nT walks the flags in the same
            // row-major order as nCoords.
            for (int i = 0; i < BoardHeight; i++)
            {

                for (int j = 0; j < BoardWidth; j++)
                {
                    if (Game1.nTrophy[nT] == 0)
                    {
                        spriteBatch.Draw(m_objTrophyTile, new Rectangle(nCoords[nT * 4 + 0] + 8, nCoords[(nT * 4) + 1] + 8, nWidth - 16, nHeight - 16), Color.White);

                    }
                    nT++;

                }

            }

            // Draw Regular Tiles  
            nT = 0;
            // Unlocked trophies (flag 1) get their own texture from slot nT + 1; a flag other than
            // 0 or 1 leaves only the back tile showing.
            for (int i = 0; i < BoardHeight; i++)
            {

                for (int j = 0; j < BoardWidth; j++)
                {
                    if (Game1.nTrophy[nT] == 1)
                    {
                        spriteBatch.Draw(m_objTrophyTiles[nT + 1], new Rectangle(nCoords[nT * 4 + 0] + 8, nCoords[(nT * 4) + 1] + 8, nWidth - 16, nHeight - 16), Color.White);

                    }
                    nT++;

                }

            }

            // Draw Selected Tile
            SelectNumber = ((nRow + 1) * BoardWidth) - (BoardWidth - (nCol + 1));

            // SelectNumber, set just above, is 1-based and equals nRow * 6 + nCol + 1. nCol
            // follows horizontal moves and nRow vertical ones. Example: nRow = 2 and nCol = 3 give
            // 3*6 - (6 - 4) = 16, so this checks flag 15 and uses texture 16.
            if (Game1.nTrophy[SelectNumber - 1] == 1)
            {
                SelectedTile = m_objTrophyTiles[SelectNumber];
            }
            else
            {
                SelectedTile = m_objTrophyTile;

            }

            spriteBatch.Draw(SelectedTile, new Rectangle(SelectedTileWindowsStartX, SelectedTileWindowsStartY, nWidth, nHeight), Color.White);
            // Drawn after the preview and 10 pixels larger on each side, so it frames the selected
            // image.
            spriteBatch.Draw(m_objClearTile, new Rectangle(SelectedTileWindowsStartX - 10, SelectedTileWindowsStartY - 10, nWidth + 20, nHeight + 20), Color.White);
            // Drawn after the board, so the cursor sits on top of the tiles.
            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);

            spriteBatch.DrawString(Play.m_objPlayScreen, "Trophy Room", new Vector2(nNameX, 90), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "High Score: " + Game1.nHighScore, new Vector2(nNameX, 415), Color.White);


            // Has to follow the SelectNumber calculation above, since DrawName indexes the text
            // arrays with it.
            DrawName(spriteBatch);



        }





    }
}

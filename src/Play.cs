/*
 * Runs one play session of a tile-matching game on an 8x8 board. Update reads the keyboard and
 * gamepad each frame, moves a cursor, places, blows up or discards the tile in hand, clears full
 * rows and columns, advances levels and checks trophies. Draw renders the board, the tile queue,
 * the discard pond, the score and any open overlay. The board lives in BoardData, where 99 marks
 * an empty cell, and every placement test and highlight reads the cell under nCol and nRow. Update
 * calls the input methods in a fixed order, and the flags SkipGo, VolumeMenuOff and TPop keep a
 * press that closes one overlay from also acting in a later method of the same frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
//////////////////////////////////////////////////////////////////////////////////////
//FILENAME  :    Play.cs
//PURPOSE  :    This file handles setting up the actual game board for playing,
//           manages placing tiles and keeps track of scores and level statistics.
//HISTORY  :    FILE CREATED FOR CST-325 FINAL PROJECT
//
//////////////////////////////////////////////////////////////////////////////////
namespace FrogSplash
{
    /// <summary>
    /// Holds the whole session in mutable fields, with most on/off states kept as ints compared
    /// against 0 and 1. Several members are public statics (SoundVolume, CurrentScore,
    /// CurrentLevel, GameOver, TrophyPop, TPop, MaxDiscards, some fonts, textures and the sound
    /// instances), so other screens can read and change them, and a second instance of the class
    /// would share them. Load must run before the first Update or Draw, because both use the loaded
    /// textures, fonts and sound instances without checking for null.
    /// </summary>
    class Play
    {
        /// <summary>
        /// Applied to each sound effect instance right before it plays. GetVolume moves it in steps
        /// of 0.1 and keeps it within 0..1, and ShowSound places the slider bug from it.
        /// </summary>
        public static float SoundVolume = .5f;       //initial sound effect volume, eqaul to 50%
        private SoundEffect m_objBombFuse;          // Bomb fuse sound effect.
        private SoundEffect m_objBombBoom;          // Bomb blowing up sound effect.
        private SoundEffect m_objTileClick;         // Tile click sound effect.
        private SoundEffect m_objMoveClick;         // Soud effect for when the menu cursor moves.
        private SoundEffect m_objNoPlacement;       // Sound for when a Tile can't be placed where the player selects. Or when an area is empty.
        private SoundEffect m_objSplash;            // Sound for when a tile is discarded.
        private SoundEffect m_objWhoosh;            // Sound for when a row or column is cleared
        private SoundEffect m_objCleared;           //Sound for when board is cleared
        private SoundEffect m_objClick;             // Sound for when a selection is made.
        /// <summary>
        /// These instances are created once in Load from the effects above and are public statics.
        /// Each play site copies SoundVolume into the instance's Volume just before calling Play.
        /// iFuse is set to loop in Load, so it keeps sounding until Stop is called.
        /// </summary>
        public static SoundEffectInstance iBomb;
        public static SoundEffectInstance iFuse;
        public static SoundEffectInstance iClick;
        public static SoundEffectInstance iMove;
        public static SoundEffectInstance iNoPlace;
        public static SoundEffectInstance iSplash;
        public static SoundEffectInstance iWhoosh;
        public static SoundEffectInstance iCleared;

        /// <summary>
        /// Indexed by SongChoice, which PlayMusic keeps in 0..5. Load fills all six slots from the
        /// assets Music0 to Music5, in the same order as the names in m_MusicList.
        /// </summary>
        private Song[] m_objMusicTracks = new Song[6];
        private SpriteFont m_objStatFont;     //Font for the Menu comamnds
        private SpriteFont m_objScoreText;    //Font for score display
        private SpriteFont m_objMusicFont;    // Font for Music list.
        public static SpriteFont m_objPlayScreen;    // This sprite font get assigned the contents of the "PlayScreen" xnb file.
        private SpriteFont m_objScoreFont;    //The font for the floating score display.
        private SpriteFont m_objAccentFont;    //Large font for Back A and B indicators
        /// <summary>
        /// Drawn tinted with BarColor by DrawBar as the discard gauge beside the pond.
        /// </summary>
        public static Texture2D m_objBar;        //The coloring for the bar at the top
        /// <summary>
        /// Chosen anew on every DrawBar call from DiscardCounter and MaxDiscards.
        /// </summary>
        private Color BarColor;                 //allows bar to change color
        private Texture2D m_objLevelComplete;      //texture for the title screens
        private Texture2D m_objGameOver;        //texture for the game over screen
        private Texture2D m_objStatScreen;
        public static Texture2D m_objButtonA;        //graphic for arcade buttons A
        public static Texture2D m_objButtonB;        //graphic for arcade buttons B
        public static Texture2D m_objButtonX;        //graphic for arcade buttons C
        private Texture2D m_objButtonY;        //graphic for arcade buttons D
        private Texture2D m_objVolumeScreen;     //volume menu
        private Texture2D m_objLogo;                 //frog logo
        private Texture2D m_objGray;                 //Gray texture for the back gound blur on the play screen
        private Texture2D m_objPlayBackGround;       //The background with the Froggy design on it.

        /// <summary>
        /// NextTile is the preview and CurrentTile the tile drawn at the cursor. Both are picked
        /// from m_objTiles in Draw, and CurrentTile must agree with ShapeColor, which holds the
        /// indexes the placement rules test.
        /// </summary>
        private Texture2D NextTile;                  //next tile to be placed
        private Texture2D CurrentTile;               //current tile in hand
        private Texture2D m_objDiscardPond;          //discard pond texture
        private Texture2D m_objBackTile;             //graphic for the board tiles
        private Texture2D m_objClearTile;            //graphic for the background of the "NextTile" box.
        private Texture2D m_objQuitTo;               // generic back popup
        private Texture2D m_objYesPos, m_objYesNeg;  //options for going back
        private Texture2D m_objNoPos, m_objNoNeg;    //options for going back
        private Texture2D m_objNo;                   // blank tile in red
        private Texture2D m_objYes;                  //blank tile in green available for placement
        private Texture2D m_objUsed;                 //blank tile in gold already placed
        private Texture2D m_objFrog;                 //full expression of froggy
        private Texture2D m_objVolumeBar;            //graphic for the bar the bug moves on
        private Texture2D m_objTrophypop;            //graphic for the trophy popup
        private Texture2D m_objBug;                  //graphic for the sliding bug
        private Texture2D m_objLogoText;             //opening froggy splash
        /// <summary>
        /// Tile art indexed [shape, colour]. Load fills shapes 0..20 against colours 0..8 and puts
        /// the two special tiles at [21, 0] and [21, 1]. The other cells of row 21 are left null.
        /// </summary>
        private Texture2D[,] m_objTiles;
        /// <summary>
        /// Top-left anchors for the music and effects slider blocks. ShowMusic and ShowSound reset
        /// them to fixed points on every call.
        /// </summary>
        Vector2 nMusic, nSound;                       //Graphic for the volume slider.

        /// <summary>
        /// Seeded once in the constructor. Draw uses it for every random pick: the preview's shape
        /// and colour, and the one-in-31 roll for a special tile.
        /// </summary>
        Random rand;                                 //generates tile unlimited world
        /// <summary>
        /// The input states seen by the previous Update. A press counts only when the key or button
        /// is down now and was up in these saved states, so holding a button acts once. Update
        /// copies the current states into them near its end.
        /// </summary>
        KeyboardState mPreviousKeyState;
        GamePadState mPreviousPadState;
        int[] nCompareTrophy;

        private static int BoardWidth = 8;
        private static int BoardHeight = 8;
        /// <summary>
        /// Holds four ints per cell in row-major order: left, top, right and bottom pixel edges.
        /// Draw rebuilds the array every frame before it reads the left and top entries to place
        /// the gold backing and the tile pictures.
        /// </summary>
        private static int[] nCoords = new int[BoardHeight* BoardWidth*4];
        /// <summary>
        /// QuitYes and QuitNo mark which button of the quit box is selected, and only one of them
        /// is 1 after any move inside the box. QuitMenuOn, VolumeMenuOn and BeginMusic are 0/1
        /// flags.
        /// </summary>
        int QuitX, QuitY, QuitYes, QuitNo, QuitMenuOn, BeginMusic, VolumeMenuOn;
        /// <summary>
        /// MusicVolume is copied into MediaPlayer.Volume by PlayMusic. MusicSlider and SoundSlider
        /// are pixel offsets that ShowMusic and ShowSound recompute from the two volumes on every
        /// draw.
        /// </summary>
        float MusicVolume, MusicSlider,SoundSlider;
        /// <summary>
        /// PreviousSongChoice is copied from SongChoice at the very end of each Update. That lets
        /// PlayMusic notice a track change made during a frame and start the new song once.
        /// </summary>
        int SongChoice, PreviousSongChoice;
        /// <summary>
        /// Discard sets this when the pond overflows. While it is true, StatScreen2 forces the stat
        /// screen open on every call. A quit through the quit box sets it back to false.
        /// </summary>
        public static bool GameOver = false;        //allows game to reset
        /// <summary>
        /// Set to 1 by CheckForTrophies. While it is 1, most input methods do nothing. Update turns
        /// an A press into a trip to the trophy room and a B press into closing the popup.
        /// </summary>
        public static int TrophyPop = 0;            //displays trophy popup
        /// <summary>
        /// Each flag is 1 while the volume menu is adjusting that volume. VolumeMenu sets one of
        /// them when the menu opens, and GetVolume clears both when A closes the menu.
        /// </summary>
        int VolumeChange, MusicVolumeChange;

        float ScoreX, ScoreY;                        //score location
        /// <summary>
        /// FigureScore, Clear and CheckFullBoard add to it, and each of them adds the same amount
        /// to Game1.nAllTimeScore. It returns to 0 on a quit or on a restart after game over.
        /// </summary>
        public static int CurrentScore;              // player score
        /// <summary>
        /// The number shown by the rising score text. FigureScore sets it to the placement points,
        /// and a line or level bonus earned later in the same Update is added on top.
        /// </summary>
        int DisplayScore;
        /// <summary>
        /// Vertical offset of the rising score text. Update lowers it by 2 each frame from 0 to
        /// -100 and then clears ScoreOn.
        /// </summary>
        float Up;

        /// <summary>
        /// Scratch values that Draw overwrites from DrawX and DrawY before it walks the board. The
        /// values set in the constructor are never read.
        /// </summary>
        int nBoardStartX;                            //start x for game board
        int nBoardStartY;                            //start y for game board
        /// <summary>
        /// Pixel position of the top-left cell. MoveTile uses it as the left and top limit, and the
        /// cursor returns here on a new game or a new level.
        /// </summary>
        int TileStartX;                              //start x for selection tile
        int TileStartY;                              //start y for selection tile
        /// <summary>
        /// Pixel position of the tile in hand. On the board it moves in steps of 72, together with
        /// nCol and nRow. While a discard is pending it is parked on the pond point (825, 515).
        /// </summary>
        int CursorX;                                 //x position of cursor
        int CursorY;                                 //y position of cursor
        /// <summary>
        /// Fixed origin from which Draw and PlaceTileHelper work out cell positions: cell (c, r)
        /// starts at (135 + 72c, 75 + 72r).
        /// </summary>
        int DrawX;                                   //start x for drawing board
        int DrawY;                                   //start y for drawing board
        /// <summary>
        /// Used in Draw as the base index i * 4 into nCoords for board cell i.
        /// </summary>
        int nCurrentTile;                            //next tile choice
        /// <summary>
        /// Indexed [column, row, layer]. Layer 0 is the shape index and layer 1 the colour index,
        /// and both are 99 when the cell is empty. Layer 2 becomes 1 when a tile is placed and
        /// stays 1 until ResetBoard, even after a bomb or a line clear empties the cell. Until
        /// ResetBoard first runs, every entry is 0.
        /// </summary>
        int[, ,] BoardData;                          //whether or not board tiles are taken, color of tile, connected to others
        /// <summary>
        /// nCol is the board x index and moves with CursorX. nRow is the board y index and moves
        /// with CursorY. Both must stay in 0..7 because they index BoardData directly.
        /// </summary>
        int nCol;                                    //column equals x location
        int nRow;                                    //row equals y location
        /// <summary>
        /// The pond is the rectangle (780, 480) sized 150x150. Its offsets give the single cursor
        /// point (825, 515) that every "cursor is at the pond" test compares against.
        /// </summary>
        int PondX, PondY, PondH, PondW;              //discard pond dim
        int PondXOffset, PondYOffset;                //center of discard pond
        /// <summary>
        /// The next-tile preview box. Draw pads it by 10 pixels on every side for the backing
        /// square.
        /// </summary>
        int NextTileWindwsStartX;                    //upper left x for NextTile pane
        int NextTileWindwsStartY;                    //upper left y for NextTile pane
        int NextTileWordStartX;                      //upper left x for text
        int NextTileWordStartY;                      //upper left y for text
        /// <summary>
        /// Cell size in pixels. It is also the cursor step and the unit of every board limit in
        /// MoveTile.
        /// </summary>
        int nWidth;                                  //width of tiles
        int nHeight;                                 //height of tiles
        /// <summary>
        /// The shape and colour indexes picked for NextTile. Draw copies them into ShapeColor when
        /// the preview moves into the hand.
        /// </summary>
        int nRandColor;                              //random color for tile
        int nRandShape;                              //random shape for tile
        /// <summary>
        /// Exclusive upper bounds passed to rand.Next, so a value of 2 allows indexes 0 and 1. They
        /// grow as levels are completed and return to 2 on a new game.
        /// </summary>
        int nMaxColor;                               //total colors of tiles
        int nMaxShapes;                              //total number of non- colored tiles
        /// <summary>
        /// Together these two fields form the tile queue. NextTileOn 0 means no preview exists yet.
        /// NextTileOn 1 asks Draw to move the preview into the hand and pick a new one. NextTileOn
        /// 2 means idle. A placement, a bomb or a discard sets GenerateTile, and the next Update
        /// turns that into NextTileOn 1.
        /// </summary>
        int GenerateTile;                            //allows new tiles to be drawn after previous tile is used or discarded
        int NextTileOn;                              //how many NextTiles roles have happened.
        /// <summary>
        /// Indexes of the tile in hand: [0] is the shape and [1] the colour. (21, 0) and (21, 1)
        /// are the two special tiles, and PlaceTile, ShowGreenOrRed, CheckFuse and Discard each
        /// branch on them.
        /// </summary>
        int[] ShapeColor;
        int StatScreenOn;
        /// <summary>
        /// Layout of the stat screen: the panel rectangle, the first line of text at y = 200 and
        /// the 30-pixel step between lines.
        /// </summary>
        int StatX, StatY, StatW, StatH;
        float StatTextX, StatTextY, StatTextYInterval;
        float StatLevelX, StatLevelY;
        /// <summary>
        /// 1 until the first Update fills BoardData with empty markers. The constructor sets it.
        /// </summary>
        int ResetTrigger;
        /// <summary>
        /// 1 while the rising score text is on screen. Update clears it once Up reaches -100.
        /// </summary>
        int ScoreOn;
        /// <summary>
        /// The number of cells whose layer 2 is set. CheckFullBoard rebuilds it from 0 on every
        /// call.
        /// </summary>
        int FullBoard;
        /// <summary>
        /// CheckFullCol and CheckFullRow fill these, and Clear uses them later in the same Update.
        /// ClearX is a column index, ClearY a row index, and the two flags say whether each was
        /// found. Clear resets both flags.
        /// </summary>
        int ClearX;
        int ClearY;
        int ClearCol;
        int ClearRow;
        /// <summary>
        /// Draw's roll from 0 to 30 for each new preview. A roll of 30 makes the preview a special
        /// tile.
        /// </summary>
        int BombOrWild;
        /// <summary>
        /// The sum of layer 0 over all 64 cells, as left by the last IsBoardEmpty call. It equals
        /// 64 * 99 = 6336 only when every cell is empty, because any tile's shape index is below
        /// 99. Several methods compare it against that value.
        /// </summary>
        int EmptyBoard;
        /// <summary>
        /// 1 until the next Update replays level growth through InitLevel. A quit or a restart
        /// after game over sets it again.
        /// </summary>
        int NewGame;
        /// <summary>
        /// Set by CheckForQuit when the quit box is dismissed, so that the same Enter or A is not
        /// taken by PlaceTile later in that Update. PlaceTile clears it at its end.
        /// </summary>
        int SkipGo;
        /// <summary>
        /// Start point of the rising score text: the centre of the cell just placed, less 5 pixels
        /// on each axis.
        /// </summary>
        float FloatX;
        float FloatY;
        /// <summary>
        /// The board cursor position saved when B sends the cursor to the pond. It is restored when
        /// B is pressed again or a tile is discarded.
        /// </summary>
        int BX, BY;

        /// <summary>
        /// The number of discards the gauge can hold. Going one past it ends the game. DrawBar
        /// divides PondH by it, so it must stay above zero.
        /// </summary>
        static public int MaxDiscards = 3;       //game over option
        /// <summary>
        /// Net discards. Each discard adds 1, each placement takes 1 away down to 0, and passing
        /// MaxDiscards ends the game. Completing a level resets it to 0.
        /// </summary>
        int DiscardCounter;                      //ends game with large discard pile

        //for trophy track
        int TotalRoundDiscards;
        /// <summary>
        /// Stats shown by StatScreen. The Round values reset when a completed level's stat screen
        /// is closed, and the Game values reset on a new game.
        /// </summary>
        int TotalGameDiscards;
        /// <summary>
        /// Counts placements since the last discard. RoundStreak and GameStreak follow it upward
        /// and keep the longest run.
        /// </summary>
        int CurrentStreak;
        int RoundStreak;
        int GameStreak;
        int TotalPlacedRound;
        int TotalPlacedGame;
        int ClearedTotalRound;
        int ClearedTotalGame;
        /// <summary>
        /// Multiplies the line and full-board bonuses. CheckFullBoard raises it by 1 for each
        /// completed board, and InitLevel reads it on the first Update of a game.
        /// </summary>
        static public int CurrentLevel;
        /// <summary>
        /// The number of lines cleared in the level just finished, copied when that level's stat
        /// screen closes. Trophy 27 needs it to be exactly 2.
        /// </summary>
        int TwoForTrophy;
        /// <summary>
        /// Counts levels finished in this game with no discards. Trophies 16 to 19 test it for 1,
        /// 3, 5 and 7.
        /// </summary>
        int DidNotDiscard;
        /// <summary>
        /// Update clears this at its end, so it only lasts for the frame in which the popup was
        /// closed.
        /// </summary>
        public static int TPop = 0;   //used to stop the A button from the trophyv to be pressed
        /// <summary>
        /// Set to 1 when the (21, 0) tile is discarded. It unlocks trophy 35, and nothing in this
        /// class clears it.
        /// </summary>
        int DunkedABomb;
        /// <summary>
        /// Set for the rest of an Update when the volume menu closes or a discard happens, so that
        /// PlaceTile and PlaceTileHelper ignore that frame's A press. Update clears it at the start
        /// of each frame.
        /// </summary>
        int VolumeMenuOff;
        
        /// <summary>
        /// Frame counts for a held thumbstick. A move or volume step happens on the ninth straight
        /// frame past the 0.75 threshold, and then the count starts again. GetVolume and MoveTile
        /// share leftcounter and rightcounter, and a count is kept rather than cleared when the
        /// stick is released.
        /// </summary>
        int rightcounter, upcounter, downcounter, leftcounter;
        /// <summary>
        /// Names that ShowMusic shows for SongChoice 0 to 5, in track order.
        /// </summary>
        string[] m_MusicList;

        /// <summary>
        /// Board origin, cursor start, pond and panel positions are fixed pixel values for a
        /// 1280x720 screen. CursorX/CursorY must start at the board origin (135, 75) to line up
        /// with nCol = nRow = 0.
        /// </summary>
        public Play()
        {
            // 22 shape rows by 9 colour columns. Load fills it.
            m_objTiles = new Texture2D[22, 9];
            nMusic = Vector2.Zero;
            nSound = Vector2.Zero;
            // Seeded from the clock, so runs started at different times get different tile
            // sequences.
            rand = new Random((int)DateTime.Now.Ticks);
            // The previous states start at the current input, so a key or button still held from
            // the menu is not read as a fresh press on the first frame.
            mPreviousKeyState = Keyboard.GetState();
            mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);
            nCompareTrophy = new int[36];
            QuitX = 440;
            QuitY = 210;
            // The quit box opens with No selected.
            QuitNo = 1;
            MusicVolume = .5f;
            ScoreX = 900;
            ScoreY = 90;
            nBoardStartX = 135;
            nBoardStartY = 75;
            TileStartX = 135;
            TileStartY = 75;
            CursorX = 135;
            CursorY = 75;
            DrawX = 135;
            DrawY = 75;
            // Three layers per cell: shape, colour and the used flag. The first Update fills them
            // through ResetBoard.
            BoardData = new int[BoardWidth, BoardHeight, 3];
            PondX = 780;
            PondY = 480;
            PondH = 150;
            PondW = 150;
            PondXOffset = 45;
            PondYOffset = 35;
            NextTileWindwsStartX = 780;
            NextTileWindwsStartY = 85;
            NextTileWordStartX = 775;
            NextTileWordStartY = 175;
            nWidth = 72;
            nHeight = 72;
            // A game starts with two colours and two shapes, so the first previews use only
            // indexes 0 and 1.
            nMaxColor = 2;
            nMaxShapes = 2;
            GenerateTile = 1;
            // Two entries: the shape index, then the colour index of the tile in hand.
            ShapeColor = new int[2];
            StatX = 75;
            StatY = 75;
            StatW = 1130;
            StatH = 570;
            StatTextX = 300;
            StatTextY = 200;
            StatTextYInterval = 30;
            StatLevelX = 300;
            StatLevelY = 150;
            // Both flags make the first Update set up the board and replay level growth.
            ResetTrigger = 1;
            NewGame = 1;
            // Six names, one for each music track.
            m_MusicList = new string[] { "INTRIGUE", "HAPPINESS", "INTENSITY", "JAZZY", "FUNKITUDE", "INNER PEACE" };
        }

        #region update discard pile
        /// <summary>
        /// Draws the discard gauge 30 pixels to the right of the pond, growing upward from the
        /// pond's bottom edge. Each discard adds PondH / MaxDiscards pixels in integer division,
        /// which is 150 / 3 = 50 with the defaults.
        /// </summary>
        public void DrawBar(SpriteBatch spriteBatch)
        {
            //change color of discard bar
            if (DiscardCounter > .75 * MaxDiscards)
            {
                // The thresholds scale with MaxDiscards. With 3, a count of 3 is above 2.25 and
                // shows red, 2 is above 1.5 and shows yellow, and 0 or 1 shows lime green.
                BarColor = Color.Red;
            }
            else if (DiscardCounter > .5 * MaxDiscards)
            {
                BarColor = Color.Yellow;
            }
            else
            {
                BarColor = Color.LimeGreen;
            }

            // Example: with two discards the bar is 50 * 2 = 100 pixels high and its top sits at
            // 480 + 150 - 100 = 530, so its bottom lines up with the pond's bottom at 630. With no
            // discards the rectangle has zero height.
            spriteBatch.Draw(m_objBar, new Rectangle(PondX + PondW + 30, PondY + PondH - PondH / MaxDiscards * DiscardCounter, 20, PondH / MaxDiscards * DiscardCounter), BarColor);

        }
        #endregion

        #region Score
        /// <summary>
        /// Scores the tile just placed at (nCol, nRow). The reward is higher the more of the tile's
        /// neighbours are filled. Points counts the empty neighbours, meaning cells whose layer 0
        /// is 99. The cell's position (middle, corner or edge) decides how many neighbours exist
        /// and so which range of Points applies.
        /// </summary>
        public void FigureScore()
        {
            // Points counts empty neighbours, and only neighbours inside the board are looked at.
            // That gives a range of 0..4 in the middle, 0..2 at a corner and 0..3 on an edge.
            // PlaceTileHelper has already written the cell itself, and nothing here reads or
            // changes it.
            int Points = 0;
            #region if inside middle of board
            //if not on any edge
            if (nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1))
            {
                //if all four directions open you get 100 points
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                //if some tiles are in place you get less points
                if (BoardData[nCol - 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99)
                { 
                    Points++;
                }

            }
            #endregion

            #region if on corner
            else if (nCol == 0 && nRow == 0)                    //if upper left corner
            {
                // The middle test failed, so at least one index is 0 or 7. Corners are tested
                // before edges, which lets each edge branch below assume the other index is
                // neither 0 nor 7.
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99)
                {
                    Points++;
                }

            }
            else if (nCol == 0 && nRow == BoardHeight - 1)      //if lower left corner
            {
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99)
                {
                    Points++;
                }
            }
            else if (nCol == BoardWidth - 1 && nRow == 0)      //if upper right corner
            {
                if (BoardData[nCol - 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99)
                {
                    Points++;
                }
            }
            else if (nCol == BoardWidth - 1 && nRow == BoardHeight - 1)      //if lower right corner
            {
                if (BoardData[nCol - 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99)
                {
                    Points++;
                }
            }
            #endregion

            #region if on edge
            else if (nCol == 0)                                              //if left side column
            {
                // Left column but not a corner, so the cells above and below both exist.
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99)
                {
                    Points++;
                }
            }
            else if (nCol == BoardWidth - 1)                               //if right side column
            {
                if (BoardData[nCol - 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99) 
                {
                    Points++;
                }
            }
            else if (nRow == 0)                                           //if top row
            {
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol - 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol, nRow + 1, 0] == 99) 
                {
                    Points++;
                }
            }
            else if (nRow == BoardHeight - 1)                                  //if bottom row
            {
                if (BoardData[nCol + 1, nRow, 0] == 99)
                {
                    Points++;
                }
                if (BoardData[nCol - 1, nRow, 0] == 99) 
                {
                    Points++;
                }
                if (BoardData[nCol, nRow - 1, 0] == 99) 
                {
                    Points++;
                }
            #endregion

            }
            #region award score based on variable Points
            // The same position tests pick the points table. In the middle, 0 empty neighbours
            // earn 100, 1 earns 75, 2 earns 50, and 3 or 4 earn 25. For example, a tile at (3, 3)
            // with tiles on its left and right and empty cells above and below has Points 2 and
            // earns 50. DisplayScore is set here, not added to.
            if (nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1))            //if inside board
            {
                if (Points == 0)
                {
                    CurrentScore += 100;
                    DisplayScore = 100;
                    Game1.nAllTimeScore += 100;
                }
                else if (Points == 1)
                {
                    CurrentScore += 75;
                    DisplayScore = 75;
                    Game1.nAllTimeScore += 75;
                }
                else if (Points == 2)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;
                }
                else if (Points == 3 || Points == 4)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }

            // Corner table: 0 empty neighbours earn 50, and 1 or 2 both earn 25.
            if (nCol == 0 && nRow == 0 || nCol == 0 && nRow == BoardHeight - 1 || nCol == BoardWidth - 1 && nRow == 0 || nCol == BoardWidth - 1 && nRow == BoardHeight - 1)                   //if corner
            {
                if (Points == 0)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;
                }
                else if (Points == 1)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
                else if (Points == 2)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }

            else if (nCol == 0 || nCol == BoardWidth - 1 || nRow == 0 || nRow == BoardHeight - 1)     //if edge
            {
                // Edge table: 0 empty neighbours earn 75, 1 earns 50, and 2 or 3 earn 25. A corner
                // also meets these edge tests, and the else keeps it from being scored a second
                // time.
                if (Points == 0)
                {
                    CurrentScore += 75;
                    DisplayScore = 75;
                    Game1.nAllTimeScore += 75;
                }
                else if (Points == 1)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;

                }
                else if (Points == 2)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;

                }
                else if (Points == 3)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }
            #endregion
        }
        #endregion


        #region music
        /// <summary>
        /// Allows player to change pre-loaded volume for music and soud effect either before game or during gamei
        /// </summary>
        /// <param name="mCurrentKeyState"></param>
        /// <param name="mPadState"></param>
        public void GetVolume(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {

            #region SoundVolume
            // Every branch requires the stat screen, quit box and trophy popup to be closed. This
            // block acts on the effects volume only while VolumeChange is 1, which VolumeMenu sets
            // for the X button. The arrow keys and D-pad step once per fresh press.
            if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                MainMenu.Sound = true;
                // Steps down by 0.1 without going below 0: from 0.05 the value goes to 0 rather
                // than -0.05. Setting MainMenu.Sound just above means any change of the effects
                // volume also switches effects on.
                if (SoundVolume >= .1f)
                {
                    SoundVolume -= .1f;
                }
                else
                {
                    SoundVolume = 0f;
                }
            }
            // A held stick steps the volume once every ninth frame through leftcounter. No
            // fresh-press test is made here.
            if ((mPadState.ThumbSticks.Left.X <= -.75 && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.ThumbSticks.Right.X <= -.75 && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                leftcounter++;
                if (leftcounter > 8)
                {
                    MainMenu.Sound = true;
                    if (SoundVolume >= .1f)
                    {
                        SoundVolume -= .1f;
                    }
                    else
                    {
                        SoundVolume = 0f;
                    }
                    leftcounter = 0;
                }
            }
              
            // Steps up by 0.1 and caps at 1: from 0.95 the value goes straight to 1.
            if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                MainMenu.Sound = true;
                if (SoundVolume <= .9f)
                {
                    SoundVolume += .1f;
                }
                else
                {
                    SoundVolume = 1f;
                }
            }
            if ((mPadState.ThumbSticks.Left.X >= .75 && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.ThumbSticks.Right.X >= .75 && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                rightcounter++;
                if (rightcounter > 8)
                {
                    MainMenu.Sound = true;
                    if (SoundVolume <= .9f)
                    {
                        SoundVolume += .1f;
                    }
                    else
                    {
                        SoundVolume = 1f;
                    }
                    rightcounter = 0;
                }
            }
            #endregion
          

            #region Music Volume
            // The same rules for music. This block is active while MusicVolumeChange is 1, which
            // the Y button sets. Only one of the two change flags can be set while the menu is
            // open, so the arrows move one slider.
            if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                 // Any change of the music volume also switches music on.
                 MainMenu.Music = true;
                if (MusicVolume >= .1f)
                {
                    MusicVolume -= .1f;
                }
                else
                {
                    MusicVolume = 0f;
                }

            }
            if ((mPadState.ThumbSticks.Left.X <= -.75 && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.ThumbSticks.Right.X <= -.75 && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                leftcounter++;
                if (leftcounter > 8)
                {
                    MainMenu.Music = true;
                    if (MusicVolume >= .1f)
                    {
                        MusicVolume -= .1f;
                    }
                    else
                    {
                        MusicVolume = 0f;
                    }
                    leftcounter = 0;
                }
            }



            if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                 MainMenu.Music = true;
                if (MusicVolume <= .9f)
                {
                    MusicVolume += .1f;
                }
                else
                {
                    MusicVolume = 1f;
                }

            }
            if ((mPadState.ThumbSticks.Left.X >= .75 && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.ThumbSticks.Right.X >= .75 && (mPreviousPadState.DPad.Right == ButtonState.Released && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)))
            {
              
                rightcounter++;
                if (rightcounter > 8)
                {
                    MainMenu.Music = true;
                    if (MusicVolume <= .9f)
                    {
                        MusicVolume += .1f;
                    }
                    else
                    {
                        MusicVolume = 1f;
                    }
                    rightcounter = 0;
                }
            }
            #endregion

            // A closes the menu and clears both change flags. VolumeMenuOff stops PlaceTile, which
            // runs later in this Update, from reading the same A as a placement.
            if ((mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) && VolumeMenuOn == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && VolumeMenuOn == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                VolumeMenuOn = 0;
                MusicVolumeChange = 0;
                VolumeChange = 0;
                VolumeMenuOff = 1;
            }
        }

        /// <summary>
        /// Draws the music block at (770, 235): the track name, a volume bar and the bug marker
        /// placed along the bar by MusicVolume. The name is read from m_MusicList, so SongChoice
        /// must be 0..5.
        /// </summary>
        public void ShowMusic(SpriteBatch spriteBatch)
        {

            nMusic.X = 770;
            nMusic.Y = 235;
            
            // Centres the bug on the value point. With a bar 200 pixels wide and a bug 20 wide at
            // volume 0.5, the offset is 100 - 10 = 90, so the bug spans 90 to 110 with its middle
            // at 100.
            MusicSlider = (m_objVolumeBar.Width * MusicVolume) - m_objBug.Width / 2;

            spriteBatch.DrawString(m_objAccentFont, "Music:", new Vector2(nMusic.X, nMusic.Y-10), Color.Black);
            spriteBatch.DrawString(m_objAccentFont, m_MusicList[SongChoice], new Vector2(nMusic.X+100, nMusic.Y - 10), Color.White); 
            spriteBatch.Draw(m_objButtonY, new Rectangle((int)nMusic.X, (int)nMusic.Y + 90, m_objButtonX.Width / 2, m_objButtonX.Height / 2), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Music Volume", new Vector2(nMusic.X + 50, nMusic.Y + 85), Color.Black);
            spriteBatch.Draw(m_objVolumeBar, new Rectangle((int)nMusic.X, (int)nMusic.Y + 60, m_objVolumeBar.Width, m_objVolumeBar.Height), Color.White);
            spriteBatch.Draw(m_objBug,new Rectangle((int)nMusic.X+(int)MusicSlider,(int)nMusic.Y + 60 - m_objBug.Height/2, m_objBug.Width, m_objBug.Height), Color.White);         
        }


        /// <summary>
        /// Draw calls this instead of ShowMusic while MainMenu.Music is false.
        /// </summary>
        public void ShowMusicOn(SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(m_objButtonY, new Rectangle(770, 285, m_objButtonX.Width / 2, m_objButtonX.Height / 2), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Music On", new Vector2(810, 287), Color.Black);   
        }

        /// <summary>
        /// The effects block sits at (770, 325), 90 pixels below the music block. Its slider uses
        /// SoundVolume in the same way ShowMusic uses MusicVolume.
        /// </summary>
        public void ShowSound(SpriteBatch spriteBatch)
        {
            nSound.X = 770;
            nSound.Y = 325;

            SoundSlider = (m_objVolumeBar.Width * SoundVolume )- m_objBug.Width / 2; 

            spriteBatch.Draw(m_objButtonX, new Rectangle((int)nSound.X, (int)nSound.Y + 90, m_objButtonY.Width / 2, m_objButtonX.Height / 2), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Effects Volume", new Vector2(nSound.X + 50, nSound.Y + 95), Color.Black);
            spriteBatch.Draw(m_objVolumeBar, new Rectangle((int)nSound.X, (int)nSound.Y + 60, m_objVolumeBar.Width, m_objVolumeBar.Height), Color.White);

            spriteBatch.Draw(m_objBug, new Rectangle((int)nSound.X + (int)SoundSlider, (int)nSound.Y + 60 - m_objBug.Height / 2, m_objBug.Width, m_objBug.Height), Color.White);
        }


        /// <summary>
        /// Draw calls this instead of ShowSound while MainMenu.Sound is false.
        /// </summary>
        public void ShowSoundOn(SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(m_objButtonX, new Rectangle(770, 385, m_objButtonY.Width / 2, m_objButtonX.Height / 2), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Effects On", new Vector2(810, 387), Color.Black);
        }

        /// <summary>
        ///  Plays the selected music track and lets the player switch tracks.
        /// </summary>
        public void PlayMusic(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {

            // The right shoulder or the + key moves to the next track, and the left shoulder or
            // the - key to the previous one. The limits keep SongChoice within 0..5, so a press at
            // either end does nothing. The song is stopped first, and the changed choice then
            // makes the check below start the new track in this same call.
            if ((mCurrentKeyState.IsKeyDown(Keys.Add) && mPreviousKeyState.IsKeyUp(Keys.Add) && SongChoice < 5 && SongChoice >= 0) ||
                (mPadState.Buttons.RightShoulder == ButtonState.Pressed && mPreviousPadState.Buttons.RightShoulder == ButtonState.Released && SongChoice < 5 && SongChoice >= 0))
            {
                MediaPlayer.Stop();
                SongChoice++;
            }
            else if ((mCurrentKeyState.IsKeyDown(Keys.Subtract) && mPreviousKeyState.IsKeyUp(Keys.Subtract) && SongChoice <= 5 && SongChoice > 0) ||
                (mPadState.Buttons.LeftShoulder == ButtonState.Pressed && mPreviousPadState.Buttons.LeftShoulder == ButtonState.Released && SongChoice <= 5 && SongChoice > 0))
            {
                MediaPlayer.Stop();
                SongChoice--;
            }

            // Applied on every call. Update runs this before GetVolume, so a volume step reaches
            // the player on the next Update.
            MediaPlayer.Volume = MusicVolume;

            // A new track starts only when the choice changed since the last Update, or when
            // BeginMusic was cleared by a new game or a quit. Otherwise the current song keeps
            // playing. Update sets PreviousSongChoice at its end, which makes this comparison a
            // one-frame change test.
            if (SongChoice != PreviousSongChoice || BeginMusic == 0)
            {
                MediaPlayer.Play(m_objMusicTracks[SongChoice]);
                BeginMusic = 1;
            }
        }

        /// <summary>
        /// Sets off Fuse sound effect when a bomb tile is the current tile in hand
        /// </summary>
        public void CheckFuse()
        {
            // Draw calls this right after a new tile enters the hand. The fuse sound loops, so it
            // keeps going while the (21, 0) tile is held, and any other tile stops it. PlaceTile
            // also stops it when that tile is used, and Update stops it when the board is empty.
            if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
            {
                if (MainMenu.Sound)
                {
                    iFuse.Volume = SoundVolume;
                    iFuse.Play();
                }
            }
            else
            {
                iFuse.Stop();
            }
        }
        #endregion

        #region discard
        /// <summary>
        /// 
        /// Discards.   This function checks first to see if B is pressed.  The CursorX and CursorY swap so 
        /// the current tile becomes the pond, and vise versa.  When the Current Tile is the pond, the user
        /// can press "A" at the pond.  This will play a charming sound effect as well as remove the current
        /// tile.  It also adds to the DiscardCounter and calculates how many discards were made.
        /// 
       /// </summary>
        /// <param name="mCurrentKeyState"></param>
        public void Discard(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // A trophy popup, or a popup closed by B earlier in this Update (TPop), blocks all
            // three steps below, so that the B press is not also read as a trip to the pond.
            if (TrophyPop == 0 && TPop == 0)
            {

                //switch current tile with discard pond to pull tile back out
                if ((mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && CursorX == (PondX + PondXOffset) && CursorY == (PondY + PondYOffset) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                    (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && CursorX == (PondX + PondXOffset) && CursorY == (PondY + PondYOffset) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
                {

                    // Returns to the saved board cell. MoveTile is blocked while the cursor is
                    // parked on the pond, so nCol and nRow still match the restored position.
                    CursorX = BX;
                    CursorY = BY;
                }
                else if ((mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && NewGame !=1 && TrophyRoom.StopRepeat == false && TrophyPop == 0 && Game1.ControlTrigger == 0) ||
                        (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && NewGame != 1 && TrophyRoom.StopRepeat == false && TrophyPop == 0 && Game1.ControlTrigger == 0))
                {
                    // Saves the board cursor and parks it on the pond point. That blocks MoveTile,
                    // VolumeMenu and the quit key until the cursor comes back. The else if means
                    // the press that brings the cursor back cannot also send it out again.
                    BX = CursorX;
                    BY = CursorY;
                    CursorX = PondX + PondXOffset;
                    CursorY = PondY + PondYOffset;
                }
                    //discard tile
                if ((mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) && CursorX == (PondX + PondXOffset) && CursorY == (PondY + PondYOffset) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0) ||
                    (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && CursorX == (PondX + PondXOffset) && CursorY == (PondY + PondYOffset) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0))
                {
                    // Discarding plays the splash, puts the cursor back on its board cell, asks
                    // for a new tile through GenerateTile and breaks the placement streak.
                    if (MainMenu.Sound)
                    {
                        iSplash.Volume = SoundVolume;
                        iSplash.Play();
                    }
                    CursorX = BX;
                    CursorY = BY;
                    if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
                    {
                        // Throwing the (21, 0) tile into the pond unlocks trophy 35 in
                        // CheckForTrophies.
                        DunkedABomb = 1;
                    }
                    GenerateTile = 1;
                    DiscardCounter++;
                    TotalRoundDiscards++;
                    TotalGameDiscards++;
                    CurrentStreak = 0;
                    // Keeps PlaceTile, later in this Update, from reading the same A as a
                    // placement on the cell the cursor has just returned to.
                    VolumeMenuOff = 1;
                }
                //if discard pile reaches MaxDiscards ends game.
                if (DiscardCounter > MaxDiscards)
                {
                    // With MaxDiscards at 3, discards 1 to 3 only fill the gauge. A fourth with no
                    // placement in between brings the count to 4 and ends the game. Each placement
                    // in between takes the count back by one.
                    if (MainMenu.Sound)
                    {
                        iBomb.Volume = SoundVolume;
                        iBomb.Play();
                    }
                    // The counter is reset here. StatScreen2 opens the stat screen in this same
                    // Update, because GameOver is now true.
                    DiscardCounter = 0;
                    GameOver = true;
                }
            }
        }
        #endregion

        #region statscreen
        /// <summary>
        /// clears board
        /// </summary>
        public void ResetBoard()
        {
            // Marks every cell empty, with 99 in the shape and colour layers, and clears the used
            // layer. That starts the new level's count in CheckFullBoard. Scores and the tile in
            // hand are not touched.
            for (int i = 0; i < BoardWidth; i++)
            {
                for (int j = 0; j < BoardHeight; j++)
                {
                    BoardData[i, j, 0] = 99;
                    BoardData[i, j, 1] = 99;
                    BoardData[i, j, 2] = 0;
                }
            }
            // Clearing ResetTrigger keeps Update from resetting the board again.
            ResetTrigger = 0;
        }

        /// <summary>
        /// Checks to see if board is empty.
        /// </summary>
        public void IsBoardEmpty()
        {
            // Leaves the layer-0 sum in EmptyBoard instead of returning a result, and callers
            // compare it with 64 * 99 = 6336. One tile of shape 5 anywhere gives 6336 - 99 + 5 =
            // 6242, so the test fails as soon as any cell holds a tile.
            EmptyBoard = 0;
            for (int i = 0; i < BoardWidth; i++)
            {
                for (int j = 0; j < BoardHeight; j++)
                {
                    EmptyBoard += BoardData[i, j, 0];
                }
            }
        }

        /// <summary>
        /// Checks to see if board is completely full to display full board statistics
        /// </summary>
        public void CheckFullBoard()
        {
            // Counts cells that have held a tile at any time this level, not cells that are full
            // now, because line clears and bombs leave layer 2 set. The level ends once all 64
            // cells have been used.
            FullBoard = 0;
            for (int i = 0; i < BoardWidth; i++)
            {
                for (int j = 0; j < BoardHeight; j++)
                {
                    if (BoardData[i, j, 2] == 1)
                    {
                        FullBoard++;
                    }
                }
            }
            if (FullBoard == BoardHeight * BoardWidth)
            {
                #region color and shape sequencer
                //add complete
                if (CurrentLevel % 3 == 0 && CurrentLevel < 24)
                {
                    // Completing levels 3, 6, ... 21 adds a colour, completing any other level
                    // below 24 adds a shape, and completing level 24 jumps to 9 colours and 21
                    // shapes. InitLevel repeats this rule and must be kept in step with it.
                    nMaxColor++;
                }
                else if (CurrentLevel < 24)
                {
                    nMaxShapes++;
                }
                else if (CurrentLevel == 24) //super level remove bombs
                {
                    nMaxColor = 9;
                    nMaxShapes = 21;
                }
                #endregion
                // The bonus uses the level just completed, so finishing level 3 gives 3000. It is
                // also added to DisplayScore, so any rising text still on screen carries it.
                CurrentScore += (1000 * CurrentLevel);
                DisplayScore += 1000 * CurrentLevel;
                Game1.nAllTimeScore += (1000 * CurrentLevel);
                if (MainMenu.Sound)
                {
                    iCleared.Volume = SoundVolume;
                    iCleared.Play();
                }
                // The level is raised before ResetBoard empties the board. StatScreen and
                // StatScreen2 read an empty board above level 1 as a finished level and work with
                // CurrentLevel - 1.
                CurrentLevel++;
                DiscardCounter = 0;
                ResetBoard();
                StatScreenOn = 1;
            }
        }

        /// <summary>
        /// Displays stats from each level, and total Game Stats.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void StatScreen(SpriteBatch spriteBatch)
        {

            // Dims the whole 1280x720 screen, then draws the stat panel on top.
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.White);
            spriteBatch.Draw(m_objStatScreen, new Rectangle(StatX, StatY, StatW, StatH), Color.White);
            // An empty board above level 1 is treated as a completed level. Its number is
            // CurrentLevel - 1, because CheckFullBoard has already raised the level.
            if (EmptyBoard == (BoardHeight * BoardWidth) * 99 && CurrentLevel != 1)
            {

                // Each heading is drawn three times, in white, then black, then red, each copy one
                // pixel further down and right. The red text ends up on top of a white and a black
                // copy offset up and to the left.
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX - 2f, StatLevelY - 3f), Color.White);
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX - 1f, StatLevelY - 2f), Color.Black);
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX, StatLevelY), Color.Red);
                if (GameOver == false)
                {
                    // The level-complete art is centred on x = 640 using the game-over image's
                    // size, at y = 25.
                    spriteBatch.Draw(m_objLevelComplete, new Rectangle(640 - (m_objGameOver.Width / 2), 25, m_objGameOver.Width, m_objGameOver.Height), Color.White); //congrats title
                }
            }
            else
            {
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + CurrentLevel, new Vector2(StatLevelX - 2f, StatLevelY - 3f), Color.White);
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + CurrentLevel, new Vector2(StatLevelX - 1f, StatLevelY - 2f), Color.Black);
                spriteBatch.DrawString(m_objStatFont, "LEVEL " + CurrentLevel, new Vector2(StatLevelX, StatLevelY), Color.Red);
            }
            // this score will be correct always to display score of level you just completed
            spriteBatch.DrawString(m_objStatFont, "Score: " + CurrentScore, new Vector2(StatLevelX + 600 - 2f, StatLevelY - 3f), Color.White);
            spriteBatch.DrawString(m_objStatFont, "Score: " + CurrentScore, new Vector2(StatLevelX + 600 - 1f, StatLevelY - 2f), Color.Black);
            spriteBatch.DrawString(m_objStatFont, "Score: " + CurrentScore, new Vector2(StatLevelX + 600, StatLevelY), Color.Red);

            // Level Stats
            spriteBatch.DrawString(m_objStatFont, "LEVEL STATISTICS", new Vector2(StatTextX, StatTextY), Color.White);
            // Lines are 30 pixels apart, starting from y = 200. Level rows use steps 1 to 5, the
            // game heading step 6, game rows steps 7 to 10 and the prompt step 11, so the last
            // value row sits at 200 + 30 * 10 = 500. Each value is drawn 650 pixels to the right
            // of its label.
            spriteBatch.DrawString(m_objPlayScreen, "Total Tiles Placed:", new Vector2(StatTextX, StatTextY + StatTextYInterval), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalPlacedRound, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Longest Streak Without Discard:     ", new Vector2(StatTextX, StatTextY + StatTextYInterval * 2), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + RoundStreak, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 2), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Current Streak:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 3), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + CurrentStreak, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 3), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Total Discards This Level:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 4), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalRoundDiscards, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 4), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Rows & Columns Cleared This Level:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 5), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + ClearedTotalRound, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 5), Color.Black);

            //Game Stats
            spriteBatch.DrawString(m_objStatFont, "GAME STATISTICS", new Vector2(StatTextX, StatTextY + StatTextYInterval * 6), Color.White);
            spriteBatch.DrawString(m_objPlayScreen, "Total Tiles Placed:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 7), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalPlacedGame, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 7), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Longest Streak Without Discard:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 8), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + GameStreak, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 8), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Total Discards This Game:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 9), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalGameDiscards, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 9), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Rows & Columns Cleared This Game:", new Vector2(StatTextX, StatTextY + StatTextYInterval * 10), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + ClearedTotalGame, new Vector2(StatTextX + 650, StatTextY + StatTextYInterval * 10), Color.Black);

            spriteBatch.DrawString(m_objAccentFont, "To Continue", new Vector2(StatTextX + (m_objButtonA.Width / 2f) + 10, StatTextY + StatTextYInterval * 11 + 20), Color.Black);
            // The B button picture is drawn in both branches. Only the game-over title depends on
            // the state.
            if (StatScreenOn == 1 && GameOver == true)
            {
                spriteBatch.Draw(m_objGameOver, new Rectangle(640 - (m_objGameOver.Width / 2), 25, m_objGameOver.Width, m_objGameOver.Height), Color.White); //game over title
                spriteBatch.Draw(m_objButtonB, new Rectangle((int)StatTextX, (int)StatTextY + (int)StatTextYInterval * 11 - 5, m_objButtonA.Width / 3 * 2, m_objButtonA.Height / 3 * 2), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objButtonB, new Rectangle((int)StatTextX, (int)StatTextY + (int)StatTextYInterval * 11 - 5, m_objButtonA.Width / 3 * 2, m_objButtonA.Height / 3 * 2), Color.White);
            }
        }

        /// <summary>
        /// Press B for StatScreen when not displayed.  Resets to game when B is pressed, clears track for each level.
        /// </summary>
        /// <param name="mCurrentKeyState"></param>
        public void StatScreen2(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // T or a fully pulled right trigger opens the screen during play, and GameOver forces
            // it open on every call. The trigger test needs exactly 1.0, so a trigger that is only
            // partly pulled does nothing.
            if ((mCurrentKeyState.IsKeyDown(Keys.T) && mPreviousKeyState.IsKeyUp(Keys.T) && StatScreenOn == 0) ||
                (mPadState.Triggers.Right == 1.0f && StatScreenOn == 0) ||
                GameOver == true)
            {
                StatScreenOn = 1;
            }
            // B closes the screen. Discard checks StatScreenOn before this method runs in Update,
            // so this B is not also taken as a trip to the pond.
            if ((mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && StatScreenOn == 1) ||
                (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && StatScreenOn == 1))
            {
                StatScreenOn = 0;
                // After a completed level, closing the screen starts the next level's round stats
                // and puts the cursor on the top-left cell. Closing it in the middle of a level
                // leaves everything as it was.
                if (EmptyBoard == (BoardHeight * BoardWidth) * 99 && CurrentLevel != 1)
                {
                    RoundStreak = 0;
                    if (TotalRoundDiscards == 0)
                    {
                        // Counts a level finished without a single discard, for trophies 16 to 19.
                        DidNotDiscard++;
                    }
                    TotalRoundDiscards = 0;
                    TotalPlacedRound = 0;
                    // Keeps the number of lines cleared in the finished level for trophy 27 before
                    // the round count is cleared.
                    TwoForTrophy = ClearedTotalRound;
                    ClearedTotalRound = 0;
                    CursorX = TileStartX;
                    CursorY = TileStartY;
                    nCol = 0;
                    nRow = 0;
                }
            }
        }
        #endregion

        #region level clearing
        /// <summary>
        /// Replays the same growth as CheckFullBoard for levels 1..Level-1, so a game continued at
        /// a later level starts with the right number of colours and shapes. For example, Level 7
        /// runs i = 1..6. That gives colours +2 (at i = 3 and 6) and shapes +4, so a game starting
        /// with 2 and 2 ends with 4 colours and 6 shapes. From level 25 on, it is the full set of
        /// 9 colours and 21 shapes, as after level 24 is cleared.
        /// </summary>
        public void InitLevel(int Level)
        {
            // Adds to the current values rather than setting them, so it relies on nMaxColor and
            // nMaxShapes being 2 when it starts. Update calls it once per game through the NewGame
            // flag, and only when CurrentLevel is above 1.
            for (int i = 1; i < Level; i++)
            {
                if (i % 3 == 0 && i < 24)
                {
                    nMaxColor++;
                }
                else if (i < 24)
                {
                    nMaxShapes++;
                }
                else if (i == 24)
                {
                    nMaxColor = 9;
                    nMaxShapes = 21;
                }
            }
        }

        /// <summary>
        /// clears any matching column or row
        /// </summary>
        public void Clear()
        {
            // Uses the flags and indexes left by CheckFullCol and CheckFullRow earlier in this
            // Update. Emptied cells keep their used layer, so they still count toward
            // CheckFullBoard. When a row and a column are both cleared, their shared cell is
            // simply emptied twice.
            int x = 0;
            int y = 0;
            if (ClearCol == 1)
            {
                for (int j = 0; j < BoardHeight; j++)
                {
                    BoardData[ClearX, y + j, 0] = 99;
                    BoardData[ClearX, y + j, 1] = 99;
                }
                // Each line counts once in both stat totals, so a row and a column together add 2.
                ClearedTotalRound++;
                ClearedTotalGame++;
            }
            if (ClearRow == 1)
            {
                for (int i = 0; i < BoardWidth; i++)
                {
                    BoardData[x + i, ClearY, 0] = 99;
                    BoardData[x + i, ClearY, 1] = 99;
                }
                ClearedTotalRound++;
                ClearedTotalGame++;
            }

            #region add to score track
            // The bonus scales with the level. At level 4, a row and a column together give 500 *
            // 4 = 2000, and one line gives 400. DisplayScore is added to, so a level-4 edge tile
            // with one empty neighbour that completes one line shows 50 + 400 = 450.
            if (ClearRow == 1 && ClearCol == 1)
            {
                CurrentScore += 500 * CurrentLevel;
                DisplayScore += 500 * CurrentLevel;
                Game1.nAllTimeScore += 500 * CurrentLevel;
                if (MainMenu.Sound)
                {
                    iWhoosh.Volume = SoundVolume;
                    iWhoosh.Play();
                }
            }
            else if (ClearRow == 1 || ClearCol == 1)
            {
                CurrentScore += 100 * CurrentLevel;
                DisplayScore += 100 * CurrentLevel;
                Game1.nAllTimeScore += 100 * CurrentLevel;
                if (MainMenu.Sound)
                {
                    iWhoosh.Volume = SoundVolume;
                    iWhoosh.Play();
                }
            }
            #endregion

            // The flags are cleared after each call, so a line is only cleared in the Update that
            // found it.
            ClearCol = 0;
            ClearRow = 0;
        }

        /// <summary>
        /// check top row if all the columns are equal
        /// </summary>
        public void CheckFullCol()
        {
            // Marks a column whose eight cells all hold a tile. An empty cell has 99 in layer 1
            // and fails the test, while layer 0 is never below 0 here. The fixed y + 0 to y + 7
            // terms assume BoardHeight is 8.
            int y = 0;
            for (int i = 0; i < BoardWidth; i++)
            {
                if (BoardData[i, y, 0] >= 0 && BoardData[i, y, 1] < 99 &&
                    BoardData[i, y + 1, 0] >= 0 && BoardData[i, y + 1, 1] < 99 &&
                    BoardData[i, y + 2, 0] >= 0 && BoardData[i, y + 2, 1] < 99 &&
                    BoardData[i, y + 3, 0] >= 0 && BoardData[i, y + 3, 1] < 99 &&
                    BoardData[i, y + 4, 0] >= 0 && BoardData[i, y + 4, 1] < 99 &&
                    BoardData[i, y + 5, 0] >= 0 && BoardData[i, y + 5, 1] < 99 &&
                    BoardData[i, y + 6, 0] >= 0 && BoardData[i, y + 6, 1] < 99 &&
                    BoardData[i, y + 7, 0] >= 0 && BoardData[i, y + 7, 1] < 99)
                {
                    ClearX = i;
                    ClearCol = 1;
                }
            }
        }

        /// <summary>
        /// checks left side  row if all the columns match
        /// </summary>
        public void CheckFullRow()
        {
            // The same test across a row, leaving the row index in ClearY. The first cell tests
            // layer 0 below 99 rather than layer 1. Every write in this class sets or clears both
            // layers together, so the two tests agree. The x + 0 to x + 7 terms assume BoardWidth
            // is 8.
            int x = 0;

            for (int i = 0; i < BoardHeight; i++)
            {
                if (BoardData[x, i, 0] >= 0 && BoardData[x, i, 0] < 99 &&
              BoardData[x + 1, i, 0] >= 0 && BoardData[x + 1, i, 1] < 99 &&
              BoardData[x + 2, i, 0] >= 0 && BoardData[x + 2, i, 1] < 99 &&
              BoardData[x + 3, i, 0] >= 0 && BoardData[x + 3, i, 1] < 99 &&
              BoardData[x + 4, i, 0] >= 0 && BoardData[x + 4, i, 1] < 99 &&
              BoardData[x + 5, i, 0] >= 0 && BoardData[x + 5, i, 1] < 99 &&
              BoardData[x + 6, i, 0] >= 0 && BoardData[x + 6, i, 1] < 99 &&
              BoardData[x + 7, i, 0] >= 0 && BoardData[x + 7, i, 1] < 99)
                {
                    ClearY = i;
                    ClearRow = 1;
                }
            }
        }
        #endregion

        #region place tile
        /// <summary>
        /// This function gets called when player places currentTile on selectedtile
        /// </summary>
        public void PlaceTileHelper()
        {
            // Every placement path goes through here. These gates also refuse a placement in a
            // frame where the volume menu was just closed or a discard just happened, which
            // VolumeMenuOff marks.
            if (VolumeMenuOff == 0 && TrophyPop == 0 && StatScreenOn == 0 && Game1.ControlTrigger == 0)
            {
                // Writes the shape, the colour and the used flag. FigureScore runs after this and
                // reads only the neighbours of the cell at nCol and nRow.
                BoardData[nCol, nRow, 0] = ShapeColor[0];
                BoardData[nCol, nRow, 1] = ShapeColor[1];
                BoardData[nCol, nRow, 2] = 1;
                FigureScore();
                ScoreOn = 1;
                GenerateTile = 1;
                // The centre of the cell less 5 pixels. At nCol 2 that is 135 + 144 + 36 - 5 =
                // 310, and at nRow 0 it is 75 + 0 + 36 - 5 = 106.
                FloatX = DrawX + (nCol * nWidth) + (nWidth * .5f) - 5;
                FloatY = DrawY + (nRow * nHeight) + (nHeight * .5f) - 5;
                if (MainMenu.Sound)
                {
                    iClick.Volume = SoundVolume;
                    iClick.Play();
                }
                //decrease Discard PondTotal by 1 every tile placed to enable recovery from pile up
                if (DiscardCounter > 0)
                {
                    // Each placement takes one off the discard count without going below 0, so
                    // three placements undo three discards.
                    DiscardCounter--;
                }
                // The streak counts placements since the last discard. The round and game bests
                // follow it upward and never drop here.
                CurrentStreak++;
                if (CurrentStreak > RoundStreak)
                {
                    RoundStreak = CurrentStreak;
                }
                if (RoundStreak > GameStreak)
                {
                    GameStreak = RoundStreak;
                }
                TotalPlacedRound++;
                TotalPlacedGame++;
                // nTotals is the all-time placement count that trophies 5 to 8 test.
                Game1.nTotals++;
            }
        }

        /// <summary>
        /// Handles Enter or a fresh A press on the board cell at nCol and nRow. The (21, 0) tile
        /// empties an occupied cell. On an empty cell, the (21, 1) tile needs an empty board or any
        /// occupied neighbour. Any other tile needs at least one occupied neighbour, and every
        /// occupied neighbour must match its shape or colour or be a shape-21 tile. ShowGreenOrRed
        /// repeats these rules to colour the cursor cell, so a change here needs the same change
        /// there.
        /// </summary>
        public void PlaceTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // SkipGo holds off placement for one Update after the quit box is dismissed. It is
            // cleared at the end of this method whether or not these gates pass.
            if (Game1.ControlTrigger == 0 && QuitMenuOn == 0 && VolumeMenuOn == 0 && VolumeMenuOff == 0 && SkipGo == 0 && StatScreenOn == 0 && TrophyPop == 0)
            {          

                #region error sound
                //IT IS AN ERROR UNLESS
                //the space is empty or the tile is a bomb
                if ((BoardData[nCol, nRow, 0] != 99 && mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter)) ||
                    (BoardData[nCol, nRow, 0] != 99 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    // Any press on an occupied cell plays the refusal sound here, except with the
                    // (21, 0) tile, whose branch below uses that occupied cell.
                    if (MainMenu.Sound && !(ShapeColor[0] == 21 && ShapeColor[1] == 0))
                    {
                        iNoPlace.Volume = SoundVolume;
                        iNoPlace.Play();
                    }
                }
                #endregion

                #region for bombs
                //FOR BOMB
                //if a bomb, and enter is pressed, 
                if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
                {
                    // Only an occupied cell can be emptied. Layer 2 stays set, so the cell still
                    // counts as used toward finishing the level, and no points are given.
                    if ((mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nCol, nRow, 0] != 99) ||
                        (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nCol, nRow, 0] != 99))
                    {

                        BoardData[nCol, nRow, 0] = 99;
                        BoardData[nCol, nRow, 1] = 99;
                        GenerateTile = 1;
                        Game1.nBombs++;

                        if (MainMenu.Sound)
                        {
                            iFuse.Stop();
                            iBomb.Volume = SoundVolume;
                            iBomb.Play();
                        }
                    }
                    else if (mCurrentKeyState.IsKeyDown(Keys.Enter) || (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                    {
                        // Reached when the press lands on an empty cell with the (21, 0) tile in
                        // hand.
                        if (MainMenu.Sound)
                        {
                            iNoPlace.Volume = SoundVolume;
                            iNoPlace.Play();
                        }
                    }
                }
                #endregion
                else if ((mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nCol, nRow, 0] == 99) ||
                    (mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nCol, nRow, 0] == 99))
                {
                    #region oddball tile
                    //only place oddball tile if board is empty
                    if (ShapeColor[0] == 21 && ShapeColor[1] == 1 && BoardData[nCol, nRow, 0] == 99) //nCol greater than 0 to check for right side for a key
                    {
                        // IsBoardEmpty runs before placing, so the sum does not yet include this
                        // tile. Update puts the (21, 1) tile in hand whenever the board is empty,
                        // so this path places the first tile of every level.
                        IsBoardEmpty();
                        if (EmptyBoard == (BoardHeight * BoardWidth) * 99)
                        {
                            PlaceTileHelper();
                            EmptyBoard = 0; //this reset is needed because too many checks on double the oddball tile is needed....its a hack
                        }
                        else if ((nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1)))   //if inside middle of board
                        {
                            // Neighbours only need to be occupied, by any tile. Nothing is
                            // matched.
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99
                                || BoardData[nCol, nRow + 1, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            { 
                                if (MainMenu.Sound) 
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == 0 && nRow == 0)                    //if upper left corner
                        {
                            // Corners and edges test only the neighbours that exist. Corners are
                            // tested first, so each edge branch below always has two neighbours
                            // along the edge.
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == 0 && nRow == BoardHeight - 1)      //if lower left corner
                        {
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            { 
                                if (MainMenu.Sound) 
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == BoardWidth - 1 && nRow == 0)      //if upper right corner
                        {
                            if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == BoardWidth - 1 && nRow == BoardHeight - 1)      //if lower right corner
                        {
                            if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == 0)                                              //if left side column
                        {
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99
                                || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nCol == (BoardWidth - 1))                               //if right side column
                        {
                            if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99 
                                || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nRow == 0)                                           //if top row
                        {
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99
                                || BoardData[nCol, nRow + 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else 
                            {
                                if (MainMenu.Sound) 
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                        else if (nRow == BoardHeight - 1)                                  //if bottom row
                        {
                            if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99 
                                || BoardData[nCol, nRow - 1, 0] != 99)
                            {
                                PlaceTileHelper();
                            }
                            else
                            {
                                if (MainMenu.Sound)
                                {
                                    iNoPlace.Volume = SoundVolume;
                                    iNoPlace.Play();
                                }
                            }
                        }
                    }
                    #endregion
                    #region else
                    else //rest of this function evaluates when placing normal tiles
                    {
                        //if all directions  are empty
                        if (nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1))    //if inside middle
                        {
                            // With no occupied neighbour nothing is placed and no sound plays,
                            // because a normal tile must touch at least one tile. Clearing
                            // GenerateTile leaves the tile in hand.
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                && BoardData[nCol, nRow + 1, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {  

                                // A neighbour passes when it matches the hand's shape (layer 0) or
                                // colour (layer 1), is empty, or is a shape-21 tile; only the (21,
                                // 1) tile is ever written to the board. For example, with shape 3
                                // colour 1 in hand, neighbours (3, 0) and (5, 1) both pass, while
                                // a neighbour (4, 0) fails and refuses the placement. The nested
                                // ifs stop at the first neighbour that fails.
                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                        {

                                            if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                                || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                            {
                                                PlaceTileHelper();
                                            }
                                            else
                                            {
                                                if (MainMenu.Sound)
                                                {
                                                    iNoPlace.Volume = SoundVolume;
                                                    iNoPlace.Play();
                                                }
                                            }

                                        }
                                        else
                                        {
                                            if (MainMenu.Sound)
                                            {
                                                iNoPlace.Volume = SoundVolume;
                                                iNoPlace.Play();
                                            }
                                        }

                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }

                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }

                            }
                        }
                        else if (nCol == 0 && nRow == 0)                    //if upper left corner
                        {
                            // Corner version of the same rule, with two neighbours.
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {

                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {
                                        PlaceTileHelper();
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }

                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }

                        }
                        else if (nCol == 0 && nRow == BoardHeight - 1)      //if lower left corner
                        {
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {

                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                    {
                                        PlaceTileHelper();
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }

                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }

                        }
                        else if (nCol == BoardWidth - 1 && nRow == 0)      //if upper right corner
                        {
                            if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {
                                        PlaceTileHelper();
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }

                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }

                        }
                        else if (nCol == BoardWidth - 1 && nRow == BoardHeight - 1)      //if lower right corner
                        {
                            if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                    {
                                        PlaceTileHelper();
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }

                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nCol == 0)                                              //if left side column
                        {
                            // Edge version with three neighbours. Corners were handled above, so
                            // nRow - 1 and nRow + 1 are both on the board.
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99
                                && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {
                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            PlaceTileHelper();
                                        }
                                        else
                                        {
                                            if (MainMenu.Sound)
                                            {
                                                iNoPlace.Volume = SoundVolume;
                                                iNoPlace.Play();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }
                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nCol == BoardWidth - 1)                               //if right side column
                        {
                            if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99
                                && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {
                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                             || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            PlaceTileHelper();
                                        }
                                        else
                                        {
                                            if (MainMenu.Sound)
                                            {
                                                iNoPlace.Volume = SoundVolume;
                                                iNoPlace.Play();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }
                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == 0)                                           //if top row
                        {
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                && BoardData[nCol, nRow + 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                        {
                                            PlaceTileHelper();
                                        }
                                        else
                                        {
                                            if (MainMenu.Sound)
                                            {
                                                iNoPlace.Volume = SoundVolume;
                                                iNoPlace.Play();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }
                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == BoardHeight - 1)                                  //if bottom row
                        {
                            if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                && BoardData[nCol, nRow - 1, 0] == 99)
                            {
                                GenerateTile = 0;
                            }
                            else
                            {
                                if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            PlaceTileHelper();
                                        }
                                        else
                                        {
                                            if (MainMenu.Sound)
                                            {
                                                iNoPlace.Volume = SoundVolume;
                                                iNoPlace.Play();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (MainMenu.Sound)
                                        {
                                            iNoPlace.Volume = SoundVolume;
                                            iNoPlace.Play();
                                        }
                                    }
                                }
                                else
                                {
                                    if (MainMenu.Sound)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }

                        }

                    }
                    #endregion
                }

            }

            // Cleared whether or not the gate passed, so SkipGo lasts exactly one Update.
            SkipGo = 0;
        }

        #endregion

        #region move tile
        /// <summary>
        /// checks for arrow presses or joystick
        /// </summary>
        public void MoveTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // Movement is off while any overlay is open or the cursor is parked on the pond. Both
            // cursor coordinates must differ from the pond point, and on the board they always do.
            // The Guide check keeps presses made while the system guide is showing from moving the
            // cursor.
            if (!Guide.IsVisible && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 && CursorX != (PondX + PondXOffset) && CursorY != (PondY + PondYOffset))
            {
                // Each fresh press moves one cell and keeps CursorX and nCol in step. The else-if
                // chain allows only one D-pad or arrow move per frame.
                if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)) ||
                    (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released))
                {

                    // The limit is the board's right edge measured from x = 0, not from the start
                    // x of 135. For example, 72 * 8 = 576, so a move is allowed from CursorX 567
                    // (nCol 6) to 639 (nCol 7). From 639 it is refused, which keeps nCol at 7 or
                    // below.
                    if (CursorX <= nWidth * BoardWidth)
                    {
                        CursorX += nWidth;
                        nCol++;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    } //restricts Pond Cursor from moving through the double board rendered, FOR BUG FIX
                }

                else if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)) ||
                    (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released))
                {

                    // No move is allowed from x = 135, which keeps nCol at 0 or above.
                    if (CursorX > TileStartX)
                    {
                        CursorX -= nWidth;
                        nCol--;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    } //restricts Pond Cursor from moving through the double board rendered, FOR BUG FIX
                }
                else if ((mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down)) ||
                    (mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released))
                {

                    // For example, 72 * 8 = 576 against a start y of 75: moving from 507 (nRow 6)
                    // to 579 (nRow 7) is allowed, and from 579 it is refused.
                    if (CursorY <= nHeight * BoardHeight)
                    {
                        CursorY += nHeight;
                        nRow++;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    } //restricts Pond Cursor from moving through the double board rendered, FOR BUG FIX
                }
                else if ((mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up))||
                    (mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released))
                {

                    // No move is allowed from y = 75, which keeps nRow at 0 or above.
                    if (CursorY > TileStartY)
                    {
                        CursorY -= nHeight;
                        nRow--;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    } //restricts Pond Cursor from moving through the double board rendered, FOR BUG
                }

                // Stick moves use the same limits but step only on the ninth frame held, through
                // counters shared with GetVolume. These tests sit outside the else-if chain, so a
                // stick move and a D-pad move can both happen in one frame.
                if (mPadState.ThumbSticks.Left.X >= .75 || mPadState.ThumbSticks.Right.X >= .75)
                {
                    rightcounter++;
                    if (rightcounter > 8 && CursorX <= nWidth * BoardWidth)
                    {
                        CursorX += nWidth;
                        nCol++;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                        rightcounter = 0;
                    }
                }
                if (mPadState.ThumbSticks.Left.X <= -.75 || mPadState.ThumbSticks.Right.X <= -.75)
                {
                    leftcounter++;
                    if (leftcounter > 8 && CursorX > TileStartX)
                    {
                        CursorX -= nWidth;
                        nCol--;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                        leftcounter = 0;
                    }
                }
                // A positive stick Y means up in XNA, so it lowers CursorY and nRow.
                if (mPadState.ThumbSticks.Left.Y >= .75 || mPadState.ThumbSticks.Right.Y >= .75)
                {
                    upcounter++;
                    if (upcounter > 8 && CursorY > TileStartY)
                    {
                        CursorY -= nHeight;
                        nRow--;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                        upcounter = 0;
                    }
                }
                // The down stick is counted in the same way. The limit is tested inside the count,
                // so the counter still resets at nine even when the cursor is already on the
                // bottom row.
                if (mPadState.ThumbSticks.Left.Y <= -.75 || mPadState.ThumbSticks.Right.Y <= -.75)
                {
                    downcounter++;
                    if (downcounter > 8)
                    {
                        if (CursorY <= nHeight * BoardHeight)
                        {
                            CursorY += nHeight;
                            nRow++;
                            if (MainMenu.Sound)
                            {
                                iMove.Volume = SoundVolume;
                                iMove.Play();
                            }
                        }
                        downcounter = 0;
                    }
                }
            }
        }
        #endregion

        #region volume menu on and off
        /// <summary>
        /// Opens the volume menu. X selects the effects slider and Y the music slider. It is
        /// refused while the stat screen or quit box is open or the cursor is on the pond. Once the
        /// menu is open, a second X or Y does nothing until GetVolume closes it with A.
        /// </summary>
        public void VolumeMenu(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if ((VolumeMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.X) && mPreviousKeyState.IsKeyUp(Keys.X) && StatScreenOn == 0 && QuitMenuOn == 0 && (CursorX != (PondX + PondXOffset))) ||
                (VolumeMenuOn == 0 && mPadState.Buttons.X == ButtonState.Pressed && mPreviousPadState.Buttons.X == ButtonState.Released && StatScreenOn == 0 && QuitMenuOn == 0 && (CursorX != (PondX + PondXOffset))))
            {
                VolumeMenuOn = 1;
                VolumeChange = 1;
            }
            else if ((VolumeMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.Y) && mPreviousKeyState.IsKeyUp(Keys.Y) && StatScreenOn == 0 && QuitMenuOn == 0 && (CursorX != (PondX + PondXOffset))) ||
                (VolumeMenuOn == 0 && mPadState.Buttons.Y == ButtonState.Pressed && mPreviousPadState.Buttons.Y == ButtonState.Released && StatScreenOn == 0 && QuitMenuOn == 0 && (CursorX != (PondX + PondXOffset))))
            {
                VolumeMenuOn = 1;
                MusicVolumeChange = 1;
            }
        }

        /// <summary>
        /// Just the BackGround for the VolumeMenu()
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void VolumeScreen(SpriteBatch spriteBatch)
        {
            // Drawn at (140, 500), the same spot the trophy popup uses.
            spriteBatch.Draw(m_objVolumeScreen, new Rectangle(140, 500, m_objVolumeScreen.Width, m_objVolumeScreen.Height), Color.White);
        }
        #endregion

        #region green or red tile
        /// <summary>
        /// to tell user if tile can be placed
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void ShowGreenOrRed(SpriteBatch spriteBatch)
        {
            // Board cursor x runs from 135 to 639, always below PondX 780, while the pond point at
            // 825 is not. The highlight therefore disappears while a discard is pending.
            if (CursorX < PondX)
            {
                #region Oddball Tile
                //bomb
                if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
                {
                    // The (21, 0) tile shows green only on an occupied cell, matching the bomb
                    // branch of PlaceTile.
                    if (BoardData[nCol, nRow, 0] != 99)
                    {
                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                #endregion

                #region normal tile
                else  //normal
                {
                    //only proceed to analyse logic for placement is that tile is empty
                    //if space is taken already then this else is skepped entirely and the no red is printed with the else on the outer most if statement
                    if (BoardData[nCol, nRow, 0] == 99)
                    {
                        #region FOR ODDBALL TILE
                        // The (21, 1) tile shows green on an empty board, and otherwise only
                        // beside an occupied cell. IsBoardEmpty is called from Draw here, so
                        // EmptyBoard is also refreshed between Updates.
                        if (ShapeColor[0] == 21 && ShapeColor[1] == 1 && BoardData[nCol, nRow, 0] == 99) //nCol greater than 0 to check for right side for a key
                        {
                            IsBoardEmpty();
                            if (EmptyBoard == (BoardHeight * BoardWidth) * 99)
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1)))   //if inside middle of board
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99
                                    || BoardData[nCol, nRow + 1, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }


                            else if (nCol == 0 && nRow == 0)                    //if upper left corner
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }

                            }
                            else if (nCol == 0 && nRow == BoardHeight - 1)      //if lower left corner
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == BoardWidth - 1 && nRow == 0)      //if upper right corner
                            {
                                if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == BoardWidth - 1 && nRow == BoardHeight - 1)      //if lower right corner
                            {
                                if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == 0)                                              //if left side column
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99
                                    || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == (BoardWidth - 1))                               //if right side column
                            {
                                if (BoardData[nCol - 1, nRow, 0] != 99 || BoardData[nCol, nRow + 1, 0] != 99
                                    || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == 0)                                           //if top row
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99
                                    || BoardData[nCol, nRow + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else 
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == BoardHeight - 1)                                  //if bottom row
                            {
                                if (BoardData[nCol + 1, nRow, 0] != 99 || BoardData[nCol - 1, nRow, 0] != 99
                                    || BoardData[nCol, nRow - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }

                        }
                        #endregion

                        #region other normal tiles
                        else
                        {

                            //if all directions are empty

                            if (nCol > 0 && nCol < (BoardWidth - 1) && nRow > 0 && nRow < (BoardHeight - 1))    //if inside middle
                            {
                                // A cell with no occupied neighbour shows red, matching PlaceTile,
                                // which places nothing there.
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                    && BoardData[nCol, nRow + 1, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    //do nothing and prevent the else if statements from executing by setting them false
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }

                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    // The same neighbour rule as PlaceTile. Each neighbour must
                                    // match the hand's shape or colour, be empty, or be a shape-21
                                    // tile, or the cell shows red.
                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {


                                        if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                        {

                                            if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                                || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                            {
                                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                            }
                                            else
                                            {
                                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                            }

                                        }
                                        else
                                        {
                                            spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }

                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }

                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }


                            }
                            else if (nCol == 0 && nRow == 0)                    //if upper left corner
                            {
                                // The corner and edge cases follow the same layout and order as
                                // PlaceTile.
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {
                                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }

                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }

                            }
                            else if (nCol == 0 && nRow == BoardHeight - 1)      //if lower left corner
                            {
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                    {
                                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }

                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == BoardWidth - 1 && nRow == 0)      //if upper right corner
                            {
                                if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {
                                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }

                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == BoardWidth - 1 && nRow == BoardHeight - 1)      //if lower right corner
                            {
                                if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                    {
                                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }

                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == 0)                                              //if left side column
                            {
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99
                                    && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {
                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }

                            }
                            else if (nCol == BoardWidth - 1)                               //if right side column
                            {
                                if (BoardData[nCol - 1, nRow, 0] == 99 && BoardData[nCol, nRow + 1, 0] == 99
                                    && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                {
                                    if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                        || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == 0)                                           //if top row
                            {
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                    && BoardData[nCol, nRow + 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow + 1, 0] == ShapeColor[0] || BoardData[nCol, nRow + 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow + 1, 0] == 99 || (BoardData[nCol, nRow + 1, 0] == 21))
                                        {
                                            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == BoardHeight - 1)                                  //if bottom row
                            {
                                if (BoardData[nCol + 1, nRow, 0] == 99 && BoardData[nCol - 1, nRow, 0] == 99
                                    && BoardData[nCol, nRow - 1, 0] == 99)
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else if (BoardData[nCol + 1, nRow, 0] == ShapeColor[0] || BoardData[nCol + 1, nRow, 1] == ShapeColor[1]
                                    || BoardData[nCol + 1, nRow, 0] == 99 || (BoardData[nCol + 1, nRow, 0] == 21))
                                {

                                    if (BoardData[nCol - 1, nRow, 0] == ShapeColor[0] || BoardData[nCol - 1, nRow, 1] == ShapeColor[1]
                                        || BoardData[nCol - 1, nRow, 0] == 99 || (BoardData[nCol - 1, nRow, 0] == 21))
                                    {

                                        if (BoardData[nCol, nRow - 1, 0] == ShapeColor[0] || BoardData[nCol, nRow - 1, 1] == ShapeColor[1]
                                            || BoardData[nCol, nRow - 1, 0] == 99 || (BoardData[nCol, nRow - 1, 0] == 21))
                                        {
                                            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                        }
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // An occupied cell shows red for any tile except (21, 0).
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                #endregion
            }
        }//end of input blocking box
        #endregion

        #region quit
        /// <summary>
        /// Logic for the QUIT SCREEN
        /// </summary>
        /// <param name="mCurrentKeyState"></param>
        /// <param name="mPadState"></param>
        /// <returns></returns>
        public int CheckForQuit(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            //Start Quit process
            if ((QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.Q) && mPreviousKeyState.IsKeyUp(Keys.Q) && (TrophyPop == 0) && (VolumeMenuOn == 0) && StatScreenOn == 0 && CursorX != (PondX + PondXOffset) && Game1.ControlTrigger == 0) ||
                (QuitMenuOn == 0 && mPadState.Buttons.Back == ButtonState.Pressed && mPreviousPadState.Buttons.Back == ButtonState.Released && (TrophyPop == 0) && (VolumeMenuOn == 0) && StatScreenOn == 0 && CursorX != (PondX + PondXOffset) && Game1.ControlTrigger == 0))
            {
                // Q or the Back button opens the box, but not while the cursor is at the pond,
                // another overlay is open, or Game1.ControlTrigger is set. The else if means the
                // press that opens the box is not also read as a choice inside it.
                QuitMenuOn = 1;

                if (MainMenu.Sound)
                {

                    m_objClick.Play();
                }


            } //end Quitting screen
            else if ((QuitMenuOn == 1 && (TrophyPop == 0)))
            {
                #region Movements from user
                // Left picks Yes and Right picks No. The stick versions fire only when the stick
                // crosses 0.5 on this frame, because the previous frame's value must be on the
                // other side of the threshold.
                if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)) ||
                    (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released))
                {
                    QuitNo = 0;
                    QuitYes = 1;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                }
                else if ((mPadState.ThumbSticks.Left.X <= -.5 && mPreviousPadState.ThumbSticks.Left.X > -.5) ||
                    (mPadState.ThumbSticks.Right.X <= -.5 && mPreviousPadState.ThumbSticks.Right.X > -.5))
                {
                    QuitNo = 0;
                    QuitYes = 1;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                }
                else if ((mPadState.ThumbSticks.Left.X >= .5 && mPreviousPadState.ThumbSticks.Left.X < .5) ||
                    (mPadState.ThumbSticks.Right.X >= .5 && mPreviousPadState.ThumbSticks.Right.X < .5))
                {
                    QuitNo = 1;
                    QuitYes = 0;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                }
                else if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)) ||
                    (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released))
                {
                    QuitYes = 0;
                    QuitNo = 1;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                }
                #endregion

                #region No
                // No, or B on the pad, closes the box and sets SkipGo so that PlaceTile ignores
                // this Enter or A. Discard runs earlier in Update and saw the box still open, so
                // this B does not also send the cursor to the pond.
                if ((mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitNo == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter)) ||
                    (QuitNo == 1 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    QuitNo = 1;
                    QuitYes = 0;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                    QuitMenuOn = 0;
                    SkipGo = 1;
                }
                else if (QuitMenuOn == 1 && mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released)
                {
                    QuitNo = 1;
                    QuitYes = 0;
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                    QuitMenuOn = 0;
                    SkipGo = 1;
                }

                #endregion

                #region Yes
                else if ((mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitYes == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter)) ||
                    (QuitYes == 1 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released))
                {
                    if (MainMenu.Sound)
                    {
                        m_objClick.Play();
                    }
                    // Yes ends the game. It counts the game, saves through SaveValues, resets the
                    // board and every game stat, and returns -1. Update passes that back at once,
                    // so nothing else runs this frame.
                    Game1.nGames++;
                    SaveValues();
                    QuitYes = 0;
                    QuitNo = 1;
                    QuitMenuOn = 0;
                    MediaPlayer.Stop();
                    ResetBoard();
                    ResetTrigger = 0;
                    // SaveValues has already written the higher of this score and the stored high
                    // score. This keeps Game1.nHighScore in step for later saves.
                    if (CurrentScore > Game1.nHighScore)
                    {
                        Game1.nHighScore = CurrentScore;
                    }

                    // BeginMusic 0 makes PlayMusic start a track on its next call.
                    BeginMusic = 0;
                    CurrentScore = 0;
                    DiscardCounter = 0;

                    nMaxColor = 2;
                    nMaxShapes = 2;
                    GenerateTile = 1;
                    NextTileOn = 0;
                    // NewGame 1 makes the next Update replay level growth through InitLevel,
                    // starting from the nMaxColor and nMaxShapes of 2 set just above. CurrentLevel
                    // is not changed here.
                    NewGame = 1;
                    CursorX = TileStartX;
                    CursorY = TileStartY;
                    nCol = 0;
                    nRow = 0;
                    DidNotDiscard = 0;

                    DiscardCounter = 0;
                    TotalRoundDiscards = 0;
                    TotalGameDiscards = 0;
                    TotalPlacedGame = 0;
                    TotalPlacedRound = 0;
                    ClearedTotalGame = 0;
                    ClearedTotalRound = 0;
                    CurrentStreak = 0;
                    RoundStreak = 0;
                    GameStreak = 0;

                    GameOver = false;
                    StatScreenOn = 0;
                    VolumeMenuOn = 0;
                    TrophyPop = 0;
                    return -1;
                }


                #endregion
            } //end attempt at quitting
            return 0;
        }

        /// <summary>
        /// Displays QuitScreen()
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void QuitScreen(SpriteBatch spriteBatch)
        {
            // Dims the screen and draws the box at (440, 210). The pair of button pictures drawn
            // depends on QuitYes and QuitNo, and the No button sits 20 pixels to the right of the
            // Yes button, 190 pixels below the box's top.
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.White);
            spriteBatch.Draw(m_objQuitTo, new Rectangle(QuitX, QuitY, m_objQuitTo.Width, m_objQuitTo.Height), Color.White);      //Place Quit

            if (QuitYes == 1 && QuitNo == 0)
            {
                spriteBatch.Draw(m_objYesNeg, new Rectangle(QuitX + 40, QuitY + 190, m_objYesNeg.Width, m_objYesNeg.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle((QuitX + 40) + (m_objNoPos.Width + 20), QuitY + 190, m_objNoPos.Width, m_objNoPos.Height), Color.White);

            }
            else if (QuitYes == 0 && QuitNo == 1)
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 40, QuitY + 190, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoNeg, new Rectangle((QuitX + 40) + (m_objNoNeg.Width + 20), QuitY + 190, m_objNoNeg.Width, m_objNoPos.Height), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 40, QuitY + 190, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle((QuitX + 40) + (m_objNoPos.Width + 20), QuitY + 190, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
        }
        #endregion
    
        #region LOAD
        /// <summary>
        /// Loads Textures to Play mode
        /// </summary>
        /// <param name="contentManager"></param>
        /// <param name="strContentDirectory"></param>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            #region load sounds
            //Sounds
            m_objClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Menu\\Click");
            // Each sound that plays during a game gets its instance here. The instances are public
            // statics, so running Load again replaces them for every user.
            m_objBombFuse = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\BombFuse");
            iFuse = m_objBombFuse.CreateInstance();
            // Looped so the fuse keeps sounding for as long as the (21, 0) tile is held.
            // CheckFuse, PlaceTile and Update stop it.
            iFuse.IsLooped = true;
            m_objBombBoom = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\BombBoom");
            iBomb = m_objBombBoom.CreateInstance();
            m_objMoveClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\CLICK");
            iMove = m_objMoveClick.CreateInstance();
            m_objSplash = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\Splash");
            iSplash = m_objSplash.CreateInstance();
            m_objNoPlacement = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\No");
            iNoPlace = m_objNoPlacement.CreateInstance();
            m_objTileClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\TileClick");
            iClick = m_objTileClick.CreateInstance();
            m_objWhoosh = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\Whoosh1");
            iWhoosh = m_objWhoosh.CreateInstance();
            m_objCleared = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\Cleared");
            iCleared = m_objCleared.CreateInstance();
             #endregion

            #region load music
            for (int j = 0; j < 6; j++)
            {
                // The asset names Music0 to Music5 match SongChoice 0 to 5. IsRepeating is a
                // MediaPlayer setting, so setting it on every pass has the same effect as setting
                // it once.
                m_objMusicTracks[j] = contentManager.Load<Song>(strContentDirectory + "\\Music\\Music" + j);
                MediaPlayer.IsRepeating = true;
            }
            #endregion

            #region load fonts and textures
            //Fonts
            m_objMusicFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\MusicFont");
            m_objPlayScreen = contentManager.Load<SpriteFont>(strContentDirectory + "\\PlayScreen");
            m_objScoreText = contentManager.Load<SpriteFont>(strContentDirectory + "\\ScoreText");
            m_objScoreFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\ScoreFont");
            m_objAccentFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\AccentFont");
            m_objStatFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\StatScreen");

            //Textures
            m_objLevelComplete = contentManager.Load<Texture2D>(strContentDirectory + "\\LevelComplete");
            m_objGameOver = contentManager.Load<Texture2D>(strContentDirectory + "\\GameOver");
            m_objButtonA = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonA");
            m_objButtonB = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonB");
            m_objButtonX = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonX");
            m_objButtonY = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonY");
            m_objVolumeScreen = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\VolumeBox");
            m_objTrophypop = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\TrophyPop");
            m_objLogo = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\logo-frog");
            m_objQuitTo = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\BackBox");
            m_objYesPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesPos");
            m_objYesNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesNeg");
            m_objNoPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoPos");
            m_objNoNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoNeg");
            m_objGray = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\Gray");
            m_objDiscardPond = contentManager.Load<Texture2D>(strContentDirectory + "\\Water");
            m_objFrog = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\logo-frog");
            m_objLogoText = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\LogoText");
            m_objPlayBackGround = contentManager.Load<Texture2D>(strContentDirectory + "\\PlayBackGround");
            m_objBackTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTile");
            m_objClearTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Clear");
            m_objNo = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileRed");
            m_objYes = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileGreen");
            m_objUsed = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileGold");
            m_objBar = contentManager.Load<Texture2D>(strContentDirectory + "\\SplashBar");
            m_objBug = contentManager.Load<Texture2D>(strContentDirectory + "\\bug");
            m_objVolumeBar = contentManager.Load<Texture2D>(strContentDirectory + "\\volumebar");

            m_objStatScreen = contentManager.Load<Texture2D>(strContentDirectory + "\\StatMenu");
            #endregion
            // Asset numbers start at 1 while array indexes start at 0, so m_objTiles[0, 0] is
            // Tile1-1 and m_objTiles[20, 8] is Tile21-9. The largest bounds Draw ever uses, 21
            // shapes and 9 colours, reach exactly these edges.
            for (int i = 0; i < 21; i++)
            {

                for (int j = 0; j < 9; j++)
                {

                    m_objTiles[i, j] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Tile" + (i + 1) + "-" + (j + 1));

                }
            }
            // Row 21 gets only two entries, so a special tile must have colour 0 or 1. Draw picks
            // that colour with rand.Next(0, 2).
            m_objTiles[21, 0] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Bomb");
            m_objTiles[21, 1] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Stone2");

        } //end load
        #endregion

        #region SAVE
        /// <summary>
        /// Save Values to Isolated Storage
        /// </summary>
        public void SaveValues()
        {
            // nContinue only rises here, to the highest level reached.
            if (CurrentLevel > Game1.nContinue)
            {
                Game1.nContinue = CurrentLevel;
            }
            // Writes the larger of the current score and the stored high score. The other values
            // are passed as they stand in Game1.
            if (Game1.nHighScore < CurrentScore)
            {
                Config.WriteValues("Default Profile", CurrentScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            else
            {
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
        } //end save
        #endregion

        #region trophy pop up and checker
        /// <summary>
        /// Tests 36 conditions, one for each Game1.nTrophy slot. Each unlocks once: it sets its
        /// slot to 1, raises TrophyPop and writes the profile at once, so several unlocks in one
        /// Update each save. Counters that grow by one at a time use ==, and score totals, which
        /// jump, use &gt;=.
        /// </summary>
        public void CheckForTrophies()
        {
            //if scored 100 in a row without any discarding
            if (GameStreak == 100 && Game1.nTrophy[0] == 0)
            {
                // The streak trophies read GameStreak, the best streak in this game.
                Game1.nTrophy[0] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //if scored 250  in a row without any discarding
            if (GameStreak == 250 && Game1.nTrophy[1] == 0)
            {
                Game1.nTrophy[1] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //if scored 500  in a row without any discarding
            if (GameStreak == 500 && Game1.nTrophy[2] == 0)
            {
                Game1.nTrophy[2] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //if scored 1000  in a row without any discarding
            if (GameStreak == 1000 && Game1.nTrophy[3] == 0)
            {
                Game1.nTrophy[3] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //if scored 2000  in a row without any discarding
            if (GameStreak == 2000 && Game1.nTrophy[4] == 0)
            {
                Game1.nTrophy[4] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //placed 250 tiles in total
            if (Game1.nTotals == 250 && Game1.nTrophy[5] == 0)
            {
                // nTotals counts placements across all games.
                Game1.nTrophy[5] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //placed 1000 tiles in total
            if (Game1.nTotals == 1000 && Game1.nTrophy[6] == 0)
            {
                Game1.nTrophy[6] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //placed 5000 tiles in total
            if (Game1.nTotals == 5000 && Game1.nTrophy[7] == 0)
            {
                Game1.nTrophy[7] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //placed 10000 tiles in total
            if (Game1.nTotals == 10000 && Game1.nTrophy[8] == 0)
            {
                Game1.nTrophy[8] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }

            //made 250,000  points total over multiple games
            if (Game1.nAllTimeScore >= 250000 && Game1.nTrophy[9] == 0)
            {
                // nAllTimeScore grows by at least 25 at a time, so these tests use >= rather than
                // ==.
                Game1.nTrophy[9] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //made 1,000,000  points total over multiple games
            if (Game1.nAllTimeScore >= 1000000 && Game1.nTrophy[10] == 0)
            {
                Game1.nTrophy[10] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //made 5,000,000  points total over multiple games
            if (Game1.nAllTimeScore >= 5000000 && Game1.nTrophy[11] == 0)
            {
                Game1.nTrophy[11] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }

            //for finishing levels
            if (CurrentLevel == 5 && Game1.nTrophy[12] == 0)
            {
                // Level trophies fire when CurrentLevel reaches the value. CheckFullBoard runs
                // just before this in Update, so finishing level 4 unlocks slot 12 in the same
                // frame.
                Game1.nTrophy[12] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentLevel == 10 && Game1.nTrophy[13] == 0)
            {
                Game1.nTrophy[13] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentLevel == 15 && Game1.nTrophy[14] == 0)
            {
                Game1.nTrophy[14] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentLevel == 20 && Game1.nTrophy[15] == 0)
            {
                Game1.nTrophy[15] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }

            //has not discarded in 1,3,5,7 levels
            if (DidNotDiscard == 1 && Game1.nTrophy[16] == 0)
            {
                // DidNotDiscard rises when a completed level's stat screen is closed with no
                // discards in that level.
                Game1.nTrophy[16] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (DidNotDiscard == 3 && Game1.nTrophy[17] == 0)
            {
                Game1.nTrophy[17] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (DidNotDiscard == 5 && Game1.nTrophy[18] == 0)
            {
                Game1.nTrophy[18] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (DidNotDiscard == 7 && Game1.nTrophy[19] == 0)
            {
                Game1.nTrophy[19] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }

            //score 25,50,100,200,500 thousand in one game
            if (CurrentScore >= 25000 && Game1.nTrophy[20] == 0)
            {
                // Single-game score thresholds, tested against CurrentScore.
                Game1.nTrophy[20] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentScore >= 50000 && Game1.nTrophy[21] == 0)
            {
                Game1.nTrophy[21] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentScore >= 100000 && Game1.nTrophy[22] == 0)
            {
                Game1.nTrophy[22] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentScore >= 200000 && Game1.nTrophy[23] == 0)
            {
                Game1.nTrophy[23] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (CurrentScore >= 500000 && Game1.nTrophy[24] == 0)
            {
                Game1.nTrophy[24] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //discard 100 tiles in 1 game
            if (TotalGameDiscards == 100 && Game1.nTrophy[25] == 0)
            {
                Game1.nTrophy[25] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //use 100 bombs
            if (Game1.nBombs == 100 && Game1.nTrophy[26] == 0)
            {
                Game1.nTrophy[26] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }

            //clear 2 rows and columns in 1 level
            if (TwoForTrophy == 2 && EmptyBoard == (BoardHeight * BoardWidth) * 99 && Game1.nTrophy[27] == 0)
            {
                // Needs exactly two lines cleared in the last finished level and an empty board.
                // That holds from the closing of that level's stat screen until the next tile is
                // placed.
                Game1.nTrophy[27] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //place  100,250 tiles in 1 level
            if (TotalPlacedRound == 100 && Game1.nTrophy[28] == 0)
            {
                // TotalPlacedRound resets when a completed level's stat screen is closed.
                Game1.nTrophy[28] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (TotalPlacedRound == 250 && Game1.nTrophy[29] == 0)
            {
                Game1.nTrophy[29] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //play  10,50,100 times
            if (Game1.nGames == 10 && Game1.nTrophy[30] == 0)
            {
                Game1.nTrophy[30] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (Game1.nGames == 50 && Game1.nTrophy[31] == 0)
            {
                Game1.nTrophy[31] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            if (Game1.nGames == 100 && Game1.nTrophy[32] == 0)
            {
                Game1.nTrophy[32] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            // Reaching level 13 unlocks slot 33.
            if (CurrentLevel == 13 && Game1.nTrophy[33] == 0)
            {
                Game1.nTrophy[33] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //clear 250 lines
            if (ClearedTotalGame >= 250 && Game1.nTrophy[34] == 0)
            {
                Game1.nTrophy[34] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
            //discard a bomb into the pond
            if (DunkedABomb == 1 && Game1.nTrophy[35] == 0)
            {
                Game1.nTrophy[35] = 1;
                TrophyPop = 1;
                Config.WriteValues("Default Profile", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy);
            }
        }

        /// <summary>
        /// Draw calls this last, so the popup covers any other overlay. It uses the same spot as
        /// the volume menu.
        /// </summary>
        public void TrophyPopUp(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objTrophypop, new Rectangle(140, 500, m_objTrophypop.Width, m_objTrophypop.Height), Color.White);
        }
        #endregion

        #region end button and game over
        /// <summary>
        /// Restarts the game when it is over and B is pressed on the stat screen.
        /// </summary>
        /// <param name="mCurrentKeyState"></param>
        /// <returns></returns>
        public int IsGameOver(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // B is tested as held, not as a fresh press. On the frame B is first pressed,
            // StatScreen2 has already closed the screen, so this test fails. On the next Update,
            // GameOver reopens the screen, and a B still held restarts the game.
            if ((mCurrentKeyState.IsKeyDown(Keys.B) && StatScreenOn == 1 && GameOver == true) ||
                (StatScreenOn == 1 && GameOver == true && mPadState.Buttons.B == ButtonState.Pressed))
            {

                // Resets the board, game stats, cursor and music in the same way as the quit box's
                // Yes, then returns -1 to the caller of Update.
                Game1.nGames++;
                SaveValues();
                QuitYes = 0;
                QuitMenuOn = 0;
                MediaPlayer.Stop();
                ResetBoard();
                ResetTrigger = 0;
                if (CurrentScore > Game1.nHighScore)
                {
                    Game1.nHighScore = CurrentScore;
                }

                CurrentScore = 0;
                DiscardCounter = 0;

                nMaxColor = 2;
                nMaxShapes = 2;
                GenerateTile = 1;
                NextTileOn = 0;
                NewGame = 1;

                DiscardCounter = 0;
                TotalRoundDiscards = 0;
                TotalGameDiscards = 0;
                TotalPlacedGame = 0;
                TotalPlacedRound = 0;
                ClearedTotalGame = 0;
                ClearedTotalRound = 0;
                CurrentStreak = 0;
                RoundStreak = 0;
                GameStreak = 0;
                DidNotDiscard = 0;

                VolumeMenuOn = 0;

                CursorX = TileStartX;
                CursorY = TileStartY;
                nCol = 0;
                nRow = 0;

                TrophyPop = 0;
                StatScreenOn = 0;
                BeginMusic = 0;
                return -1;
            }
            return 0;
        }
        #endregion

        #region Core Function Calls
        /// <summary>
        /// call for every logic funnction within the game
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="keyState"></param>
        /// <param name="mouseState"></param>
        /// <returns></returns>
        public int Update(GameTime gameTime, KeyboardState keyState, MouseState mouseState)
        {
            //Stores Player Name
            Splash.gamer = Gamer.SignedInGamers[Splash.controllingPlayer];

            // The fallback name is used when no gamer is signed in on the controlling player's
            // slot.
            if (Splash.gamer != null)
                Splash.PlayerName = Splash.gamer.Gamertag;
            else
                Splash.PlayerName = "Boom Kikker";
            


            // Stops the looped fuse while the board is empty. EmptyBoard here is the value left by
            // the last IsBoardEmpty call.
            if (EmptyBoard == (BoardHeight * BoardWidth) * 99)
            {
                iFuse.Stop();
            }
            //sets presence on xbox to display
            foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
            {
                signedInGamer.Presence.PresenceMode = (GamerPresenceMode)17;
            }
            // Cleared at the start of each frame, so it only blocks placement in the frame that
            // set it.
            VolumeMenuOff = 0;
            // The states are read here rather than taken from the keyState parameter. They are
            // compared against the saved states from the last Update.
            KeyboardState iKeyboardState = Keyboard.GetState();
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);
            // When coming back from the main menu or the trophy room, the previous pad state is
            // set to the current one. A button still down from that screen then does not count as
            // a new press here.
            if (MainMenu.StopRepeat)
            {
                mPreviousPadState = mPadState;
                MainMenu.StopRepeat = false;                 
                StatScreenOn = 0;
            }
            if (TrophyRoom.StopRepeat)
            {
                mPreviousPadState = mPadState;
                TrophyRoom.StopRepeat = false; 
            }
            #region check for from xbox GUIDE
            // While a trophy popup is up, A leaves for the trophy room by returning 1 at once.
            // Nothing else runs, and the saved input states are not updated this frame.
            if ((TrophyPop == 1 && mPadState.Buttons.A == ButtonState.Pressed 
                && mPreviousPadState.Buttons.A == ButtonState.Released)
                || (TrophyPop == 1 && iKeyboardState.IsKeyDown(Keys.A) 
                    && mPreviousKeyState.IsKeyUp(Keys.A)))
            {
                TrophyRoom.ReturnValue = 2;
                return 1;
            }
            if ((TrophyPop == 1 && mPadState.Buttons.B == ButtonState.Pressed 
                && mPreviousPadState.Buttons.B == ButtonState.Released)
                || (TrophyPop == 1 && iKeyboardState.IsKeyDown(Keys.B) 
                    && mPreviousKeyState.IsKeyUp(Keys.B)))
            {
                // B closes the popup. TPop keeps Discard, later in this Update, from also reading
                // this B as a move to the pond.
                TPop = 1;
                TrophyPop = 0;
            }
            // A fully pulled left trigger returns 1 at any time, the same value as leaving for the
            // trophy room.
            if (mPadState.Triggers.Left == 1.0f)
            {
                TrophyRoom.ReturnValue = 2;
                return 1;
            }
            #endregion
            VolumeMenu(iKeyboardState, mPadState);
            #region sequence color and shapes
            // Runs once per game. A game started above level 1 first gets the colours and shapes
            // of all the levels before it.
            if (NewGame == 1) //this only allows the below block to run when begining a new game
            {
                if (CurrentLevel > 1)
                {
                    InitLevel(CurrentLevel);
                }
                NewGame = 0;
            }
            #endregion
            // Track switching and MediaPlayer volume are handled only while music is switched on.
            if (MainMenu.Music)
            {
                PlayMusic(iKeyboardState, mPadState);


            }

            GetVolume(iKeyboardState, mPadState);
            #region increment score float
            //move floating score up
            if (Up > -100 && ScoreOn == 1)
            {
                // Going from 0 to -100 in steps of 2 takes 50 Updates. Then the text is hidden and
                // Up is reset for the next placement.
                Up -= 2;
            }
            else
            {
                ScoreOn = 0;
                Up = 0;
            }
            #endregion

            if (ResetTrigger == 1) //on start up after class instantation the trigger goes to one and sets default values to arrays
            {
                // Runs once after construction, so BoardData holds empty markers before any
                // placement or check reads it.
                ResetBoard();
                ResetTrigger = 0;
            }

            if (!Guide.IsVisible)
            {                
                // Discard runs before CheckForQuit, MoveTile and PlaceTile. A discard's
                // VolumeMenuOff and cursor jump therefore apply to them in this same frame.
                Discard(iKeyboardState, mPadState);
            }

            // -1 means Yes was chosen in the quit box, and the rest of the frame is skipped.
            if (CheckForQuit(iKeyboardState, mPadState) == -1)
            {
                return -1;
            }

            // A used tile becomes a request for Draw. NextTileOn 1 makes the next Draw move the
            // preview into the hand and pick a new preview. This check runs before PlaceTile, so a
            // tile placed in this frame is replaced in the Draw after the next Update.
            if (GenerateTile == 1 && NextTileOn == 2)
            {
                GenerateTile = 0;
                NextTileOn = 1;       
            }
           
            IsBoardEmpty();
            // While the board is empty, the hand is forced to the (21, 1) tile on every Update
            // before PlaceTile runs, so the first tile of every level is that one. The preview
            // queue is not touched.
            if (EmptyBoard == (BoardHeight * BoardWidth) * 99)
            {
                ShapeColor[0] = 21;
                ShapeColor[1] = 1;
                CurrentTile = m_objTiles[21, 1];
            }

            if (!Guide.IsVisible)
            {
                MoveTile(iKeyboardState, mPadState);
                PlaceTile(iKeyboardState, mPadState);
            }

            // Order matters here. A full board is reset before the line checks, so the placement
            // that completes a level earns no line bonus. The line checks come before Clear, which
            // uses what they found.
            CheckFullBoard();
            CheckFullCol();
            CheckFullRow();
            Clear();
            // Trophies are checked after every score and count change of this frame.
            CheckForTrophies();
            StatScreen2(iKeyboardState, mPadState);

            // Saved after all the input methods, so every fresh-press test in this frame compared
            // against the last frame. IsGameOver below does not use these saved states.
            mPreviousKeyState = iKeyboardState;
            mPreviousPadState = mPadState;
            TPop = 0;

            int nReturn = IsGameOver(iKeyboardState, mPadState);

            ReadFile.ReadSaveGame();

            //song sequence stuff used to make transition for song effective on Page change
            PreviousSongChoice = SongChoice;

            //Returns -1 if the game is over and B was pressed, else 0
            return nReturn;
        }

        /// <summary>
        /// Funtions that draw the output for SpriteBatch in the Core Game Loop
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            //effects for the blurry background view
            spriteBatch.Draw(m_objPlayBackGround, new Rectangle(0, 0, w, h), Color.White);

            #region board
            // Rebuilds the screen rectangle of every cell row by row. The x value resets to DrawX
            // at each new row.
            nBoardStartY = DrawY;
            nBoardStartX = DrawX;

            // i runs over the 64 cells in row-major order. At each multiple of 8, x returns to
            // DrawX and y moves down one cell. For i = 9 that gives left 207, top 147, right 279
            // and bottom 219.
            for (int i = 0; i < (BoardHeight * BoardWidth); i++)
            {
                if (i % BoardWidth == 0 && i != 0)
                {
                    nBoardStartX = DrawX;
                    nBoardStartY += nHeight;
                }
                else if (i != 0)
                {
                    nBoardStartX += nWidth;

                }
                spriteBatch.Draw(m_objBackTile, new Rectangle(nBoardStartX, nBoardStartY, nWidth, nHeight), Color.White);
                // Four entries per cell, so cell i owns nCoords[4i] to nCoords[4i + 3].
                nCurrentTile = i * 4;
                nCoords[nCurrentTile] = nBoardStartX;
                nCoords[nCurrentTile + 1] = nBoardStartY;
                nCoords[nCurrentTile + 2] = nBoardStartX + nWidth;
                nCoords[nCurrentTile + 3] = nBoardStartY + nHeight;

            }
            //Draws gold background on tiles that are in play board
            int count = 0;
            // j is the row and i the column here, the same row-major order as nCoords, so count *
            // 4 finds the cell's left and top. BoardData itself is indexed [column, row].
            for (int j = 0; j < BoardHeight; j++)
            {
                for (int i = 0; i < BoardWidth; i++)
                {

                    // Gold backing for every cell used this level, including cells that have since
                    // been emptied.
                    if (BoardData[i, j, 2] == 1)
                    {
                        spriteBatch.Draw(m_objUsed, new Rectangle(nCoords[count * 4], nCoords[count * 4 + 1], nWidth, nHeight), Color.White);

                    }
                    count++;
                }
            }

            count = 0;
            //Loop displays tiles on play board after checking for a tile present
            for (int j = 0; j < BoardHeight; j++)
            {
                for (int i = 0; i < BoardWidth; i++)
                {
                    //check straight at array  if its 99 nothing is in there.
                    if (BoardData[i, j, 0] != 99 && BoardData[i, j, 1] != 99)
                    {
                        // Picks the art by the cell's shape and colour index, the same [shape,
                        // colour] order that Load uses.
                        spriteBatch.Draw(m_objTiles[BoardData[i, j, 0], BoardData[i, j, 1]], new Rectangle(nCoords[count * 4], nCoords[count * 4 + 1], nWidth, nHeight), Color.White);
                    }
                    count++;
                }
            }
            // The green or red cursor cell is drawn over the board tiles and under the tile in
            // hand.
            ShowGreenOrRed(spriteBatch);

            #endregion
            #region draw tiles and discard pond
            // First Draw of a game: only the preview is chosen here. The block below then moves it
            // straight into the hand and picks another.
            if (NextTileOn == 0)
            {
                nRandColor = rand.Next(0, nMaxColor);
                nRandShape = rand.Next(0, nMaxShapes);
                NextTile = m_objTiles[nRandShape, nRandColor];
                NextTileOn = 1;
            }

            if (NextTileOn == 1)
            {
                // ShapeColor must take the preview's indexes before the roll below overwrites
                // them, so that the hand's indexes match CurrentTile.
                ShapeColor[0] = nRandShape;
                ShapeColor[1] = nRandColor;
                CurrentTile = NextTile;
                // rand.Next(0, 31) gives 0 to 30, so one preview in 31 is special. rand.Next(0, 2)
                // splits that evenly between (21, 0) and (21, 1), one in 62 each.
                BombOrWild = rand.Next(0, 31);
                if (BombOrWild == 30)
                {
                    nRandColor = rand.Next(0, 2);
                    nRandShape = 21;
                }
                else
                {
                    nRandColor = rand.Next(0, nMaxColor);
                    nRandShape = rand.Next(0, nMaxShapes);
                }
                // Starts or stops the fuse for the tile that has just entered the hand.
                CheckFuse();

                NextTile = m_objTiles[nRandShape, nRandColor];
                // 2 means idle until Update sees GenerateTile set again.
                NextTileOn = 2;
            }

            spriteBatch.Draw(m_objLogo, new Rectangle(PondX + 200, PondY + 50, (PondW) / 2, (PondH) / 2), Color.White);
            spriteBatch.Draw(m_objDiscardPond, new Rectangle(PondX, PondY, PondW, PondH), Color.White);

            //draws background for next tile
            spriteBatch.Draw(m_objClearTile, new Rectangle(NextTileWindwsStartX - 10, NextTileWindwsStartY - 10, nWidth + 20, nHeight + 20), Color.White);
            //draws next tile
            spriteBatch.Draw(NextTile, new Rectangle(NextTileWindwsStartX, NextTileWindwsStartY, nWidth, nHeight), Color.White);
            //draws tile in hand  cursor x and cursor y corrospond to the pointer movements
            spriteBatch.Draw(CurrentTile, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);

            //draws the background for the discard pond.
            spriteBatch.Draw(m_objClearTile, new Rectangle(PondX - 10, PondY - 10, PondW + 20, PondH + 20), Color.White);

            //draws next tile display word with m_objAccentFont   Next Tile
            spriteBatch.DrawString(m_objAccentFont, "Next Tile", new Vector2(NextTileWordStartX, NextTileWordStartY), Color.Black);
            #endregion

            #region draw text and bar
            // The level and the player name sit under the score at (900, 90).
            spriteBatch.DrawString(m_objStatFont, "Level: " + CurrentLevel, new Vector2(ScoreX, ScoreY + 24), Color.Black);
            spriteBatch.DrawString(m_objStatFont, "" + Splash.PlayerName, new Vector2(ScoreX, ScoreY + 50), Color.White);
            #region DisplayScore
            DrawBar(spriteBatch);
            DrawScore(spriteBatch);

            // The rising score text is drawn only while Update keeps ScoreOn at 1.
            if (ScoreOn == 1)
            {
                DrawScoreFloat(spriteBatch);
            }
            #endregion
            if (MainMenu.Music)
            {
                ShowMusic(spriteBatch);
            }
            else
            {
                ShowMusicOn(spriteBatch);
            }
            if (MainMenu.Sound)
            {
                ShowSound(spriteBatch);
            }
            else
            {
                ShowSoundOn(spriteBatch);
            }
            #endregion
            // Overlays are drawn in the order volume menu, stat screen, quit box and trophy popup,
            // so later ones cover earlier ones. The quit box is hidden while a trophy popup is
            // shown.
            if (VolumeMenuOn == 1)
            {
                VolumeScreen(spriteBatch);
            }

            if (StatScreenOn == 1)
            {
                StatScreen(spriteBatch);
            }
            if (QuitMenuOn == 1 && TrophyPop == 0)
            {
                QuitScreen(spriteBatch);
            }

            //Show tropies!  Calls this function last so this will be drawn above every other screen in game
            #region trophy pop 
            if (TrophyPop == 1)
            {
                TrophyPopUp(spriteBatch);
            }
            #endregion  
        }

        /// <summary>
        /// Displays Score on Screen
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawScore(SpriteBatch spriteBatch)
        {
            // White and black copies offset up and to the left sit under the blue score, the same
            // three-layer text used in StatScreen.
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 2f, ScoreY - 3f), Color.White);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 1f, ScoreY - 2f), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX, ScoreY), Color.Blue);
        }

        /// <summary>
        /// Draws the actual float that moves float upwards. DisplayScore shows the actual value 25,50,75,100 to
        /// help users see how tile earnings are put together by adding the 25,50,75, or 100 to the text
        /// that moves up when a tile is placed showing how points are earnned.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawScoreFloat(SpriteBatch spriteBatch)
        {
            // The text moves up as Up falls: at Up = -40 it is 40 pixels above its start point.
            spriteBatch.DrawString(m_objScoreFont, "" + DisplayScore, new Vector2(FloatX, FloatY + Up), Color.MediumBlue);
        }
        #endregion
    }
}

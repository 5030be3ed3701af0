/*
 * These are xUnit tests that drive the Play screen through GameHarness. NewGame starts a game, and
 * the level tests pass it a starting level. Tap, Hold and Frame feed keys through whole frames,
 * while Get and Set reach private fields by name. Some tests call Play's methods directly with
 * built key and pad states; others tap keys through the full loop. Tests then check board cells,
 * counters and static values such as Play.CurrentScore and Game1.nBombs. That static state
 * outlives each test, so tests record baselines or put values like MainMenu.Sound and
 * Play.SoundVolume back.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static FrogSplash.Tests.GameHarness;

namespace FrogSplash.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Layers 0 and 1 of a cell hold shape and colour, and an empty cell holds 99 in both.
        /// </summary>
        const int Empty = 99;
        /// <summary>
        /// Shape 21 acts as a stone with colour 1 and as a bomb with colour 0, as the stone and
        /// bomb tests use it.
        /// </summary>
        const int Stone = 21;

        /// <summary>
        /// Tries to place a tile of the given shape and colour at board cell (x, y) with Enter.
        /// </summary>
        static void Place(Play play, int x, int y, int shape, int color)
        {
            // The cursor fields are written directly rather than stepped with MoveTile, so any
            // cell can be aimed at in one call. Placement may be refused, so callers check the
            // board afterwards.
            Set(play, "nCol", x);
            Set(play, "nRow", y);
            Hand(play)[0] = shape;
            Hand(play)[1] = color;
            play.PlaceTile(Key(Keys.Enter), Pad());
        }

        [Fact]
        public void EnterPlacesTheStoneOnTheEmptyBoardScoresItAndDealsTheNextTile()
        {
            Play play = NewGame();
            Tap(Keys.Right);
            // The next tile is read before Enter because placing deals it into the hand.
            int[] next = { Get<int>(play, "nRandShape"), Get<int>(play, "nRandColor") };

            Tap(Keys.Enter);

            // Right moved the cursor to column 1, so the stone lands at (1,0) with colour 1. It
            // scores 25 even with no neighbours.
            Assert.Equal(Stone, Board(play)[1, 0, 0]);
            Assert.Equal(1, Board(play)[1, 0, 1]);
            Assert.Equal(25, Play.CurrentScore);
            Assert.Equal(next, Hand(play));
        }

        [Fact]
        public void TheCursorStaysOnTheBoard()
        {
            Play play = NewGame();
            // Nine presses exceed the seven steps to either edge of the 8 by 8 board, so the
            // cursor must clamp at 7 and at 0.
            for (int i = 0; i < 9; i++)
                play.MoveTile(Key(Keys.Right), Pad());
            for (int i = 0; i < 9; i++)
                play.MoveTile(Key(Keys.Down), Pad());
            Assert.Equal(7, Get<int>(play, "nCol"));
            Assert.Equal(7, Get<int>(play, "nRow"));
            for (int i = 0; i < 9; i++)
                play.MoveTile(Key(Keys.Left), Pad());
            for (int i = 0; i < 9; i++)
                play.MoveTile(Key(Keys.Up), Pad());
            Assert.Equal(0, Get<int>(play, "nCol"));
            Assert.Equal(0, Get<int>(play, "nRow"));
        }

        [Fact]
        public void ATileGoesOnlyBesideTilesItMatchesOrStones()
        {
            Play play = NewGame();
            Put(play, 3, 3, Stone, 1);
            Put(play, 3, 4, 0, 0);

            // (6,6) touches no tile, so it is refused.
            Place(play, 6, 6, 0, 0);
            Assert.Equal(Empty, Board(play)[6, 6, 0]);

            // Shape 1 and colour 1 share neither value with the tile at (3,4), so this is refused.
            Place(play, 2, 4, 1, 1);
            Assert.Equal(Empty, Board(play)[2, 4, 0]);

            // Sharing only the colour is enough.
            Place(play, 2, 4, 1, 0);
            Assert.Equal(1, Board(play)[2, 4, 0]);

            // The only neighbour is the stone at (3,3), and a stone accepts any tile.
            Place(play, 4, 3, 2, 2);
            Assert.Equal(2, Board(play)[4, 3, 0]);

            // This matches the shape of (3,4) but neither value of (4,3), so every occupied
            // neighbour must match, not just one.
            Place(play, 4, 4, 0, 1);
            Assert.Equal(Empty, Board(play)[4, 4, 0]);

            // An occupied cell is refused even for a tile that matches.
            Place(play, 3, 3, 0, 0);
            Assert.Equal(Stone, Board(play)[3, 3, 0]);
        }

        [Fact]
        public void WithSoundOffARefusedPlacementMakesNoSound()
        {
            Play play = NewGame();
            Put(play, 2, 2, 0, 0);
            MainMenu.Sound = false;
            Place(play, 2, 2, 0, 0);
            // Sound is switched back on before the assert so later tests run with it; the
            // refused-placement sound's state was already fixed during the call.
            MainMenu.Sound = true;
            Assert.Equal(Microsoft.Xna.Framework.Audio.SoundState.Stopped, Play.iNoPlace.State);
        }

        [Fact]
        public void TheStoneNeedsANeighbourOnceTheBoardHasTiles()
        {
            Play play = NewGame();
            Put(play, 0, 0, 0, 0);
            // With any tile on the board, a stone far from it is refused, unlike the first stone
            // on an empty board.
            Place(play, 7, 7, Stone, 1);
            Assert.Equal(Empty, Board(play)[7, 7, 0]);
            Place(play, 0, 1, Stone, 1);
            Assert.Equal(Stone, Board(play)[0, 1, 0]);
        }

        [Fact]
        public void ABombRemovesATileAndDoesNothingOnAnEmptyCell()
        {
            Play play = NewGame();
            Put(play, 5, 5, 1, 1);
            int bombs = Game1.nBombs;
            // GenerateTile is cleared so that the test can see whether a bomb asks for a new tile.
            Set(play, "GenerateTile", 0);

            // A bomb on an empty cell does nothing, so no new tile is requested.
            Place(play, 4, 4, Stone, 0);
            Assert.Equal(0, Get<int>(play, "GenerateTile"));

            // A bomb on a tile empties both layers, counts one bomb and requests a new tile.
            Place(play, 5, 5, Stone, 0);
            Assert.Equal(Empty, Board(play)[5, 5, 0]);
            Assert.Equal(Empty, Board(play)[5, 5, 1]);
            Assert.Equal(bombs + 1, Game1.nBombs);
            Assert.Equal(1, Get<int>(play, "GenerateTile"));

            // The pad's A that throws a bomb in the pond does not also set it off on the board.
            Put(play, 5, 5, 1, 1);
            Hand(play)[0] = Stone;
            Hand(play)[1] = 0;
            // B moves the tile to the pond first, as Keys.B does in the discard test.
            play.Discard(Key(), Pad(Buttons.B));
            play.Discard(Key(), Pad(Buttons.A));
            play.PlaceTile(Key(), Pad(Buttons.A));
            Assert.Equal(1, Get<int>(play, "DiscardCounter"));
            Assert.Equal(1, Board(play)[5, 5, 0]);
            Assert.Equal(bombs + 1, Game1.nBombs);
        }

        [Theory]
        [InlineData(3, 3, 0, 100)]
        [InlineData(3, 3, 1, 75)]
        [InlineData(3, 3, 2, 50)]
        [InlineData(3, 3, 3, 25)]
        [InlineData(0, 0, 0, 50)]
        [InlineData(7, 7, 1, 25)]
        [InlineData(0, 3, 0, 75)]
        [InlineData(3, 7, 1, 50)]
        public void TheScoreFallsWithEachOpenNeighbour(int x, int y, int open, int score)
        {
            Play play = NewGame();
            // For each in-board side in this order, the first (neighbours minus open) get a tile.
            // For (3,7) with one open: (4,7) and (2,7) are filled, (3,8) is skipped, and (3,6)
            // stays open. Two occupied sides give 50, and every row fits 25 per occupied side.
            int[,] sides = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };
            int closed = 0;
            for (int i = 0; i < 4; i++)
            {
                int nx = x + sides[i, 0], ny = y + sides[i, 1];
                if (nx < 0 || ny < 0 || nx > 7 || ny > 7)
                    continue;
                if (closed < CountNeighbours(x, y) - open)
                    Put(play, nx, ny, 0, 0);
                closed++;
            }
            Set(play, "nCol", x);
            Set(play, "nRow", y);

            play.FigureScore();

            Assert.Equal(score, Play.CurrentScore);
        }

        static int CountNeighbours(int x, int y)
        {
            return (x > 0 ? 1 : 0) + (x < 7 ? 1 : 0) + (y > 0 ? 1 : 0) + (y < 7 ? 1 : 0);
        }

        [Fact]
        public void FullRowsAndColumnsClearWithTheirBonus()
        {
            Play play = NewGame(3);
            // Only seven of the eight cells in row 2 are filled, so nothing clears and the score
            // stays 0.
            for (int x = 0; x < 7; x++)
                Put(play, x, 2, 0, 0);
            play.CheckFullCol();
            play.CheckFullRow();
            play.Clear();
            Assert.Equal(0, Board(play)[0, 2, 0]);
            Assert.Equal(0, Play.CurrentScore);

            // Completing the row at level 3 clears both layers and scores 300.
            Put(play, 7, 2, 0, 0);
            play.CheckFullCol();
            play.CheckFullRow();
            play.Clear();
            Assert.Equal(Empty, Board(play)[0, 2, 0]);
            Assert.Equal(Empty, Board(play)[7, 2, 1]);
            Assert.Equal(300, Play.CurrentScore);

            // Row 4 and column 5 share (5,4) and fill together. Both checks run before Clear, so
            // both lines clear at once for 1500. The round's cleared total becomes three lines.
            for (int i = 0; i < 8; i++)
            {
                Put(play, i, 4, 0, 0);
                Put(play, 5, i, 0, 0);
            }
            play.CheckFullCol();
            play.CheckFullRow();
            play.Clear();
            Assert.Equal(300 + 1500, Play.CurrentScore);
            Assert.Equal(Empty, Board(play)[5, 0, 0]);
            Assert.Equal(Empty, Board(play)[0, 4, 0]);
            Assert.Equal(3, Get<int>(play, "ClearedTotalRound"));
        }

        [Fact]
        public void DiscardsFillTheMeterPlacingEmptiesItAndTooManyEndTheGame()
        {
            Play play = NewGame();
            int games = Game1.nGames;

            // B jumps the cursor to the pond at x 825. A discards the tile and returns the cursor
            // to the board at x 135.
            Tap(Keys.B);
            Assert.Equal(825, Get<int>(play, "CursorX"));
            Tap(Keys.A);
            Assert.Equal(1, Get<int>(play, "DiscardCounter"));
            Assert.Equal(135, Get<int>(play, "CursorX"));

            // Placing a tile resets the discard meter.
            Tap(Keys.Enter);
            Assert.Equal(0, Get<int>(play, "DiscardCounter"));

            // Four discards in a row end the game and show the stat screen.
            for (int i = 0; i < 4; i++)
                Tap(Keys.B, Keys.A);
            Assert.True(Play.GameOver);
            Assert.Equal(1, Get<int>(play, "StatScreenOn"));

            // B is held down for two frames and then released. This leaves the stat screen for
            // Phase 1, counts the game and resets the score.
            Hold(Keys.B);
            Frame();
            Frame();
            Hold();
            Assert.Equal(1, Phase);
            Assert.Equal(games + 1, Game1.nGames);
            Assert.Equal(0, Play.CurrentScore);
        }

        [Fact]
        public void BOnThePondTakesTheTileBackWithoutADiscard()
        {
            Play play = NewGame();
            // The first B moves to the pond and the second returns the tile without a discard.
            // Column 1 puts the cursor at x 207, 72 past column 0's 135.
            Tap(Keys.Right, Keys.B, Keys.B);
            Assert.Equal(207, Get<int>(play, "CursorX"));
            Assert.Equal(0, Get<int>(play, "DiscardCounter"));
        }

        [Fact]
        public void AFullBoardCompletesTheLevelAndASaveUnlocksItOnTheMenu()
        {
            Game1.nContinue = 1;
            Play play = NewGame();
            // Layer 2 is marked on every cell but (0,0), so placing there completes the level.
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    if (x + y > 0)
                        Board(play)[x, y, 2] = 1;

            Tap(Keys.Enter);

            Assert.Equal(2, Play.CurrentLevel);
            // The placement scores 25, and the level bonus adds 1000.
            Assert.Equal(25 + 1000, Play.CurrentScore);
            Assert.Equal(3, Get<int>(play, "nMaxShapes"));
            Assert.Equal(2, Get<int>(play, "nMaxColor"));
            Assert.Equal(1, Get<int>(play, "StatScreenOn"));
            Assert.Equal(Empty, Board(play)[0, 0, 0]);

            Tap(Keys.B);
            Assert.Equal(0, Get<int>(play, "StatScreenOn"));
            Assert.Equal(0, Get<int>(play, "TotalPlacedRound"));

            // Left selects Yes in the quit menu, so the game saves and nContinue rises to the new
            // level.
            Tap(Keys.Q, Keys.Left, Keys.Enter);
            Assert.Equal(1, Phase);
            Assert.Equal(2, Game1.nContinue);

            // A new MainMenu is put in place so that it reads the saved continue level. Down,
            // Right and A then start play at level 2.
            MainMenu menu = Fresh<MainMenu>("m_objMainMenu");
            Tap(Keys.Down, Keys.Right, Keys.A);
            Assert.Equal(2, Get<int>(menu, "ContinueLevel"));
            Assert.Equal(2, Phase);
            Assert.Equal(2, Play.CurrentLevel);
        }

        [Fact]
        public void ContinuingAtALevelStartsWithItsColoursAndShapes()
        {
            // Starting at level 7 gives 4 colours and 6 shapes; level 25 gives 9 and 21.
            Play play = NewGame(7);
            Assert.Equal(4, Get<int>(play, "nMaxColor"));
            Assert.Equal(6, Get<int>(play, "nMaxShapes"));

            play = NewGame(25);
            Assert.Equal(9, Get<int>(play, "nMaxColor"));
            Assert.Equal(21, Get<int>(play, "nMaxShapes"));
        }

        [Fact]
        public void StatScreenVolumeAndMusicKeysWorkDuringPlay()
        {
            Play play = NewGame();
            Play.SoundVolume = .5f;
            Set(play, "MusicVolume", .5f);

            // T opens the stat screen and B closes it, returning the cursor to the board.
            Tap(Keys.T);
            Assert.Equal(1, Get<int>(play, "StatScreenOn"));
            Tap(Keys.B);
            Assert.Equal(0, Get<int>(play, "StatScreenOn"));
            Assert.Equal(135, Get<int>(play, "CursorX"));

            // X opens the sound volume, and Right raises it by 0.1 without moving the board
            // cursor. A closes the menu.
            Tap(Keys.X, Keys.Right);
            Assert.Equal(.6f, Play.SoundVolume, 3);
            Assert.Equal(0, Get<int>(play, "nCol"));
            Tap(Keys.A);
            Assert.Equal(0, Get<int>(play, "VolumeMenuOn"));

            // Y opens the music volume, so Left lowers only the music.
            Tap(Keys.Y, Keys.Left, Keys.A);
            Assert.Equal(.4f, Get<float>(play, "MusicVolume"), 3);
            Assert.Equal(.6f, Play.SoundVolume, 3);

            // The track number starts at 0 and moves by one per Add or Subtract.
            Tap(Keys.Add, Keys.Add);
            Assert.Equal(2, Get<int>(play, "SongChoice"));
            Tap(Keys.Subtract);
            Assert.Equal(1, Get<int>(play, "SongChoice"));
        }

        [Fact]
        public void VolumesStopAtTheirEndsAndTracksDoNotWrap()
        {
            Play play = NewGame();
            // VolumeChange 1 selects the sound volume, so Right and Left adjust Play.SoundVolume.
            Set(play, "VolumeChange", 1);
            Play.SoundVolume = 1f;
            play.GetVolume(Key(Keys.Right), Pad());
            Assert.Equal(1f, Play.SoundVolume);
            Play.SoundVolume = .05f;
            play.GetVolume(Key(Keys.Left), Pad());
            // 0.05 minus a 0.1 step stops at 0 rather than going negative.
            Assert.Equal(0f, Play.SoundVolume);

            Set(play, "SongChoice", 5);
            play.PlayMusic(Key(Keys.Add), Pad());
            // 5 is the last track and 0 the first; neither wraps.
            Assert.Equal(5, Get<int>(play, "SongChoice"));
            Set(play, "SongChoice", 0);
            play.PlayMusic(Key(Keys.Subtract), Pad());
            Assert.Equal(0, Get<int>(play, "SongChoice"));
            // The shared sound volume is put back for other tests.
            Play.SoundVolume = .5f;
        }

        [Fact]
        public void QuitFromPlayNoReturnsToTheBoardYesSavesAndReturnsToTheMenu()
        {
            Play play = NewGame();
            Game1.nHighScore = 0;
            int games = Game1.nGames;
            Tap(Keys.Enter);

            Tap(Keys.Q);
            Assert.Equal(1, Get<int>(play, "QuitMenuOn"));
            // Enter with the default No closes the quit menu and keeps the game and its score.
            Tap(Keys.Enter);
            Assert.Equal(0, Get<int>(play, "QuitMenuOn"));
            Assert.Equal(2, Phase);
            Assert.Equal(25, Play.CurrentScore);

            Tap(Keys.Q, Keys.Left, Keys.Enter);
            Assert.Equal(1, Phase);
            Assert.Equal(25, Game1.nHighScore);
            string[] save = SaveLines();
            Assert.Equal("25", save[1]);
            Assert.Equal((games + 1).ToString(), save[5]);
        }
    }
}

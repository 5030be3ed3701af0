/*
 * Exercises Play.CheckForTrophies on games from NewGame, which marks every trophy earned. Each
 * test clears only the trophy it checks, so only that one can unlock. It covers the popup counter
 * Play.TrophyPop, the save file line for each trophy, and TrophyRoom's cursor over its grid.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static FrogSplash.Tests.GameHarness;

namespace FrogSplash.Tests
{
    public class TrophyTests
    {
        [Fact]
        public void ATrophyUnlocksOncePopsUpAndSavesThenAOpensTheRoomAndBClosesIt()
        {
            Play play = NewGame();
            Game1.nTrophy[5] = 0;
            // One below the 250 that trophy 5 needs in the theory rows. One Enter in play is
            // expected to reach it.
            Game1.nTotals = 249;

            Tap(Keys.Enter);

            Assert.Equal(1, Game1.nTrophy[5]);
            Assert.Equal(1, Play.TrophyPop);
            // Trophy lines start at index 7 of the save file, so trophy 5 is on index 12.
            Assert.Equal("1", SaveLines()[7 + 5]);

            Tap(Keys.B);
            Assert.Equal(0, Play.TrophyPop);
            Assert.Equal(135, Get<int>(play, "CursorX"));
            // A second check finds trophy 5 already set and raises no popup, so the trophy unlocks
            // only once.
            play.CheckForTrophies();
            Assert.Equal(0, Play.TrophyPop);

            Game1.nTrophy[30] = 0;
            Game1.nGames = 10;
            // A frame alone unlocks trophy 30, so the checks also run during play's update.
            Frame();
            Assert.Equal(1, Play.TrophyPop);
            Tap(Keys.A);
            Assert.Equal(3, Phase);
            Assert.Equal(0, Play.TrophyPop);
            Tap(Keys.B);
            Assert.Equal(2, Phase);
        }

        [Theory]
        [InlineData(0, "GameStreak", 100)]
        [InlineData(5, "nTotals", 250)]
        [InlineData(9, "nAllTimeScore", 250000)]
        [InlineData(12, "CurrentLevel", 5)]
        [InlineData(16, "DidNotDiscard", 1)]
        [InlineData(20, "CurrentScore", 25000)]
        [InlineData(25, "TotalGameDiscards", 100)]
        [InlineData(26, "nBombs", 100)]
        [InlineData(27, "TwoForTrophy", 2)]
        [InlineData(28, "TotalPlacedRound", 100)]
        [InlineData(30, "nGames", 10)]
        [InlineData(33, "CurrentLevel", 13)]
        [InlineData(34, "ClearedTotalGame", 250)]
        [InlineData(35, "DunkedABomb", 1)]
        public void EachConditionUnlocksItsOwnTrophy(int trophy, string counter, int value)
        {
            Play play = NewGame();
            // NewGame does not reset these Game1 counters, and earlier tests leave them set.
            Game1.nTotals = 0;
            Game1.nAllTimeScore = 0;
            Game1.nBombs = 0;
            Game1.nGames = 0;
            Set(play, "EmptyBoard", 64 * 99);
            Game1.nTrophy[trophy] = 0;
            // The counter is a public static on Game1 when there is one. Otherwise it is set on
            // the Play instance, and the harness's binding also reaches Play's static and private
            // fields.
            if (typeof(Game1).GetField(counter) != null)
                typeof(Game1).GetField(counter).SetValue(null, value);
            else
                Set(play, counter, value);

            play.CheckForTrophies();

            Assert.Equal(1, Game1.nTrophy[trophy]);
            Assert.Equal(1, Play.TrophyPop);
        }

        [Fact]
        public void TheRoomCursorStaysInTheGridAndPicksTheTrophyUnderIt()
        {
            TrophyRoom room = Fresh<TrophyRoom>("m_objTrophy");
            string[] names = Get<string[]>(room, "str_TrophyNames");
            string[] needs = Get<string[]>(room, "str_TrophyLine1");
            TrophyRoom.ReturnValue = -1;
            Phase = 3;
            Frame();
            // SelectNumber counts from 1, so it is one more than the array index.
            Assert.Equal("Looking Good", names[Get<int>(room, "SelectNumber") - 1]);

            for (int i = 0; i < 7; i++)
                Tap(Keys.Right, Keys.Down);
            Assert.Equal(36, Get<int>(room, "SelectNumber"));
            Assert.Equal("Tree Hugger", names[35]);

            Tap(Keys.Left, Keys.Up, Keys.Up);
            Assert.Equal(23, Get<int>(room, "SelectNumber"));
            Assert.Equal("100,000 Points in a Game", needs[22]);

            // With ReturnValue set to -1, B is expected to go to the menu (phase 1) rather than
            // back to play.
            Tap(Keys.B);
            Assert.Equal(1, Phase);
        }
    }
}

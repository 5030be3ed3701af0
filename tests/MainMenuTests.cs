/*
 * Tests MainMenu through the single Game1 that GameHarness shares across all tests. Each test
 * loads a new menu into Game1 and puts it in phase 1. It then either taps keys through whole
 * frames or calls ScrollMenu directly with a built keyboard and pad state, and reads the menu's
 * private fields by reflection. Statics such as Play.MaxDiscards, MainMenu.Sound,
 * Gamer.SignedInGamers and Console.Out outlive a test, so the tests that depend on them set them
 * first, and some put them back afterwards.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static FrogSplash.Tests.GameHarness;

namespace FrogSplash.Tests
{
    public class MainMenuTests
    {
        static MainMenu NewMenu()
        {
            // Fresh swaps in a newly loaded menu. Hold() with no keys releases everything, so the
            // first frame sees no key left held by an earlier test.
            MainMenu menu = Fresh<MainMenu>("m_objMainMenu");
            Phase = 1;
            Hold();
            Frame();
            return menu;
        }

        static int Scroll(MainMenu menu, Keys key)
        {
            // Skips Game1's update and feeds ScrollMenu one held key and an empty pad. The quit
            // test reads its result as 0 to stay and -1 to end the game.
            return (int)Call(menu, "ScrollMenu", Key(key), Pad());
        }

        [Fact]
        public void PlayGameStartsAtTheLevelChosenUpToTheHighestReached()
        {
            Game1.nContinue = 3;
            MainMenu menu = NewMenu();

            Tap(Keys.Down, Keys.Right, Keys.Right, Keys.Right, Keys.Up, Keys.A);

            Assert.Equal(3, Get<int>(menu, "ContinueLevel"));
            Assert.Equal(2, Phase);
            Assert.Equal(3, Play.CurrentLevel);
        }

        [Fact]
        public void TheCursorSkipsTheLabelRowsBothWaysAndStopsAtTheEnds()
        {
            MainMenu menu = NewMenu();
            int[] down = { 2, 4, 5, 6, 7, 8, 8 };
            foreach (int line in down)
            {
                Scroll(menu, Keys.Down);
                Assert.Equal(line, Get<int>(menu, "m_nSelectedLine"));
            }
            int[] up = { 7, 6, 5, 4, 2, 0, 0 };
            foreach (int line in up)
            {
                Scroll(menu, Keys.Up);
                Assert.Equal(line, Get<int>(menu, "m_nSelectedLine"));
            }
        }

        [Fact]
        public void MaxDiscardsStaysFromOneToFiveAndPlayFollows()
        {
            MainMenu menu = NewMenu();
            Play.MaxDiscards = 3;
            Set(menu, "m_nSelectedLine", 4);
            for (int i = 0; i < 4; i++)
                Scroll(menu, Keys.Left);
            Assert.Equal(1, Get<int>(menu, "MaxDiscards"));
            Assert.Equal(1, Play.MaxDiscards);
            for (int i = 0; i < 6; i++)
                Scroll(menu, Keys.Right);
            Assert.Equal(5, Get<int>(menu, "MaxDiscards"));
            Assert.Equal(5, Play.MaxDiscards);
        }

        [Fact]
        public void SoundAndMusicRowsTurnTheirOwnSettingOnAndOff()
        {
            MainMenu menu = NewMenu();
            MainMenu.Sound = true;
            MainMenu.Music = true;
            Set(menu, "m_nSelectedLine", 5);
            Scroll(menu, Keys.Right);
            Assert.False(MainMenu.Sound);
            Assert.True(MainMenu.Music);
            Set(menu, "m_nSelectedLine", 6);
            Scroll(menu, Keys.Right);
            Assert.False(MainMenu.Music);
            Scroll(menu, Keys.Left);
            Assert.True(MainMenu.Music);
            Assert.False(MainMenu.Sound);
            // MainMenu.Sound is static and shared with later tests.
            MainMenu.Sound = true;
        }

        [Fact]
        public void TrophyRoomOpensFromTheMenuAndReturnsToIt()
        {
            NewMenu();
            Tap(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.A);
            Assert.Equal(3, Phase);
            Tap(Keys.B);
            Assert.Equal(1, Phase);
        }

        [Fact]
        public void QuitAsksFirstNoKeepsTheMenuAndYesEndsTheGame()
        {
            MainMenu menu = NewMenu();
            Set(menu, "m_nSelectedLine", 8);
            Assert.Equal(0, Scroll(menu, Keys.A));
            Assert.Equal(1, menu.QuitMenuOn);
            Assert.Equal(0, Scroll(menu, Keys.Enter));
            Assert.Equal(0, menu.QuitMenuOn);

            Scroll(menu, Keys.A);
            // While the question is open, Up must not move the cursor. Left changes the
            // highlighted answer, so Enter then returns -1.
            Scroll(menu, Keys.Up);
            Assert.Equal(8, Get<int>(menu, "m_nSelectedLine"));
            Scroll(menu, Keys.Left);
            Assert.Equal(-1, Scroll(menu, Keys.Enter));
        }

        [Fact]
        public void XInTrialModeOpensTheStoreOnlyForAGamerAllowedToBuy()
        {
            // Guide writes its message boxes and store notice to standard output, so the test
            // captures Console.Out to see which one ran.
            TextWriter console = Console.Out;
            try
            {
                MainMenu menu = NewMenu();
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                menu.Purchase(Pad(Microsoft.Xna.Framework.Input.Buttons.X));
                Assert.Contains("Purchase Game", output.ToString());

                // This gamer sits on the controlling pad but lacks the purchase privilege, so the
                // message still shows. Frame gives the game one update to see the gamer.
                SignedInGamer gamer = new SignedInGamer { Gamertag = "Tester", PlayerIndex = Splash.controllingPlayer };
                Gamer.SignedInGamers.Add(gamer);
                Frame();
                output = new StringWriter();
                Console.SetOut(output);
                menu.Purchase(Pad(Microsoft.Xna.Framework.Input.Buttons.X));
                Assert.Contains("Purchase Game", output.ToString());

                // With the privilege, ShowMarketplace prints its store line instead, and trial
                // mode stays on because nothing is bought.
                gamer.Privileges.AllowPurchaseContent = true;
                output = new StringWriter();
                Console.SetOut(output);
                menu.Purchase(Pad(Microsoft.Xna.Framework.Input.Buttons.X));
                Assert.DoesNotContain("Purchase Game", output.ToString());
                Assert.Contains("store", output.ToString());
                Assert.True(Guide.IsTrialMode);
            }
            finally
            {
                Console.SetOut(console);
                Gamer.SignedInGamers.Clear();
                // Splash.gamer is cleared along with the collection so later tests start with
                // nobody signed in.
                Splash.gamer = null;
            }
        }
    }
}

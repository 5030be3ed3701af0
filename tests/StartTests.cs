/*
 * Checks startup on the shared Game1. The splash leads to the menu by way of the storage device,
 * each of phases 0 to 4 can draw, and the controls overlay and help screen open over the current
 * phase and return to it.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static FrogSplash.Tests.GameHarness;

namespace FrogSplash.Tests
{
    public class StartTests
    {
        [Fact]
        public void EnterOnTheSplashChoosesTheStorageDeviceAndShowsTheMenu()
        {
            Fresh<Splash>("m_objSplash");
            // These clear what the harness's first Enter set, so the splash must choose the device
            // again.
            Config.device = null;
            Config.filename = null;
            Game1.GetStorage = 0;
            Phase = 0;

            Tap(Keys.Enter);
            WaitForSaveFile();

            Assert.Equal(1, Phase);
            Assert.NotNull(Config.device);
            Assert.Equal(SaveFile, Config.filename);
        }

        [Fact]
        public void EveryScreenDrawsFromItsContent()
        {
            // Draw only, with no Update and a zero GameTime. The test passes if no phase throws.
            for (int phase = 0; phase <= 4; phase++)
            {
                Phase = phase;
                Call(Game, "Draw", new Microsoft.Xna.Framework.GameTime());
            }
        }

        [Fact]
        public void TheControlsOverlayClosesWithAAndOpensHelpWithB()
        {
            Phase = 1;
            // C opens the controls overlay. A closes it and keeps the phase, while B closes it and
            // opens help in phase 4.
            Hold(Keys.C);
            Frame();
            Assert.Equal(1, Game1.ControlTrigger);
            Hold(Keys.A);
            Frame();
            Assert.Equal(0, Game1.ControlTrigger);
            Assert.Equal(1, Phase);

            Hold(Keys.C);
            Frame();
            Hold(Keys.B);
            Frame();
            // Releases B so the next test does not start with it held.
            Hold();
            Assert.Equal(0, Game1.ControlTrigger);
            Assert.Equal(4, Phase);
        }

        [Fact]
        public void HelpTurnsToTheLastPageAndReturnsToTheScreenThatWasShowing()
        {
            NewGame();
            Help help = Fresh<Help>("m_objHelp");
            Hold(Keys.C);
            Frame();
            Hold(Keys.B);
            Frame();
            Tap(Keys.B);
            Assert.Equal(4, Phase);

            // Eight taps are more than the pages. ShowScreen is expected to stop at 6.
            for (int page = 0; page < 8; page++)
                Tap(Keys.A);
            Assert.Equal(6, Get<int>(help, "ShowScreen"));

            // B returns to play, the screen that was showing, and resets help to its first page.
            Tap(Keys.B);
            Assert.Equal(2, Phase);
            Assert.Equal(0, Get<int>(help, "ShowScreen"));
        }
    }
}

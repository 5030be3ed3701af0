/*
 * Checks Config's save file on disk at GameHarness.SaveFile, which lies under the temporary home
 * folder. Nothing can be written until the harness has chosen a storage device and set
 * Config.filename, so the constructor waits for that. Read wraps ReadValues and returns the six
 * numbers in the order high, all-time, totals, bombs, games, level.
 */
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using static FrogSplash.Tests.GameHarness;

namespace FrogSplash.Tests
{
    public class SaveTests
    {
        public SaveTests()
        {
            // The game starts first, so the storage device is chosen as a player chooses it.
            WaitForSaveFile();
        }

        static void Read(out string name, out int[] values, out int[] trophies)
        {
            // Each output starts at a marker value that a successful read replaces.
            name = "unread";
            int high = -1, all = -1, totals = -1, bombs = -1, games = -1, level = -1;
            trophies = new int[36];
            Config.ReadValues(ref name, ref high, ref all, ref totals, ref bombs, ref games, ref level, ref trophies);
            values = new[] { high, all, totals, bombs, games, level };
        }

        [Fact]
        public void WhatIsWrittenIsReadBackAndANewStartLoadsIt()
        {
            int[] written = new int[36];
            written[1] = 1;
            written[35] = 1;
            // Level 4 is written but read back as 1, because Guide stays in trial mode unless a
            // test turns it off.
            Config.WriteValues("Default Profile", 1234, 5678, 90, 12, 3, 4, written);

            Read(out string name, out int[] values, out int[] trophies);
            Assert.Equal("Default Profile", name);
            Assert.Equal(new[] { 1234, 5678, 90, 12, 3, 1 }, values);
            Assert.Equal(written, trophies);

            // ReadFile.Read is set to true by NewGame. It is cleared here before ReadSaveGame
            // loads the file into Game1's statics.
            ReadFile.Read = false;
            ReadFile.ReadSaveGame();
            Assert.Equal(1234, Game1.nHighScore);
            Assert.Equal(1, Game1.nTrophy[35]);
        }

        [Fact]
        public void TheContinueLevelIsReadAsSavedOnlyOutsideTrialMode()
        {
            Config.WriteValues("Default Profile", 0, 0, 0, 0, 0, 4, new int[36]);
            try
            {
                Guide.IsTrialMode = false;
                Read(out string name, out int[] values, out int[] trophies);
                Assert.Equal(4, values[5]);
            }
            finally
            {
                // Guide.IsTrialMode is static, and the other tests expect trial mode.
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void AMissingFileIsCreatedFromTheValuesPassedIn()
        {
            File.Delete(SaveFile);
            Config.filename = SaveFile;
            string name = "Default Profile";
            int high = 7, all = 8, totals = 9, bombs = 10, games = 11, level = 1;
            int[] trophies = new int[36];
            trophies[2] = 1;

            // With the file missing, the values passed in by ref are written out as the new file,
            // so its second line holds the high score 7, and they come back unchanged.
            Config.ReadValues(ref name, ref high, ref all, ref totals, ref bombs, ref games, ref level, ref trophies);

            Assert.True(File.Exists(SaveFile));
            Assert.Equal("7", SaveLines()[1]);
            Assert.Equal(new[] { 7, 8, 9, 10, 11 }, new[] { high, all, totals, bombs, games });
            Assert.Equal(1, trophies[2]);
        }

        [Fact]
        public void AShortOrDamagedFileReadsItsBadFieldsAsZero()
        {
            // "12x" and "" are not numbers and read as 0. The games line and every trophy line are
            // missing and also read as 0. Level reads as 1 because trial mode is on.
            File.WriteAllLines(SaveFile, new[] { "Default Profile", "12x", "300", "", "5" });

            Read(out string name, out int[] values, out int[] trophies);

            Assert.Equal(new[] { 0, 300, 0, 5, 0, 1 }, values);
            Assert.Equal(new int[36], trophies);
        }
    }
}

/*
 * Loads save data into Game1's static fields once per run. Read is set after the first attempt
 * whether or not Config.ReadValues throws, so a failure is swallowed and never retried.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FrogSplash
{
    public static class ReadFile
    {

        public static bool Read = false;
        public static void ReadSaveGame()
        {
            if (Read == false)
            {
                try
                {
                    Config.ReadValues(ref Game1.strName, ref Game1.nHighScore,
                    ref Game1.nAllTimeScore, ref Game1.nTotals, ref Game1.nBombs, 
                    ref Game1.nGames, ref Game1.nContinue, ref Game1.nTrophy);
                }
                catch { }
                Read = true;
            }
        }
    }
}

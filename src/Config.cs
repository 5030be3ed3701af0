/*
 * Saves and loads the player's progress as a plain text file named savegame.sav, kept inside a
 * storage container on a device the player picks through the Guide. GetFileLocation shows the
 * device selector. Its callback stores the chosen device, and a thread-pool work item then works
 * out the file path. WriteValues and ReadValues share the static device and filename fields, so a
 * device must be chosen before either is called. Almost every failure ends in an empty catch, so a
 * missing device or a bad file leaves values unchanged or zeroed rather than raising an error.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FrogSplash
{
static class Config
{

    /// <summary>
    /// Full path of savegame.sav inside the container. The GetFileLocation worker, WriteValues and
    /// ReadValues all set it, but ReadValues tests it before assigning it again.
    /// </summary>
    public static String filename = null;
    public static IAsyncResult result;
    /// <summary>
    /// Set to true by GetFileLocation once the container has opened and the path has been stored.
    /// </summary>
    static bool HaveContainer = false;
    public static StorageDevice device = null;

    /// <summary>
    /// Kept as a field rather than a local so that the finally block in ReadValues can dispose it
    /// even when reading stops partway.
    /// </summary>
    static StorageContainer container1;
    public static string savegame = "BoomKikkerSaveGame";

    /// <summary>
    /// Completion callback for the message box in Message. It only closes the dialog and does not
    /// open the device selector.
    /// </summary>
    public static void ShowDeviceSelection(IAsyncResult Result)
    {
        Guide.EndShowMessageBox(Result);
    }

    /// <summary>
    /// The notice appears only while no device is stored and no Guide dialog is on screen. The
    /// brace-less outer if wraps the whole inner if block.
    /// </summary>
    public static void Message()
    {
        if(device == null)
            if(!Guide.IsVisible){
        Guide.BeginShowMessageBox(Splash.controllingPlayer, "Storage Devices",
                "You Must Be Logged In & Have a Storage Device to Save Your Game Progress. Otherwise, High Scores & Trophies Will Not Be Saved. \n\nPlease Do Not Remove Any Storage Devices While The Game Is Running or Your Progress Will Be Lost.",
                new String[] { "Ok" }, 0, MessageBoxIcon.None,
                ShowDeviceSelection, null);
            }
              
    }
     

    /// <summary>
    /// Does nothing while another Guide dialog is visible. Any exception from the selector or from
    /// opening the container is swallowed, so on failure device or filename simply keep whatever
    /// they held before.
    /// </summary>
    public static void GetFileLocation()
    {
        if (!Guide.IsVisible)
        {
            try
            {
                Guide.BeginShowStorageDeviceSelector(Splash.controllingPlayer, asyncResult =>
                {
                    // Cancelling the selector can leave device null. The OpenContainer call in the
                    // work item then throws into its empty catch.
                    device = Guide.EndShowStorageDeviceSelector(asyncResult);
                    ThreadPool.QueueUserWorkItem(_ =>
                    {

                        try
                        {
                            StorageContainer container = device.OpenContainer(savegame);

                            filename = Path.Combine(container.Path, "savegame.sav");

                            HaveContainer = true;

                            // The container is closed as soon as the path has been captured.
                            // WriteValues and ReadValues each reopen it themselves.
                            container.Dispose();
                        }
                        catch
                        {
                        }
                    });
                }, null);
            }
            catch
            {
            }
        }
    }
     
    /// <summary>
    /// Another selector callback that only stores the device, without resolving a file path.
    /// </summary>
    public static void GetDevice(IAsyncResult result)
    {
        device = Guide.EndShowStorageDeviceSelector(result);
    }

    /// <summary>
    /// Rewrites the whole file with one value per line in a fixed order: name, high score, all-time
    /// score, totals, bombs, games, continue, then one line per trophy entry. ReadValues reads the
    /// lines back in exactly this order. With a null device, OpenContainer throws into the outer
    /// catch and nothing is written.
    /// </summary>
    public static void WriteValues(string strName, int nHighScore, int nAllTimeScore, int nTotals, int nBombs, int nGames, int nContinue, int[] nTrophy)
    {
        StreamWriter writer = null;

        try
        {
            StorageContainer container = device.OpenContainer(savegame);

            filename = Path.Combine(container.Path, "savegame.sav");

            try
            {
                // CreateText truncates any existing file, so a write that fails partway leaves
                // only the lines written so far.
                writer = File.CreateText(filename);

                writer.WriteLine(strName);
                writer.WriteLine(Convert.ToString(nHighScore));
                writer.WriteLine(Convert.ToString(nAllTimeScore));
                writer.WriteLine(Convert.ToString(nTotals));
                writer.WriteLine(Convert.ToString(nBombs));
                writer.WriteLine(Convert.ToString(nGames));
                writer.WriteLine(Convert.ToString(nContinue));

                for (int i = 0; i < nTrophy.Length; i++)
                {
                    writer.WriteLine(Convert.ToString(nTrophy[i]));
                }
            }
            catch
            {
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            container.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fills the ref parameters from the file. The values passed in also serve as the contents of a
    /// new file when none exists yet.
    /// </summary>
    public static void ReadValues(ref string strName, ref int nHighScore, ref int nAllTimeScore, ref int nTotals, ref int nBombs, ref int nGames,ref int nContinue, ref int[] nTrophy)
    {
        StreamReader reader = null;

        try
        {
            StorageContainer container = device.OpenContainer(savegame);

            // This test uses the path left in filename by an earlier call, not the container
            // opened just above.
            if (!File.Exists(filename))
            {
                StreamWriter writer = null;

                try
                {
                    writer = File.CreateText(filename);

                    writer.WriteLine(strName);
                    writer.WriteLine(Convert.ToString(nHighScore));
                    writer.WriteLine(Convert.ToString(nAllTimeScore));
                    writer.WriteLine(Convert.ToString(nTotals));
                    writer.WriteLine(Convert.ToString(nBombs));
                    writer.WriteLine(Convert.ToString(nGames));
                    writer.WriteLine(Convert.ToString(nContinue));

                    for (int i = 0; i < nTrophy.Length; i++)
                    {
                        writer.WriteLine(Convert.ToString(nTrophy[i]));
                    }
                }
                catch
                {
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }
            }
            container.Dispose();

            // The container is opened a second time, this time into container1, and filename is
            // rebuilt from its path before the read.
            container1 = device.OpenContainer(savegame);

            filename = Path.Combine(container1.Path, "savegame.sav");
            reader = File.OpenText(filename);

            // Each numeric line is parsed on its own, and a failure leaves that value at 0. For
            // example, the lines "AAA", "1200", "abc" give the name AAA, a high score of 1200 and
            // an all-time score of 0.
            strName = reader.ReadLine();
            string t = reader.ReadLine();
            nHighScore = 0;
            try
            {
                nHighScore = Convert.ToInt32(t);
            }
            catch
            {
            }

            t = reader.ReadLine();
            nAllTimeScore = 0;
            try
            {
                nAllTimeScore = Convert.ToInt32(t);
            }
            catch
            {
            }

            t = reader.ReadLine();
            nTotals = 0;
            try
            {
                nTotals = Convert.ToInt32(t);
            }
            catch
            {
            }

            t = reader.ReadLine();
            nBombs = 0;
            try
            {
                nBombs = Convert.ToInt32(t);
            }
            catch
            {
            }

            t = reader.ReadLine();
            nGames = 0;
            try
            {
                nGames = Convert.ToInt32(t);
            }
            catch
            {
            }

            t = reader.ReadLine();
            nContinue = 0;
            try
            {
                nContinue = Convert.ToInt32(t);
            }
            catch
            {
            }

            // In trial mode the continue value read from the file is overridden with 1.
            if (Guide.IsTrialMode)
                nContinue = 1;

            // The number of trophy lines read comes from the array passed in. Past the end of the
            // file ReadLine returns null, and Convert.ToInt32 turns null into 0.
            for (int i = 0; i < nTrophy.Length; i++)
            {
                t = reader.ReadLine();
                nTrophy[i] = 0;
                try
                {
                    nTrophy[i] = Convert.ToInt32(t);
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
        finally
        {
            // Runs even when reading fails. Disposing container1 has its own try, because
            // container1 may never have been opened.
            if (reader != null)
                reader.Close();

            try
            {
                container1.Dispose();
            }
            catch
            {
            }
        }
    }
}
}

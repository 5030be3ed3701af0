// Stand-in for Microsoft.Xna.Framework.GamerServices, the console's sign-in, store and system
// message box services, which MonoGame does not have and no registry serves. It holds only the
// members the game calls. There is no sign-in service and no store here: nobody is signed in
// unless a test adds a gamer, the game stays in trial mode, and message boxes are written to
// standard output and answered at once.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode { AtMenu }

    public enum MessageBoxIcon { None, Alert }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public class SignedInGamer
    {
        public string Gamertag { get; internal set; }
        public PlayerIndex PlayerIndex { get; internal set; }
        public GamerPresence Presence { get; } = new GamerPresence();
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    /// <summary>
    /// The gamers signed in on the pads; the PlayerIndex indexer gives null for a pad with no one.
    /// </summary>
    public class SignedInGamerCollection : List<SignedInGamer>
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return Find(g => g.PlayerIndex == index); }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        static StorageDevice mLocalDevice = new StorageDevice();

        /// <summary>
        /// No system screen is ever open.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// The store answers unpaid; only a test may change it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            // There is no sign-in service, so nobody gets signed in.
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("There is no store here; the game stays in trial mode.");
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text,
            IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title);
            Console.WriteLine(text);
            return Complete(focusButton, callback, state);
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int)((CompletedResult)result).Value;
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Complete(mLocalDevice, callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            CompletedResult result = new CompletedResult(value, state);
            if (callback != null)
                callback(result);
            return result;
        }

        class CompletedResult : IAsyncResult
        {
            public readonly object Value;
            readonly object mState;

            public CompletedResult(object value, object state)
            {
                Value = value;
                mState = state;
            }

            public object AsyncState { get { return mState; } }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}

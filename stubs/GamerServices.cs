// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, presence,
// marketplace and trial mode), which MonoGame does not have. Nobody is signed in, the game is
// not bought (trial mode) and the marketplace sells nothing. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode
    {
        AtMenu,
        SinglePlayer,
        GameOver
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public class GamerPrivileges
    {
        public bool AllowOnlineSessions { get { return false; } }
    }

    public class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The gamers signed in on this machine: always none.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }

        public string Gamertag { get; protected set; }
    }

    public class SignedInGamer : Gamer
    {
        public GamerPresence Presence { get; } = new GamerPresence();
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
        public PlayerIndex PlayerIndex { get; private set; }
        public bool IsSignedInToLive { get { return false; } }
    }

    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        /// <summary>
        /// The gamer signed in on that controller, or null when nobody is.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers.Find(g => g.PlayerIndex == index); }
        }

        public IEnumerator<SignedInGamer> GetEnumerator() { return gamers.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// The gamer services need no work here: nobody can sign in.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        /// <summary>
        /// True until the game is bought; nothing here buys it, only a test may change it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// The Guide overlay is never shown.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// Nobody is signed in, so no marketplace opens and nothing is bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player) { }

        /// <summary>
        /// There is no sign-in service: nobody is signed in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        /// <summary>
        /// There is no message service: nothing is sent.
        /// </summary>
        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients) { }

        /// <summary>
        /// Chooses the storage device at once (there is only the one on disk) and calls back.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            StorageDeviceResult result = new StorageDeviceResult(state, new StorageDevice());
            if (callback != null)
                callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((StorageDeviceResult)result).Device;
        }

        class StorageDeviceResult : IAsyncResult
        {
            public StorageDeviceResult(object state, StorageDevice device)
            {
                AsyncState = state;
                Device = device;
            }

            public StorageDevice Device { get; private set; }
            public object AsyncState { get; private set; }
            public System.Threading.WaitHandle AsyncWaitHandle { get { return new System.Threading.ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}

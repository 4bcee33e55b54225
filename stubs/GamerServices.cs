// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (console sign-in, Guide dialogs and the
// store), which MonoGame lacks. One local profile is signed in on pad one, never to Live; the store is
// not here, so the game is always in trial; dialogs are printed on the console. Only the members the
// game calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;

// Lets the tests (and only them) set Guide.IsTrialMode.
[assembly: InternalsVisibleTo("MACE.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        Error,
        Warning
    }

    public class Gamer
    {
        /// <summary>
        /// The one local profile, the same instance every time (callers compare gamers by reference).
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection(new[] { new SignedInGamer() });

        public string Gamertag { get; } = Environment.UserName;
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex { get { return PlayerIndex.One; } }

        public bool IsSignedInToLive { get { return false; } }
    }

    public class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> gamers) : base(gamers) { }

        /// <summary>
        /// The gamer signed in on that pad, or null.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                foreach (SignedInGamer gamer in this)
                    if (gamer.PlayerIndex == index)
                        return gamer;
                return null;
            }
        }
    }

    /// <summary>
    /// Finishes the keyboard dialog on the game thread: the line is read on a background thread and
    /// its callback is invoked from here.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            Action done = Interlocked.Exchange(ref Guide.pending, null);
            if (done != null)
                done();
        }
    }

    public static class Guide
    {
        internal static Action pending;

        /// <summary>
        /// Nothing is bought here, so the game answers trial; only a test may set it otherwise.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// True only while a stand-in dialog (the keyboard input) waits.
        /// </summary>
        public static bool IsVisible { get; private set; }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("[Guide] Sign in: " + Gamer.SignedInGamers[0].Gamertag + " is signed in on pad one (local profile, not Live).");
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("[Guide] Marketplace: no store here, nothing bought; the game stays in trial.");
        }

        /// <summary>
        /// Messages go through Live, and no profile here is signed in to it: always refused.
        /// </summary>
        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients)
        {
            throw new InvalidOperationException("Sending a message needs a profile signed in to Live.");
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine("[Guide] Message box (" + icon + "): " + title + "\n" + text + "\n[" + string.Join("] [", buttons) + "]");
            TaskCompletionSource<int?> result = new TaskCompletionSource<int?>(state);
            result.SetResult(focusButton);
            if (callback != null)
                callback(result.Task);
            return result.Task;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        /// <summary>
        /// Prints the prompt and reads a line from standard input without blocking the game; an empty
        /// line, or closed or absent input, keeps the default text.
        /// </summary>
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            TaskCompletionSource<string> result = new TaskCompletionSource<string>(state);
            IsVisible = true;
            Console.WriteLine("[Guide] " + title + ": " + description + " [" + defaultText + "]");
            Thread reader = new Thread(() =>
            {
                string line = null;
                try { line = Console.ReadLine(); } catch { }
                result.SetResult(string.IsNullOrEmpty(line) ? defaultText : line);
                pending = () =>
                {
                    if (callback != null)
                        callback(result.Task);
                    IsVisible = false;
                };
            });
            reader.IsBackground = true;
            reader.Start();
            return result.Task;
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
    }
}

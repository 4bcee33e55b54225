// Stand-in for XNA's Microsoft.Xna.Framework.Storage (the console's storage device selector and save
// containers), which MonoGame lacks. A container is a real folder named after the container, created
// on open, under the user's local data folder, or under $MACE_SAVE_DIR when that is set. Only the
// members the game calls.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        static IAsyncResult Complete<T>(Func<T> open, AsyncCallback callback, object state)
        {
            TaskCompletionSource<T> result = new TaskCompletionSource<T>(state);
            try { result.SetResult(open()); }
            catch (Exception e) { result.SetException(e); }
            if (callback != null)
                callback(result.Task);
            return result.Task;
        }

        /// <summary>
        /// There is one device, chosen at once; the callback runs before this returns.
        /// </summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Complete(() => new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Complete(() =>
            {
                string root = Environment.GetEnvironmentVariable("MACE_SAVE_DIR");
                if (string.IsNullOrEmpty(root))
                    root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return new StorageContainer(Directory.CreateDirectory(Path.Combine(root, displayName)).FullName);
            }, callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }

        public void Dispose() { }
    }
}

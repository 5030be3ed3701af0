// Stand-in for Microsoft.Xna.Framework.Storage, the console's storage device, which MonoGame does
// not have and no registry serves. The one device is this machine: each container is a real
// folder under the user's home folder, ~/SavedGames/<name>, so saves last between runs.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public StorageContainer OpenContainer(string titleName)
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return new StorageContainer(System.IO.Path.Combine(home, "SavedGames", titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Directory.CreateDirectory(path);
            Path = path;
        }

        public string Path { get; private set; }

        public void Dispose() { }
    }
}

// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// The storage device is a folder on disk (<local application data>/Nasty/SavedGames); it is
// connected while that folder exists. See README.md.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        readonly string folder;

        public StorageDevice()
        {
            folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), "Nasty", "SavedGames");
            Directory.CreateDirectory(folder);
        }

        public bool IsConnected { get { return Directory.Exists(folder); } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(System.IO.Path.Combine(folder, titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        public StorageContainer(string path)
        {
            Path = path;
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// The folder this container's files are in.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The folder the game runs from, where its level files are.
        /// </summary>
        public static string TitleLocation { get { return AppContext.BaseDirectory; } }

        public void Dispose() { }
    }
}

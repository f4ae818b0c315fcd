// Stand-in for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have and no NuGet
// package serves. It has only the members SaveManager calls: a container is a real folder named
// after the container, under the user's local data folder ($XDG_DATA_HOME or ~/.local/share).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public static IAsyncResult BeginShowSelector(AsyncCallback _callback, object _state)
        {
            return Task.FromResult(new StorageDevice());
        }

        public static StorageDevice EndShowSelector(IAsyncResult _result)
        {
            return ((Task<StorageDevice>)_result).Result;
        }

        public IAsyncResult BeginOpenContainer(string _displayName, AsyncCallback _callback, object _state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), _displayName);
            Directory.CreateDirectory(folder);
            return Task.FromResult(new StorageContainer(folder));
        }

        public StorageContainer EndOpenContainer(IAsyncResult _result)
        {
            return ((Task<StorageContainer>)_result).Result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        public StorageContainer(string _folder)
        {
            folder = _folder;
        }

        public bool FileExists(string _file)
        {
            return File.Exists(Path.Combine(folder, _file));
        }

        public Stream OpenFile(string _file, FileMode _mode)
        {
            return File.Open(Path.Combine(folder, _file), _mode);
        }

        public Stream CreateFile(string _file)
        {
            return File.Create(Path.Combine(folder, _file));
        }

        public void DeleteFile(string _file)
        {
            File.Delete(Path.Combine(folder, _file));
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for the console's music library, which MonoGame's desktop build refuses to open. Its
// songs are the .ogg files in the folder that APPPACK_MUSIC names (the user's Music folder when
// it is unset), each named by its file name; no folder, no songs. SongCollection stands in too,
// since MonoGame does not let code build one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Media
{
    public class MediaLibrary
    {
        public SongCollection Songs { get; private set; }

        public MediaLibrary(MediaSource mediaSource)
        {
            string folder = Environment.GetEnvironmentVariable("APPPACK_MUSIC");
            if (String.IsNullOrEmpty(folder))
                folder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

            Songs = new SongCollection();
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder, "*.ogg");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                    Songs.songs.Add(Song.FromUri(Path.GetFileNameWithoutExtension(file), new Uri(Path.GetFullPath(file))));
            }
        }
    }

    public class SongCollection : IEnumerable<Song>
    {
        internal List<Song> songs = new List<Song>();

        public IEnumerator<Song> GetEnumerator()
        {
            return songs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return songs.GetEnumerator();
        }
    }
}

/*
 * Holds the game's shared textures, fonts, songs and sound effects in static dictionaries keyed by
 * name, such as "clockframe" or "defaultfont". loadContent stores the dictionaries it is given as
 * they are. It must run before any lookup, because the fields start out null.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    class GameContent
    {
        public static Dictionary<string, Texture2D> textures;
        public static Dictionary<string, SpriteFont> fonts;
        public static Dictionary<string, Song> music;
        public static Dictionary<string, SoundEffect> soundEffects;

        public static void loadContent(Dictionary<string, Texture2D> texturesGiven, Dictionary<string, SpriteFont> fontsGiven, Dictionary<string, Song> musicGiven, Dictionary<string, SoundEffect> soundEffectsGiven)
        {
            textures = texturesGiven;
            fonts = fontsGiven;
            music = musicGiven;
            soundEffects = soundEffectsGiven;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// The game: loads all content into GameContent, then runs the logo intro, the title screen and
    /// the main menu in turn. The screens draw inside their update methods, so every frame runs
    /// from Draw, between the sprite batch's Begin and End.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        internal SpriteBatch spriteBatch;
        internal StartUp startUp;
        internal TitleScreen titleScreen;
        internal AppControl appControl;

        static string[] textureNames = { "360", "8bitbg", "8bitbrokenrock", "8bitlogo", "8bitunbrokenrock", "abutton", "anotpushed", "apushed", "arrowblock", "arrowpanictitle", "background", "bbutton", "blackedW", "buttonmashtitle", "buttonnotpushed", "buttonpushed", "calculatortitle", "clockframe", "clocktitle", "controller", "cover", "crystalball", "dalrenor", "fortunetellertitle", "greensword", "hazardblock", "hd", "hourhand", "instructions", "lounge", "megaapppack", "memorygameover", "memorypiece", "memorystart", "memorytitle", "minispiral", "minutehand", "moneyblock", "optionselector", "pixel", "playerbase", "playerblock", "randomnumbergeneratortitle", "redsword", "rumbleloungetitle", "spiral", "star", "title", "twooptions", "whirlpool", "whitedB", "xbutton", "ybutton" };
        static string[] fontNames = { "8bit", "apfont", "apfontlarge", "calcfont", "defaultfont", "digitalclockfont", "largefont" };
        static string[] songNames = { "8bitloop", "8bitriff", "astateoftrance", "cyberslums", "logoriff", "mozart" };
        static string[] soundEffectNames = { "beep1", "beep2", "cashin1", "cashin2", "cashin3", "cashin4", "explosion1", "explosion2", "explosion3", "explosion4", "flash", "go", "lose", "memorysound1", "memorysound2", "memorysound3", "memorysound4", "pickup1", "pickup2", "pickup3", "pickup4", "place1", "place2", "place3", "place4", "ready", "remove1", "remove2", "remove3", "remove4", "swish", "swoosh", "win" };

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
            foreach (string name in textureNames)
                textures[name] = Texture2D.FromFile(GraphicsDevice, contentPath(name + ".png"));

            Dictionary<string, SpriteFont> fonts = new Dictionary<string, SpriteFont>();
            foreach (string name in fontNames)
                fonts[name] = Content.Load<SpriteFont>(name);

            Dictionary<string, Song> music = new Dictionary<string, Song>();
            foreach (string name in songNames)
                music[name] = Song.FromUri(name, new Uri(contentPath(name + ".ogg")));

            Dictionary<string, SoundEffect> soundEffects = new Dictionary<string, SoundEffect>();
            foreach (string name in soundEffectNames)
                soundEffects[name] = SoundEffect.FromFile(contentPath(name + ".wav"));

            GameContent.loadContent(textures, fonts, music, soundEffects);
            MusicControl.setup();

            startUp = new StartUp(spriteBatch);
            titleScreen = new TitleScreen(spriteBatch);
            appControl = new AppControl(spriteBatch);
        }

        string contentPath(string fileName)
        {
            return Path.Combine(AppContext.BaseDirectory, Content.RootDirectory, fileName);
        }

        /// <summary>
        /// One frame. The input is polled here, once per drawn frame, so a press is seen exactly
        /// once even when a slow frame runs Update twice.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            GameInfo.allUpdateInput();
            // The main player exists once the title screen has seen Start.
            if (GameInfo.mainPlayerCurrentInput != null)
                GameInfo.updatePlayerInput();

            // Every fade changes only the alpha, so the colours are not premultiplied.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (!startUp.startUpComplete)
                startUp.update(gameTime);
            else if (!titleScreen.titleComplete)
                titleScreen.update(gameTime);
            else
                appControl.update(gameTime, spriteBatch);
            spriteBatch.End();

            MusicControl.update();

            if (Settings.gameQuitRequested)
                Exit();

            base.Draw(gameTime);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

// One game window serves every test, and the program keeps its state in static classes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _360MegaAppPackHD
{
    /// <summary>
    /// The real Game1, its frames run by the tests at 60 a second. Keys are held through
    /// MonoGame's own keyboard state, which the keyboard stand-in reads as a controller.
    /// </summary>
    class TestGame : Game1
    {
        static TestGame instance;
        public static string musicFolder;
        static MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
        GameTime time = new GameTime();

        /// <summary>
        /// The game, loaded once with a music folder of two songs.
        /// </summary>
        public static TestGame get()
        {
            if (instance == null)
            {
                musicFolder = Path.Combine(Path.GetTempPath(), "apppack-music-" + Guid.NewGuid());
                Directory.CreateDirectory(musicFolder);
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Content", "mozart.ogg"), Path.Combine(musicFolder, "First Song.ogg"));
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Content", "mozart.ogg"), Path.Combine(musicFolder, "Second Song.ogg"));
                Environment.SetEnvironmentVariable("APPPACK_MUSIC", musicFolder);
                instance = new TestGame();
                instance.RunOneFrame();
            }
            return instance;
        }

        /// <summary>
        /// Starts the program's screens anew, skips the logo and the title screen with controller
        /// One and runs the frames until the main menu has faded in. The pack is a trial again.
        /// </summary>
        public static TestGame start()
        {
            TestGame game = get();
            Guide.IsTrialMode = true;
            // Every Settings field unset, as a fresh process has them: the program sets them itself.
            foreach (FieldInfo setting in typeof(Settings).GetFields(BindingFlags.Public | BindingFlags.Static))
                setting.SetValue(null, Activator.CreateInstance(setting.FieldType));
            MusicControl.setup();
            game.startUp = new StartUp(game.spriteBatch);
            game.titleScreen = new TitleScreen(game.spriteBatch);
            game.appControl = new AppControl(game.spriteBatch);
            game.press(Keys.F1);
            game.press(Keys.Enter);
            game.press(Keys.Enter);
            game.frames(150);
            return game;
        }

        public void frames(int count)
        {
            TimeSpan step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            for (int i = 0; i < count; i++)
            {
                time = new GameTime(time.TotalGameTime + step, step);
                // As Game.Tick does: finished sounds are handed back, and the frame is shown.
                FrameworkDispatcher.Update();
                BeginDraw();
                Draw(time);
                EndDraw();
            }
        }

        public static void hold(params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>
        /// Presses and releases each key in turn, a frame down and a frame up.
        /// </summary>
        public void press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                hold(key);
                frames(1);
                hold();
                frames(1);
            }
        }

        public MainMenu mainMenu()
        {
            return field<MainMenu>(appControl, "menu");
        }

        /// <summary>
        /// Moves right along the app cards to the one at index and presses A, then lets the fades
        /// run.
        /// </summary>
        public App openApp(int index)
        {
            for (int i = 0; i < index; i++)
            {
                press(Keys.Right);
                frames(20);
            }
            press(Keys.A);
            frames(80);
            return field<App>(mainMenu(), "currentApp");
        }

        /// <summary>
        /// Start, then the pause menu's lines: the stick moves down to the line and A picks it.
        /// </summary>
        public void pauseMenu(int line, params Keys[] keys)
        {
            press(Keys.Enter);
            frames(40);
            for (int i = 0; i < line; i++)
                press(Keys.Down);
            press(keys);
            frames(60);
        }

        public static T field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void setField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }
    }
}

/*
 * Drives the one shared game through real frames and key presses, from the opening screens into
 * the main menu, its customization menu and an app's pause menu. TestGame.start resets the static
 * Settings and replays the opening screens, so most tests begin at a faded-in main menu; private
 * state such as index, alphaValue and inApp is read by reflection.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace _360MegaAppPackHD
{
    public class MenuTests
    {
        [Fact]
        public void StartRunsFromTheLogoThroughTheTitleScreenToTheMainMenu()
        {
            // get rather than start, which would skip the opening screens this test watches from
            // their first frame.
            TestGame game = TestGame.get();
            Assert.Equal(53, GameContent.textures.Count);
            Assert.Equal(7, GameContent.fonts.Count);
            Assert.Equal(6, GameContent.music.Count);
            Assert.Equal(33, GameContent.soundEffects.Count);

            game.startUp = new StartUp(game.spriteBatch);
            game.titleScreen = new TitleScreen(game.spriteBatch);
            game.appControl = new AppControl(game.spriteBatch);
            // At 60 frames a second the logo still runs after 600 frames, 10 seconds, and has
            // finished by 620.
            game.frames(600);
            Assert.False(game.startUp.startUpComplete);
            game.frames(20);
            Assert.True(game.startUp.startUpComplete);

            // The controller that presses Start becomes the main player.
            game.frames(30);
            // F2 makes the keys come from controller Two, so its Enter is the Start press; F1
            // gives the keyboard back to One.
            game.press(Keys.F2, Keys.Enter, Keys.F1);
            Assert.Equal(PlayerIndex.Two, GameInfo.mainPlayer);
            game.frames(150);
            Assert.True(game.titleScreen.titleComplete);
            Assert.Equal(255, TestGame.field<int>(game.mainMenu(), "alphaValue"));
        }

        [Fact]
        public void TheStickMovesAlongTheCardsAndAOpensTheSelectedApp()
        {
            TestGame game = TestGame.start();
            MainMenu menu = game.mainMenu();

            game.press(Keys.Right);
            game.frames(20);
            game.press(Keys.Right);
            game.frames(20);
            game.press(Keys.Left);
            game.frames(20);
            Assert.Equal(1, TestGame.field<int>(menu, "index"));

            // Ultra Clock is locked in the trial: A leaves the main menu where it is.
            game.press(Keys.A);
            game.frames(80);
            Assert.False(TestGame.field<bool>(menu, "inApp"));
            Assert.Equal(status.fadeComplete, TestGame.field<status>(menu, "currentStatus"));

            // openApp moves right from where the menu stands, so from card 1 one Right reaches
            // card 2, the button mashing app.
            Assert.IsType<ButtonMashApp>(game.openApp(1));
            Assert.True(TestGame.field<bool>(menu, "inApp"));
        }

        [Fact]
        public void TheCustomizationMenuSwitchesTheSoundtrackAndExitEndsTheProgram()
        {
            TestGame game = TestGame.start();

            game.pauseMenu(0, Keys.Right, Keys.B);
            Assert.True(Settings.customSoundtrack);
            game.pauseMenu(0, Keys.Left, Keys.Enter);
            Assert.False(Settings.customSoundtrack);

            // The menu closed: A opens the selected app again.
            Assert.IsType<RumbleLoungeApp>(game.openApp(0));

            TestGame.start();
            game.pauseMenu(1, Keys.A);
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True((bool)shouldExit.GetValue(game));
            // Cleared because the game window is shared and later tests must go on running frames.
            shouldExit.SetValue(game, false);
            Settings.gameQuitRequested = false;
        }

        [Fact]
        public void ThePauseMenuSkipsSongsMutesAndReturnsToTheMainMenu()
        {
            TestGame game = TestGame.start();
            App calculator = game.openApp(4);
            Assert.IsType<CalculatorApp>(calculator);

            game.press(Keys.Enter);
            game.frames(40);
            Assert.True(calculator.inMenu);
            // The next song starts now, so none ends while the skips are counted.
            MediaPlayer.Stop();
            game.frames(2);
            // E skips forward through the three game songs and Q back: from song 0, E gives 1,
            // then Q twice gives 2, which is (0 + 2) % 3.
            int song = MusicControl.gameSongIndex;
            game.press(Keys.E);
            game.frames(5);
            Assert.Equal((song + 1) % 3, MusicControl.gameSongIndex);
            game.press(Keys.Q, Keys.Q);
            game.frames(5);
            Assert.Equal((song + 2) % 3, MusicControl.gameSongIndex);
            // A riff still playing is cut off by the next skip, not left to end first.
            MusicControl.temporaryPlay(GameContent.music["8bitriff"]);
            game.frames(2);
            game.press(Keys.E);
            game.frames(2);
            // The skip after the riff moves from song + 2 to song + 3, back to song, so song also
            // picks the expected name.
            Assert.Equal(new[] { "astateoftrance", "cyberslums", "mozart" }[song], MediaPlayer.Queue.ActiveSong.Name);
            game.press(Keys.Y);
            game.frames(2);
            Assert.Equal(0, MediaPlayer.Volume);
            game.press(Keys.Y);
            game.frames(2);
            Assert.Equal(1, MediaPlayer.Volume);

            // A picks the pause menu's selected line, the return; the main menu fades back in and
            // the request is consumed.
            game.press(Keys.A);
            game.frames(100);
            MainMenu menu = game.mainMenu();
            Assert.False(TestGame.field<bool>(menu, "inApp"));
            Assert.Equal(255, TestGame.field<int>(menu, "alphaValue"));
            Assert.False(Settings.menuReturnRequested);
        }
    }
}

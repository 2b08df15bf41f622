/*
 * xUnit tests that run the whole game frame by frame with the keyboard acting as controllers, and
 * read the apps' state by member name. Each test starts a fresh TestGame, opens an app by its
 * number, then presses or holds keys and runs frames. It checks fields, the back buffer, printed
 * vibration lines or the media player. The tests share static state: Settings, Guide.IsTrialMode,
 * MusicControl, MediaPlayer, environment variables and Console.Out. The time zone and the console
 * writer are put back in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace _360MegaAppPackHD
{
    public class AppTests
    {
        [Fact]
        public void CalculatorEvaluatesLeftToRightDeletesAndShowsErrorOnDivisionByZero()
        {
            TestGame game = TestGame.start();
            App calculator = game.openApp(4);

            game.press(Keys.A, Keys.Up, Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.Left, Keys.A,
                Keys.Up, Keys.Right, Keys.Right, Keys.A, Keys.Down, Keys.Left, Keys.A);
            Assert.Equal("7+2*3", TestGame.field<string>(calculator, "input"));
            game.press(Keys.Down, Keys.A);
            // Left-to-right evaluation: 7+2 is 9, and 9*3 is 27. Normal precedence would give 13.
            Assert.Equal("27", TestGame.field<string>(calculator, "input"));
            game.press(Keys.X);
            // X deletes the last character, turning "27" into "2".
            Assert.Equal("2", TestGame.field<string>(calculator, "input"));

            game.press(Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.A, Keys.Up, Keys.Up, Keys.Left, Keys.A,
                Keys.Up, Keys.Right, Keys.A, Keys.Right, Keys.Right, Keys.A);
            // The entry divides by zero, which shows Error instead of a number.
            Assert.Equal("Error", TestGame.field<string>(calculator, "input"));

            // 0-5/0 divides a negative number by zero.
            game.press(Keys.Left, Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.Left, Keys.A,
                Keys.Up, Keys.Left, Keys.Left, Keys.A, Keys.Right, Keys.Up, Keys.A, Keys.Right, Keys.Right, Keys.A);
            Assert.Equal("Error", TestGame.field<string>(calculator, "input"));

            // 0-1/2 gives -0.5, and -0.5+1 reads the fraction after the operator.
            game.press(Keys.Left, Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.A, Keys.Left, Keys.Left, Keys.Left, Keys.A,
                Keys.Up, Keys.Up, Keys.Left, Keys.A, Keys.Down, Keys.Down, Keys.Left, Keys.Left, Keys.A, Keys.Down, Keys.Right, Keys.A);
            // Left to right, 0-1 is -1, and -1/2 is -0.5.
            Assert.Equal("-0.5", TestGame.field<string>(calculator, "input"));
            game.press(Keys.Right, Keys.A, Keys.Up, Keys.Right, Keys.A, Keys.Down, Keys.Right, Keys.Right, Keys.A);
            // The leading minus is kept as part of the number, so -0.5+1 gives 0.5.
            Assert.Equal("0.5", TestGame.field<string>(calculator, "input"));

            // 1/100000 gives 1E-05; deleted back to 1E, it still evaluates.
            game.press(Keys.Left, Keys.A, Keys.Up, Keys.Left, Keys.A, Keys.Up, Keys.Up, Keys.Left, Keys.A, Keys.Down, Keys.Down, Keys.Right, Keys.A,
                Keys.Down, Keys.A, Keys.A, Keys.A, Keys.A, Keys.A, Keys.Right, Keys.Right, Keys.A);
            // 0.00001 prints in exponent form, "1E-05".
            Assert.Equal("1E-05", TestGame.field<string>(calculator, "input"));
            game.press(Keys.X, Keys.X, Keys.X, Keys.A);
            // Three deletions go "1E-0", "1E-", then "1E"; evaluating "1E" shows "1".
            Assert.Equal("1", TestGame.field<string>(calculator, "input"));
        }

        [Fact]
        public void ArrowPanicArrowsSteerTreasureAndBombsIntoBasesUntilOnePlayerIsLeft()
        {
            TestGame game = TestGame.start();
            // The purchase lock is lifted so this app can be played.
            Guide.IsTrialMode = false;
            App arrowPanic = game.openApp(5);

            // F2 makes the keyboard controller Two for its A press, and F1 hands it back to
            // controller One.
            game.press(Keys.A, Keys.F2, Keys.A, Keys.X, Keys.F1);
            Assert.True(TestGame.field<bool>(arrowPanic, "started"));
            ArrayList players = TestGame.field<ArrayList>(arrowPanic, "players");
            player one = (player)players[0];
            player two = (player)players[1];

            // Player one walks left, places an up arrow and steps down out of the way.
            TestGame.hold(Keys.Left);
            game.frames(20);
            game.press(Keys.Y);
            TestGame.hold(Keys.Down);
            game.frames(30);
            TestGame.hold();
            Assert.Equal(15, one.getGold());
            Assert.Equal(4, ((arrow)one.getArrows()[0]).getDirection());

            // Clearing the list leaves only the blocks the test adds below.
            ArrayList blocks = TestGame.field<ArrayList>(arrowPanic, "gameBlocks");
            blocks.Clear();
            blocks.Add(new treasure(701, 201, 3));
            game.frames(130);
            // The treasure that reaches player one's base adds 10 gold, taking it from 15 to 25.
            Assert.Equal(25, one.getGold());

            blocks.Add(new bomb(701, 201, 3));
            game.frames(130);
            Assert.Equal(45, one.getHealth());

            // Ten bombs land on player two within three frames, leaving one player alive, which
            // ends the game.
            for (int i = 0; i < 10; i++)
                blocks.Add(new bomb(1000, 100, 1));
            game.frames(3);
            Assert.False(two.isAlive());
            Assert.True(TestGame.field<bool>(arrowPanic, "gameOver"));
            Assert.Equal(1, TestGame.field<int>(arrowPanic, "winner"));

            game.press(Keys.Back);
            // Back leaves the finished game and returns to the not-started state.
            Assert.False(TestGame.field<bool>(arrowPanic, "started"));
        }

        [Fact]
        public void UltraClockShowsTheTimeNowDigitalOrAnalog()
        {
            TestGame game = TestGame.start();
            // Lifts the purchase lock.
            Guide.IsTrialMode = false;
            App clock = game.openApp(1);

            // The pause menu opens on the clock's own type and, closed untouched, leaves it digital.
            game.pauseMenu(0, Keys.B);
            ToggleOption clockLine = (ToggleOption)TestGame.field<List<MenuOption>>(clock.currentMenu, "lines")[0];
            Assert.Equal(options.Digital, clockLine.selectionOptions[TestGame.field<int>(clockLine, "optionIndex")]);
            Assert.Equal(clockType.digital, Settings.currentClockType);
            // Counts strongly red pixels on screen. More than 1000 of them shows that the clock
            // was drawn.
            Color[] screen = new Color[1280 * 720];
            game.GraphicsDevice.GetBackBufferData(screen);
            int red = 0;
            foreach (Color pixel in screen)
                if (pixel.R > 200 && pixel.G < 50) red++;
            Assert.True(red > 1000);

            // In a time zone where it is now past midnight, the 12-hour clock reads 12:xx, wider
            // than 0:00.
            string zone = Environment.GetEnvironmentVariable("TZ");
            int utcHour = DateTime.UtcNow.Hour;
            // Etc/GMT names have inverted signs: Etc/GMT+7 is UTC-7. So at 07 UTC the zone is
            // UTC-7, and at 15 UTC "Etc/GMT-9" is UTC+9. Either way the local hour is 0.
            Environment.SetEnvironmentVariable("TZ", utcHour <= 12 ? "Etc/GMT+" + utcHour : "Etc/GMT-" + (24 - utcHour));
            // Drops the cached local zone so DateTime.Now picks up the new TZ.
            TimeZoneInfo.ClearCachedData();
            try
            {
                // Confirms the zone change took effect before drawing.
                Assert.Equal(0, DateTime.Now.Hour);
                game.frames(1);
                game.GraphicsDevice.GetBackBufferData(screen);
                // Finds the leftmost and rightmost red columns; i % 1280 is the pixel's x.
                int left = 1280, right = 0;
                for (int i = 0; i < screen.Length; i++)
                    if (screen[i].R > 200 && screen[i].G < 50)
                    {
                        left = Math.Min(left, i % 1280);
                        right = Math.Max(right, i % 1280);
                    }
                Assert.True(right - left > GameContent.fonts["digitalclockfont"].MeasureString("0:00").X);
            }
            finally
            {
                // Restores the zone even if an assertion failed, so later tests see the real local
                // time.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }

            // Right flips the Clock Type line to Analog before B closes the menu.
            game.pauseMenu(0, Keys.Right, Keys.B);
            Assert.Equal(clockType.analog, Settings.currentClockType);
            DateTime now = DateTime.Now;
            // The hour hand turns once per 720 minutes. At 3:30 that is (3*60+30)/720 of a turn,
            // about 1.83 radians; the comparison allows two decimal places.
            Assert.Equal((now.Hour % 12 * 60 + now.Minute) / 720f * 2 * Math.PI, TestGame.field<Sprite>(clock, "hourHand").Rotation, 2);
            // At 30 minutes past the hour, the minute hand sits at half a turn, π.
            Assert.Equal(now.Minute / 60f * 2 * Math.PI, TestGame.field<Sprite>(clock, "minuteHand").Rotation, 2);
        }

        [Fact]
        public void FortuneTellerGivesOneOfFiveFortunes()
        {
            TestGame game = TestGame.start();
            Guide.IsTrialMode = false;
            App fortuneTeller = game.openApp(3);

            game.press(Keys.A);
            game.frames(80);
            // After 80 frames the fortune is one of the five strings.
            Assert.Contains(TestGame.field<string>(fortuneTeller, "fortune"), new[] { "Most Certainly", "Not a Chance", "Answer Uncertain", "Doubtful", "Highly Likely" });
        }

        [Fact]
        public void RandomNumberMachineRollsFromZeroToTheMaximumSetInItsMenu()
        {
            TestGame game = TestGame.start();
            Guide.IsTrialMode = false;
            App machine = game.openApp(6);

            // The pause menu opens on 10, and closed untouched the rolls stay in 0..10.
            game.pauseMenu(0, Keys.B);
            // The Maximum Number line starts at the current setting, 10.
            Assert.Equal(10, TestGame.field<int>(TestGame.field<List<MenuOption>>(machine.currentMenu, "lines")[0], "current"));
            for (int i = 0; i < 10; i++)
            {
                game.press(Keys.A);
                // The range is inclusive, so both 0 and 10 are allowed.
                Assert.InRange(TestGame.field<int>(machine, "number"), 0, 10);
            }

            // Nine Left presses lower the maximum one step each, from 10 to 1.
            game.pauseMenu(0, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.B);
            Assert.Equal(1, Settings.randomMax);

            HashSet<int> numbers = new HashSet<int>();
            // Forty rolls of 0 or 1 should produce both values; missing one has a chance of about
            // 2 in 2^40.
            for (int i = 0; i < 40; i++)
            {
                game.press(Keys.A);
                numbers.Add(TestGame.field<int>(machine, "number"));
            }
            Assert.Equal(new HashSet<int> { 0, 1 }, numbers);
        }

        [Fact]
        public void RumbleLoungeVibratesInPresetsAndPassesTriggersInFullControl()
        {
            TestGame game = TestGame.start();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Captures the vibration lines that GamePad.SetVibration prints each time a
            // controller's motor pair changes.
            Console.SetOut(output);
            try
            {
                game.openApp(0);
                game.press(Keys.A);
                game.frames(80);
                Assert.Contains("GamePad Four vibration 0.30 0.30", output.ToString());
                Assert.Contains("GamePad One vibration 0.50 0.50", output.ToString());

                // Full Blast is locked in the trial: the controllers stay still.
                game.pauseMenu(0, Keys.Left, Keys.B);
                Assert.Equal(autoRumbleType.constant, Settings.currentRumbleType);
                game.frames(5);
                // The last printed line shows controller Four back at rest, so the locked preset
                // stops the motors.
                Assert.EndsWith("GamePad Four vibration 0.00 0.00" + Environment.NewLine, output.ToString());

                // Lifts the lock so full control can be reached.
                Guide.IsTrialMode = false;
                game.pauseMenu(1, Keys.A);
                game.press(Keys.Down, Keys.A);
                game.frames(60);
                game.press(Keys.F2, Keys.X);
                // With the keyboard as controller Two, holding C pulls the right trigger fully.
                // Controller One's right motor shows it at 1.00.
                TestGame.hold(Keys.C);
                game.frames(2);
                // Holding only F1 releases C and hands the keyboard back, so controller One's
                // motors return to 0.00.
                TestGame.hold(Keys.F1);
                game.frames(1);
                Assert.Contains("GamePad One vibration 0.00 1.00", output.ToString());
                Assert.EndsWith("GamePad One vibration 0.00 0.00" + Environment.NewLine, output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ButtonMashingLevelsAreWonInTimeAndGoalModeEndsAt200()
        {
            TestGame game = TestGame.start();
            App mash = game.openApp(2);

            // Enter acts as Start.
            game.press(Keys.Enter);
            Assert.Equal(buttonMashStatus.mainMenu, TestGame.field<buttonMashStatus>(mash, "currentStatus"));

            // Controller Two joins and wins a Limit Battle.
            game.press(Keys.F2, Keys.Enter, Keys.F1, Keys.Up, Keys.A);
            Assert.Equal(buttonMashStatus.mpGoal, TestGame.field<buttonMashStatus>(mash, "currentStatus"));
            game.frames(200);
            game.press(Keys.F2);
            // Controller Two mashes A 200 times, the goal this mode ends at.
            for (int i = 0; i < 200; i++)
                game.press(Keys.A);
            game.frames(70);
            Assert.Equal(multiplayerStatus.results, TestGame.field<multiplayerStatus>(mash, "currentMultiStatus"));
            Assert.Equal(PlayerIndex.Two, TestGame.field<PlayerIndex>(mash, "winner"));
            // F1 returns the keyboard to controller One before Back leaves the results.
            game.press(Keys.F1, Keys.Back);
            Assert.Equal(buttonMashStatus.mainMenu, TestGame.field<buttonMashStatus>(mash, "currentStatus"));

            // Single Player names the main player, not the battle's winner.
            game.press(Keys.Down, Keys.A);
            game.frames(300);
            // Fifty presses in time win level 1 and raise the level to 2.
            for (int i = 0; i < 50; i++)
                game.press(Keys.A);
            game.frames(70);
            Assert.Equal(singleplayerStatus.results, TestGame.field<singleplayerStatus>(mash, "currentSingleStatus"));
            Assert.Equal(2, TestGame.field<int>(mash, "level"));
            Assert.Equal(PlayerIndex.One, TestGame.field<PlayerIndex>(mash, "winner"));

            // Level 2 asks 75 presses in 21 seconds; none come.
            game.press(Keys.Back);
            // After the 300 lead-in frames, 23*60 frames covers the 21 seconds at 60 frames a
            // second, with two to spare.
            game.frames(300 + 23 * 60);
            Assert.Equal(singleplayerStatus.results, TestGame.field<singleplayerStatus>(mash, "currentSingleStatus"));
            Assert.False(TestGame.field<bool>(mash, "spWinning"));
            game.press(Keys.Back);
            Assert.Equal(buttonMashStatus.mainMenu, TestGame.field<buttonMashStatus>(mash, "currentStatus"));

            // The first pause-menu line resets the app to its intro.
            game.pauseMenu(0, Keys.A);
            Assert.Equal(buttonMashStatus.intro, TestGame.field<buttonMashStatus>(mash, "currentStatus"));
        }

        [Fact]
        public void MemoryPatternGrowsEachRoundAndAMissPutsThePlayerOut()
        {
            TestGame game = TestGame.start();
            App memory = game.openApp(7);

            game.press(Keys.A, Keys.X);
            Assert.Equal(memoryStatus.playing, TestGame.field<memoryStatus>(memory, "currentStatus"));

            // Maps each pattern direction to the face button in that position: Y top, X left, B
            // right, A bottom.
            Dictionary<memoryButton, Keys> keys = new Dictionary<memoryButton, Keys> { { memoryButton.up, Keys.Y }, { memoryButton.left, Keys.X }, { memoryButton.right, Keys.B }, { memoryButton.down, Keys.A } };
            for (int round = 1; round <= 2; round++)
            {
                waitFor(game, memory, gameStatus.play);
                List<memoryButton> pattern = TestGame.field<List<memoryButton>>(memory, "buttons");
                // The pattern grows by one each round, so round n shows n buttons.
                Assert.Equal(round, pattern.Count);
                foreach (memoryButton button in pattern)
                {
                    game.press(keys[button]);
                    // Leaves frames between presses so each one registers separately.
                    game.frames(15);
                }
            }

            waitFor(game, memory, gameStatus.play);
            memoryButton first = TestGame.field<List<memoryButton>>(memory, "buttons")[0];
            // Presses a button that differs from the pattern's first: A when it starts with up,
            // otherwise Y.
            game.press(first == memoryButton.up ? Keys.A : Keys.Y);
            Assert.False(TestGame.field<bool>(memory, "p1Alive"));
            waitFor(game, memory, gameStatus.gameOver);

            game.press(Keys.B);
            Assert.Equal(memoryStatus.mainMenu, TestGame.field<memoryStatus>(memory, "currentStatus"));
        }

        /// <summary>
        /// Gives up after 1000 frames, so a state that never comes fails the assertion rather than
        /// looping.
        /// </summary>
        static void waitFor(TestGame game, App memory, gameStatus wanted)
        {
            for (int i = 0; i < 1000 && TestGame.field<gameStatus>(memory, "currentGameStatus") != wanted; i++)
                game.frames(1);
            Assert.Equal(wanted, TestGame.field<gameStatus>(memory, "currentGameStatus"));
        }

        [Fact]
        public void MusicRotatesSkipsAndPlaysTheCustomSongs()
        {
            TestGame game = TestGame.start();
            // A new StartUp replays the logo intro, which plays "logoriff".
            game.startUp = new StartUp(game.spriteBatch);
            game.frames(1);
            Assert.Equal("logoriff", MediaPlayer.Queue.ActiveSong.Name);
            game.press(Keys.Enter);
            game.frames(5);
            int song = MusicControl.gameSongIndex;
            // Stopping the song looks like its end, so the next of the three game songs starts.
            // From index 2 the next index wraps to 0.
            MediaPlayer.Stop();
            game.frames(2);
            Assert.Equal((song + 1) % 3, MusicControl.gameSongIndex);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            // Right sets the Soundtrack line to Custom.
            game.pauseMenu(0, Keys.Right, Keys.B);
            game.frames(2);
            // The custom songs are named by their file names and sorted ordinally, so "First Song"
            // plays first.
            Assert.Equal("First Song", MediaPlayer.Queue.ActiveSong.Name);
            Assert.Equal("First Song", MusicControl.title);
            // Sets the same flag that RB in the menu sets, moving to the next custom song.
            Settings.nextRequested = true;
            game.frames(3);
            Assert.Equal("Second Song", MusicControl.title);

            // The library reads APPPACK_MUSIC when setup builds it, so a missing folder gives no
            // songs. The variable is then restored for later library builds.
            Environment.SetEnvironmentVariable("APPPACK_MUSIC", Path.Combine(TestGame.musicFolder, "none"));
            MusicControl.setup();
            Environment.SetEnvironmentVariable("APPPACK_MUSIC", TestGame.musicFolder);
            game.frames(2);
            Assert.Equal("No Custom Songs", MusicControl.title);

            // Super Button Mashing Bros plays its riff, then its 8-bit loop, on the game soundtrack.
            Settings.customSoundtrack = false;
            game.openApp(2);
            Assert.Equal("8bitriff", MediaPlayer.Queue.ActiveSong.Name);
            game.press(Keys.Enter);
            game.frames(2);
            Assert.Equal("8bitloop", MediaPlayer.Queue.ActiveSong.Name);
            Assert.Equal("8bit Dreams", MusicControl.title);
        }
    }
}

/*
 * Checks rules inside the apps: calculator input, how blocks turn on arrows and score in corners,
 * Arrow Panic's gold costs, menu wrapping, and which controllers may start a battle or a game.
 * Some tests call app methods directly after TestGame.get has loaded the content; others open an
 * app from the main menu and play it by key presses.
 */
using System;
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace _360MegaAppPackHD
{
    public class RuleTests
    {
        /// <summary>
        /// Feeds the buttons to processButton in order and returns the private input text; the
        /// calculator keeps its state, so each call continues from the last.
        /// </summary>
        static string calculate(CalculatorApp calculator, params CalcButton[] keys)
        {
            foreach (CalcButton key in keys)
                calculator.processButton(key);
            return TestGame.field<string>(calculator, "input");
        }

        [Fact]
        public void CalculatorRefusesOperatorsSideBySideCapsTheInputAndStartsAfreshAfterAResult()
        {
            TestGame.get();
            CalculatorApp calculator = new CalculatorApp();
            Vector2 at = Vector2.Zero;
            CalcButton five = new CalcButton(5, at), three = new CalcButton(3, at), zero = new CalcButton(0, at);
            CalcButton times = new CalcButton(calcButtonType.multiply, at), minus = new CalcButton(calcButtonType.subtract, at);
            CalcButton divide = new CalcButton(calcButtonType.divide, at), equals = new CalcButton(calcButtonType.equals, at);

            // Two operators side by side give Error, and a digit after an error or a result starts
            // a new input, so 5 then - 3 = gives 2.
            Assert.Equal("Error", calculate(calculator, five, times, minus, three, equals));
            Assert.Equal("5", calculate(calculator, five));
            Assert.Equal("2", calculate(calculator, minus, three, equals));

            // 0 / 0 evaluates as a floating point NaN, not an exception.
            Assert.Equal("NaN", calculate(calculator, new CalcButton(calcButtonType.clear, at), zero, divide, zero, equals));
            Assert.Equal("3", calculate(calculator, three));
            calculate(calculator, new CalcButton(calcButtonType.clear, at));

            // 45 presses of 5 stop at 40 digits, and = evaluates that number as a double, shown as
            // 5.555555555555555E+39.
            for (int i = 0; i < 45; i++)
                calculator.processButton(five);
            Assert.Equal(new string('5', 40), TestGame.field<string>(calculator, "input"));
            Assert.Equal("5.555555555555555E+39", calculate(calculator, equals));
        }

        [Fact]
        public void BlocksTurnOnArrowsPassArrowsOfTheirOwnWayAndScoreOnlyInALivingPlayersCorner()
        {
            TestGame.get();
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
            // Columns: start direction, block x and y, arrow x and y, arrow angle, expected
            // direction. Angles 0, pi/2, pi and 1.5 pi turn a block to 1, 2, 3 and 4, so the last
            // row's arrow points the block's own way and it passes.
            object[,] turns = {
                { 1, 100, 300, 200, 300, (float)Math.PI / 2, 2 },
                { 2, 500, 100, 500, 200, (float)Math.PI, 3 },
                { 3, 900, 300, 800, 300, (float)Math.PI * 1.5f, 4 },
                { 4, 500, 600, 500, 500, 0f, 1 },
                { 1, 100, 300, 200, 300, 0f, 1 } };
            for (int i = 0; i < turns.GetLength(0); i++)
            {
                gameBlock block = new treasure((int)turns[i, 1], (int)turns[i, 2], (int)turns[i, 0]);
                ArrayList arrows = new ArrayList { new arrow((int)turns[i, 3], (int)turns[i, 4], (float)turns[i, 5]) };
                for (int step = 0; step < 40; step++)
                    block.move(new ArrayList(), arrows, frame);
                Assert.Equal((int)turns[i, 6], block.getDirection());
                // A block turned to an even direction sits on the arrow's x, one turned to an odd
                // direction on its y: row one moves from x 100 to the arrow at 200 and leaves in
                // direction 2 at x 200.
                if (block.getDirection() % 2 == 0)
                    Assert.Equal((int)turns[i, 3], block.getX());
                else if ((int)turns[i, 0] != (int)turns[i, 6])
                    Assert.Equal((int)turns[i, 4], block.getY());
            }

            player one = new player(1), two = new player(2);
            // After 50 damage player one counts as out, so the bomb heading into that corner stays
            // in play, while the one heading into player two's corner is destroyed and leaves two
            // at 45 health.
            one.dealDamage(50);
            ArrayList players = new ArrayList { one, two };
            gameBlock intoDeadCorner = new bomb(200, 50, 3), intoLivingCorner = new bomb(1000, 50, 1);
            intoDeadCorner.move(players, new ArrayList(), frame);
            intoLivingCorner.move(players, new ArrayList(), frame);
            Assert.False(intoDeadCorner.isDestroyed());
            Assert.True(intoLivingCorner.isDestroyed());
            Assert.Equal(45, two.getHealth());
        }

        [Fact]
        public void ArrowPanicRefusesArrowsInABaseOrWithoutGoldAndRemovesOneForFifteen()
        {
            TestGame game = TestGame.start();
            Guide.IsTrialMode = false;
            App arrowPanic = game.openApp(5);
            game.press(Keys.A, Keys.F2, Keys.A, Keys.F1, Keys.X);
            ArrayList players = TestGame.field<ArrayList>(arrowPanic, "players");
            TestGame.setField(arrowPanic, "blockTimer", new gameTimer(1000000));
            TestGame.field<gameTimer>(arrowPanic, "blockTimer").start();
            player one = (player)players[0];

            // Holding Left and Up for 60 frames moves the cursor into a corner base, where A
            // places nothing and the 25 gold stay.
            TestGame.hold(Keys.Left, Keys.Up);
            game.frames(60);
            TestGame.hold();
            game.press(Keys.A);
            Assert.Empty(one.getArrows());
            Assert.Equal(25, one.getGold());

            // Two arrows placed outside the base take 20 of the 25 gold; the X at a third spot is
            // refused with only 5 left.
            TestGame.hold(Keys.Right, Keys.Down);
            game.frames(60);
            game.press(Keys.A);
            TestGame.hold(Keys.Right);
            game.frames(20);
            game.press(Keys.B);
            TestGame.hold(Keys.Right);
            game.frames(20);
            game.press(Keys.X);
            Assert.Equal(2, one.getArrows().Count);
            Assert.Equal(5, one.getGold());

            // With 15 gold, two frames of Z back on the second arrow remove it for all 15.
            one.addGold(10);
            TestGame.hold(Keys.Left);
            game.frames(20);
            TestGame.hold(Keys.Z);
            game.frames(2);
            TestGame.hold();
            Assert.Single(one.getArrows());
            Assert.Equal(0, one.getGold());
        }

        [Fact]
        public void MenusWrapTheirLinesAndValuesAndTheMainMenuStopsAtItsEnds()
        {
            TestGame game = TestGame.start();
            MainMenu menu = game.mainMenu();
            game.press(Keys.Left);
            game.frames(20);
            Assert.Equal(0, TestGame.field<int>(menu, "index"));
            // Left at card 0 stays put, and nine Rights stop at the last card, 7.
            for (int i = 0; i < 9; i++)
            {
                game.press(Keys.Right);
                game.frames(20);
            }
            Assert.Equal(7, TestGame.field<int>(menu, "index"));

            // In the random number machine, Up from the first line reaches the last, and the
            // maximum wraps from 1 to the top, where a roll still works.
            TestGame.start();
            Guide.IsTrialMode = false;
            game.openApp(6);
            game.pauseMenu(0, Keys.Up, Keys.A);
            game.frames(40);
            Assert.False(TestGame.field<bool>(game.mainMenu(), "inApp"));

            TestGame.start();
            Guide.IsTrialMode = false;
            App machine = game.openApp(6);
            // B keeps the wrapped maximum and closes the menu; A then rolls a number between 0 and
            // that top.
            game.pauseMenu(0, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.B);
            Assert.Equal(int.MaxValue - 1, Settings.randomMax);
            game.press(Keys.A);
            Assert.InRange(TestGame.field<int>(machine, "number"), 0, int.MaxValue - 1);
        }

        [Fact]
        public void ButtonMashingBattlesNeedASecondControllerAndEnduranceIsLockedInTheTrial()
        {
            TestGame game = TestGame.start();
            App mash = game.openApp(2);
            // With only controller One joined, choosing the battle above with A leaves the app on
            // its main menu.
            game.press(Keys.Enter, Keys.Up, Keys.A);
            Assert.Equal(buttonMashStatus.mainMenu, TestGame.field<buttonMashStatus>(mash, "currentStatus"));

            // Controller Three's Start joins it, yet the endurance battle stays locked until the
            // trial ends, then starts with Three as the other player.
            game.press(Keys.F3, Keys.Enter, Keys.F1, Keys.Up, Keys.A);
            Assert.Equal(buttonMashStatus.mainMenu, TestGame.field<buttonMashStatus>(mash, "currentStatus"));
            Guide.IsTrialMode = false;
            game.press(Keys.A);
            Assert.Equal(buttonMashStatus.mpEndurance, TestGame.field<buttonMashStatus>(mash, "currentStatus"));
            Assert.Equal(PlayerIndex.Three, TestGame.field<PlayerIndex>(mash, "otherPlayer"));
        }

        [Fact]
        public void MemoryStartsOnlyFromAJoinedControllerAndBLeaves()
        {
            TestGame game = TestGame.start();
            App memory = game.openApp(7);
            // One joins with A; Two joins with A and leaves with B, so its X starts nothing and
            // only One remains.
            game.press(Keys.A, Keys.F2, Keys.A, Keys.B, Keys.X, Keys.F1);
            Assert.Equal(memoryStatus.mainMenu, TestGame.field<memoryStatus>(memory, "currentStatus"));
            Assert.Equal(new[] { PlayerIndex.One }, TestGame.field<System.Collections.Generic.List<PlayerIndex>>(memory, "players"));
        }
    }
}

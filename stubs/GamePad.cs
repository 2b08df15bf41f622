// Stand-in for the console's four controllers, which this machine does not have. The keyboard acts
// as one controller at a time: F1-F4 choose which (One at start; the others read as released),
// the arrow keys tilt the left stick fully, A, B, X and Y are the face buttons, Enter is Start,
// Backspace is Back, Q and E the shoulders, Z and C pull the left and right triggers fully.
// Vibration cannot be felt here, so each change of a controller's motors is printed instead.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        static PlayerIndex keyboardPlayer = PlayerIndex.One;
        static string[] vibrations = new string[4];

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            KeyboardState keyboard = Keyboard.GetState();

            if (keyboard.IsKeyDown(Keys.F1)) keyboardPlayer = PlayerIndex.One;
            if (keyboard.IsKeyDown(Keys.F2)) keyboardPlayer = PlayerIndex.Two;
            if (keyboard.IsKeyDown(Keys.F3)) keyboardPlayer = PlayerIndex.Three;
            if (keyboard.IsKeyDown(Keys.F4)) keyboardPlayer = PlayerIndex.Four;

            if (playerIndex != keyboardPlayer)
                return new GamePadState();

            Vector2 leftStick = Vector2.Zero;
            if (keyboard.IsKeyDown(Keys.Left)) leftStick.X -= 1;
            if (keyboard.IsKeyDown(Keys.Right)) leftStick.X += 1;
            if (keyboard.IsKeyDown(Keys.Up)) leftStick.Y += 1;
            if (keyboard.IsKeyDown(Keys.Down)) leftStick.Y -= 1;

            List<Buttons> buttons = new List<Buttons>();
            if (keyboard.IsKeyDown(Keys.A)) buttons.Add(Buttons.A);
            if (keyboard.IsKeyDown(Keys.B)) buttons.Add(Buttons.B);
            if (keyboard.IsKeyDown(Keys.X)) buttons.Add(Buttons.X);
            if (keyboard.IsKeyDown(Keys.Y)) buttons.Add(Buttons.Y);
            if (keyboard.IsKeyDown(Keys.Enter)) buttons.Add(Buttons.Start);
            if (keyboard.IsKeyDown(Keys.Back)) buttons.Add(Buttons.Back);
            if (keyboard.IsKeyDown(Keys.Q)) buttons.Add(Buttons.LeftShoulder);
            if (keyboard.IsKeyDown(Keys.E)) buttons.Add(Buttons.RightShoulder);

            return new GamePadState(leftStick, Vector2.Zero,
                keyboard.IsKeyDown(Keys.Z) ? 1 : 0, keyboard.IsKeyDown(Keys.C) ? 1 : 0, buttons.ToArray());
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            string vibration = String.Format(CultureInfo.InvariantCulture, "{0:0.00} {1:0.00}", leftMotor, rightMotor);
            if (vibrations[(int)playerIndex] != vibration)
            {
                vibrations[(int)playerIndex] = vibration;
                Console.WriteLine("GamePad " + playerIndex + " vibration " + vibration);
            }
            return true;
        }
    }
}

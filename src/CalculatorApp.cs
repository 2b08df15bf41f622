/*
 * Runs a four-by-four keypad calculator inside the app framework: the stick moves a highlighted
 * key, A presses it and X deletes the last character. Each key press edits one expression string.
 * Equals replaces that string with its value, worked out strictly left to right with no operator
 * precedence. Error texts left from an earlier sum are cleared before the next key is applied.
 * update calls appUpdate first, handles input only when the app is neither in its menu nor fading,
 * then draws the keypad and the expression, and finally the overlay.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace _360MegaAppPackHD
{
    class CalculatorApp : App
    {
        /// <summary>
        /// The expression as typed and as shown; after equals it holds the result text, which may
        /// be a number, NaN or Error.
        /// </summary>
        string input;
        /// <summary>
        /// Selected key: row indexes the first array dimension and col the second, each kept in 0
        /// to 3 by wrapping in update.
        /// </summary>
        int col, row;

        /// <summary>
        /// Indexed [row, col] with row 0 at the top; the 7 8 9 / row sits at y 260.
        /// </summary>
        CalcButton[,] calcButtons;

        public CalculatorApp()
        {
            currentMenu = new Menu(type.calculator);

            col = 0;
            row = 0;
            
            calcButtons = setupButtons();

            input = "";
        }

        /// <summary>
        /// Builds the keypad in screen layout, rows 100 apart and columns 200 apart, so each array
        /// position matches what the player sees and how the stick navigation in update moves.
        /// </summary>
        public CalcButton[,] setupButtons()
        {
            CalcButton[,] buttons = new CalcButton[4, 4];

            buttons[0, 0] = new CalcButton(7, new Vector2(340, 260));
            buttons[0, 1] = new CalcButton(8, new Vector2(540, 260));
            buttons[0, 2] = new CalcButton(9, new Vector2(740, 260));
            buttons[0, 3] = new CalcButton(calcButtonType.divide, new Vector2(940, 260));
            buttons[1, 0] = new CalcButton(4, new Vector2(340, 360));
            buttons[1, 1] = new CalcButton(5, new Vector2(540, 360));
            buttons[1, 2] = new CalcButton(6, new Vector2(740, 360));
            buttons[1, 3] = new CalcButton(calcButtonType.multiply, new Vector2(940, 360));
            buttons[2, 0] = new CalcButton(1, new Vector2(340, 460));
            buttons[2, 1] = new CalcButton(2, new Vector2(540, 460));
            buttons[2, 2] = new CalcButton(3, new Vector2(740, 460));
            buttons[2, 3] = new CalcButton(calcButtonType.subtract, new Vector2(940, 460));
            buttons[3, 0] = new CalcButton(0, new Vector2(340, 560));
            buttons[3, 1] = new CalcButton(calcButtonType.clear, new Vector2(540, 560));
            buttons[3, 2] = new CalcButton(calcButtonType.equals, new Vector2(740, 560));
            buttons[3, 3] = new CalcButton(calcButtonType.add, new Vector2(940, 560));

            return buttons;
        }

        public void processButton(CalcButton button)
        {
            // An error or non-number result is dropped before the key is applied, so pressing 5
            // after NaN gives 5 rather than NaN5.
            if (input == "NaN")
                input = "";
            if (input == "Error")
                input = "";
            if (input == "Infinity")
                input = "";
            
            // The 40-character cap holds for every key except equals, which can still evaluate a
            // full string; any other key at the cap only plays a sound.
            if (input.Length < 40 || button.type == calcButtonType.equals)
                switch (button.type)
                {
                    case calcButtonType.add:
                        input += "+";
                        break;
                    case calcButtonType.divide:
                        input += "/";
                        break;
                    case calcButtonType.multiply:
                        input += "*";
                        break;
                    case calcButtonType.subtract:
                        input += "-";
                        break;
                    case calcButtonType.clear:
                        input = "";
                        break;
                    case calcButtonType.number:
                        // Appends the digit's text, e.g. value 7 adds "7".
                        input += button.value;
                        break;
                    case calcButtonType.equals:
                        calculate();
                        break;
                }
            else
                GameContent.soundEffects["place4"].Play();
        }

        /// <summary>
        /// Used only to spot two operators in a row, which calculate reports as Error.
        /// </summary>
        public bool isOp(char c)
        {
            if (c == '+' || c == '-' || c == '*' || c == '/')
                return true;
            return false;
        }

        /// <summary>
        /// Reads the leading number, then applies each following operator, with the number after
        /// it, to the running total in order. Example: 2+4*5 gives 2, then 6, then 30. Every number
        /// buffer starts as "0", so a missing operand counts as zero: -3 gives 0-3 = -3, and 5+
        /// gives 5.
        /// </summary>
        public void calculate()
        {
            // input = 2+4*5
            string next = "0";
            double result = 0;
            int index = 0;

            char[] charArray = input.ToCharArray();

            int length = charArray.Length;

            Boolean warning = false;

            // Any adjacent operator pair, e.g. 5*-2, makes the whole expression Error without
            // evaluating it.
            for (int i = 0; i < length - 1; i++)
            {
                // do I have operators side by side
                if (isOp(charArray[i]) && isOp(charArray[i + 1]))
                {
                    warning = true;
                }
            }

            if (warning == false)
            {
                // leading number, which may carry an exponent
                while (index < length && (char.IsNumber(charArray[index]) || charArray[index] == '.' || charArray[index] == ',' || charArray[index] == 'E'))
                {
                    // E scales the digits read so far, which reads result texts such as 1E+20 that
                    // an earlier equals left in input: for 1E+20, next is "01", expo becomes "020"
                    // and next becomes 1 * 10^20, written back as text.
                    if (charArray[index] == 'E')
                    {
                        index++;
                        string expo = "0";

                        if (index < length && charArray[index] == '+')
                        {
                            index++;
                            // positive exponent
                            while (index < length && (char.IsNumber(charArray[index]) || charArray[index] == ',' || charArray[index] == '.'))
                            {
                                if (char.IsNumber(charArray[index]) || charArray[index] == ',' || charArray[index] == '.')
                                {
                                    expo += charArray[index];
                                    index++;
                                }
                            }
                            next = "" + (double.Parse(next) * Math.Pow(10, double.Parse(expo)));
                        }
                        else
                        {
                            // Skips the character after E, normally the minus sign, and the
                            // exponent read next is applied as negative: 1E-05 gives 1 * 10^-5.
                            index++;
                            // negative (or implied positive exponent)
                            while (index < length && (char.IsNumber(charArray[index]) || charArray[index] == '.' || charArray[index] == ','))
                            {
                                if (char.IsNumber(charArray[index]) || charArray[index] == '.')
                                {
                                    expo += charArray[index];
                                    index++;
                                }
                            }

                            next = "" + (double.Parse(next) * Math.Pow(10, -1 * double.Parse(expo)));
                        }
                    }
                    else
                    {
                        next += charArray[index];
                        index++;
                    }
                }

                // An expression starting with an operator reads no digits above, so the total
                // starts from the buffer's 0.
                result += double.Parse(next);
                next = "0";

                // Later numbers are read only as digits and decimal points after each operator, so
                // a result with an exponent that sits after an operator is not parsed here.
                while (index < length)
                {
                    if (char.IsNumber(charArray[index]) || charArray[index] == '.' || charArray[index] == ',')
                    {
                        next += charArray[index];
                        index++;
                    }
                    else
                    {
                        // currentIndex keeps the operator's position while index moves on to
                        // collect the number after it.
                        int currentIndex = index;
                        index++;
                        while (index < length && (char.IsNumber(charArray[index]) || charArray[index] == '.' || charArray[index] == ','))
                        {
                            next += charArray[index];
                            index++;
                        }

                        // A non-digit that is not one of the four operators, such as E, matches no
                        // case, so the number collected after it is dropped.
                        switch (charArray[currentIndex])
                        {
                            case '+':
                                result += double.Parse(next);
                                break;
                            case '-':
                                result -= double.Parse(next);
                                break;
                            case '*':
                                result *= double.Parse(next);
                                break;
                            case '/':
                                result /= double.Parse(next);
                                break;
                        }

                        // Reset so the next operator's number starts from 0 again, the same rule
                        // as for the leading number.
                        next = "0";
                    }
                }

                // Dividing by zero gives Infinity, -Infinity or NaN as the text; either Infinity
                // becomes "Error" below, while NaN is left as is.
                input = "" + result;
            }
            else
            {
                input = "Error";
            }

            // checking for errors in the system
            if (input == "Infinity" || input == "-Infinity")
            {
                input = "Error";
            }
        }

        /// <summary>
        /// Colours the selected key red and the rest white, all with the app's fade alpha. It then
        /// draws the keys and the expression centred at x 640, y 160.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // i runs over columns and j over rows here, so [j, i] matches the [row, col] index
            // used in update.
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (i == col && j == row)
                        calcButtons[j, i].representingSprite.Color = new Color(Color.Red.R, Color.Red.G, Color.Red.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));
                    else
                        calcButtons[j, i].representingSprite.Color = new Color(Color.White.R, Color.White.G, Color.White.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));

            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    calcButtons[i, j].draw(spriteBatch);

            // If measuring or drawing the text throws ArgumentException, the text is replaced with
            // Error, so later frames show that instead.
            try
            {
                Vector2 measurements = GameContent.fonts["calcfont"].MeasureString(input);
                Vector2 inPosition = new Vector2(640, 160);

                spriteBatch.DrawString(GameContent.fonts["calcfont"], input, inPosition - measurements / 2, new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)));
            }
            catch (ArgumentException)
            {
                input = "Error";
            }

        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            appUpdate(gameTime, spriteBatch);

            // Input is ignored while the app menu is open or a fade runs, so keys cannot change
            // during a transition.
            if (!inMenu && !inFade)
            {
                if (Settings.menuReturnRequested == true)
                {
                    // The flag is cleared as soon as it is seen, so the return starts only once,
                    // and a fade out begins.
                    Settings.menuReturnRequested = false;
                    inMenu = false;
                    fadeStatus = status.fadingOut;
                    inFade = true;
                }
                // app input control
                else
                {
                    // X acts on the press edge only: pressed now and not pressed before, so
                    // holding X deletes one character.
                    if (GameInfo.mainPlayerCurrentInput.x == true && GameInfo.mainPlayerPreviousInput.x == false)
                    {
                        // gets rid of errors if they occur
                        if (input == "NaN" || input == "Error" || input == "Infinity")
                            input = "";
                        else if (input.Length >= 1)
                            input = input.Substring(0, input.Length - 1);
                    }

                    // A presses the highlighted key; on a frame with an A press the stick is not
                    // read.
                    if (GameInfo.mainPlayerCurrentInput.a == true && GameInfo.mainPlayerPreviousInput.a == false)
                    {
                        processButton(calcButtons[row, col]);
                    }
                    else
                    {
                        // Each direction moves once per crossing of the 0.7 threshold, so a held
                        // stick moves one key. Pushing up lowers row because row 0 is the top
                        // line.
                        if (GameInfo.mainPlayerCurrentInput.ly >= 0.7 && GameInfo.mainPlayerPreviousInput.ly < 0.7)
                        {
                            row--;
                        }
                        if (GameInfo.mainPlayerCurrentInput.ly <= -0.7 && GameInfo.mainPlayerPreviousInput.ly > -0.7)
                        {
                            row++;
                        }
                        if (GameInfo.mainPlayerCurrentInput.lx <= -0.7 && GameInfo.mainPlayerPreviousInput.lx > -0.7)
                        {
                            col--;
                        }
                        if (GameInfo.mainPlayerCurrentInput.lx >= 0.7 && GameInfo.mainPlayerPreviousInput.lx < 0.7)
                        {
                            col++;
                        }


                        // Moves wrap around the 4x4 grid: right from col 3 goes to col 0, and up
                        // from row 0 goes to row 3.
                        if (row > 3)
                            row = 0;
                        if (row < 0)
                            row = 3;
                        if (col > 3)
                            col = 0;
                        if (col < 0)
                            col = 3;
                    }
                }

            }

            // Drawn after input handling, so the highlight shows this frame's move; the overlay
            // goes on top.
            draw(spriteBatch);
            appUpdateOverlay(gameTime, spriteBatch);
        }
    }

    /// <summary>
    /// One key of the calculator's keypad: a digit, an operator, clear or equals. It is drawn as a
    /// plain key centred on its position with its label on it.
    /// </summary>
    class CalcButton
    {
        /// <summary>
        /// Decides what processButton does with the key; the label text follows it too.
        /// </summary>
        public calcButtonType type;
        /// <summary>
        /// The digit for number keys; stays 0 for the other types.
        /// </summary>
        public int value;
        public Sprite representingSprite;
        string label;

        /// <summary>
        /// Chains to the type constructor for the sprite, then sets the digit label, since that
        /// constructor's switch has no case for number.
        /// </summary>
        public CalcButton(int valueGiven, Vector2 position)
            : this(calcButtonType.number, position)
        {
            value = valueGiven;
            label = "" + value;
        }

        public CalcButton(calcButtonType typeGiven, Vector2 position)
        {
            type = typeGiven;

            // Keys stand 200 apart across and 100 down, so a 180x90 key leaves a gap around each.
            representingSprite = new Sprite(GameContent.textures["pixel"], new Rectangle((int)position.X - 90, (int)position.Y - 45, 180, 90));

            // Sets the label for the operator, clear and equals types; number keys get theirs in
            // the digit constructor.
            switch (type)
            {
                case calcButtonType.add:
                    label = "+";
                    break;
                case calcButtonType.subtract:
                    label = "-";
                    break;
                case calcButtonType.multiply:
                    label = "*";
                    break;
                case calcButtonType.divide:
                    label = "/";
                    break;
                case calcButtonType.clear:
                    label = "C";
                    break;
                case calcButtonType.equals:
                    label = "=";
                    break;
            }
        }

        public void draw(SpriteBatch spriteBatch)
        {
            representingSprite.Draw(spriteBatch);

            // Centres the label on the key rectangle and reuses the key's alpha, so the text fades
            // with the key while its colour stays black.
            Rectangle key = representingSprite.Destination.Value;
            Vector2 measurements = GameContent.fonts["calcfont"].MeasureString(label);
            spriteBatch.DrawString(GameContent.fonts["calcfont"], label, new Vector2(key.Center.X, key.Center.Y) - measurements / 2, new Color((byte)0, (byte)0, (byte)0, representingSprite.Color.A));
        }
    }
}

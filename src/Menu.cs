/*
 * Builds the list of lines for one kind of menu, stacks them around the screen's vertical centre,
 * and places a selector sprite over the chosen line. Each frame, update moves the selection on a
 * fresh stick flick and lets every line read its own input. It then turns fresh presses of Start
 * or B into menuComplete, and LB, RB and Y into request or mute flags in Settings. Draw relies on
 * the index that update keeps in range. It tints everything with one clamped alpha and adds the
 * current song title under the last line while the shared canDisplay flag is set.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// The pause menu of every app and the customization menu of the main menu. Its lines are
    /// stacked down the middle of the screen; each line reads A and the stick itself and writes
    /// Settings, while the menu moves the selection and handles Start, B, LB, RB and Y.
    /// </summary>
    class Menu
    {
        /// <summary>
        /// Set by a fresh Start or B press; nothing in this class clears it again.
        /// </summary>
        public bool menuComplete;
        /// <summary>
        /// Set by MusicControl once a song has been played, so there is a title to show.
        /// </summary>
        public static bool canDisplay;

        /// <summary>
        /// Every menu type, including the default branch, adds at least one line, so lines[0] and
        /// lines[lines.Count - 1] are always valid.
        /// </summary>
        List<MenuOption> lines;
        /// <summary>
        /// Kept within 0..lines.Count - 1 by the wrap in update.
        /// </summary>
        int selectedIndex;
        Sprite selector;

        /// <summary>
        /// The first line is selected and positioned before the selector is built over it.
        /// </summary>
        public Menu(type menuType)
        {
            menuComplete = false;
            selectedIndex = 0;
            lines = new List<MenuOption>();

            switch (menuType)
            {
                case type.main:
                    // The starting choice follows the setting: a custom soundtrack starts on index
                    // 1 (Custom), otherwise on Game.
                    lines.Add(new ToggleOption("Soundtrack", new List<options> { options.Game, options.Custom }, 0, Settings.customSoundtrack ? 1 : 0));
                    lines.Add(new SelectableOption(0, options.Quit));
                    break;
                case type.clock:
                    // Analog starts on index 1; any other clock type shows Digital.
                    lines.Add(new ToggleOption("Clock Type", new List<options> { options.Digital, options.Analog }, 0, Settings.currentClockType == clockType.analog ? 1 : 0));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.randomNumberGenerator:
                    // The top stays one below int.MaxValue, since the app rolls Next(randomMax + 1).
                    lines.Add(new ToggleOption("Maximum Number", 1, int.MaxValue - 1, 0, Settings.randomMax, IntegerUse.maxNumber));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.rumbleLoungeAuto:
                    // The list is in the order of autoRumbleType, so the setting is its index.
                    lines.Add(new ToggleOption("Massage Type", new List<options> { options.FullBlast, options.Pulse, options.HappyEnding, options.Swedish, options.Shiatsu, options.Pounding }, 0, (int)Settings.currentRumbleType));
                    lines.Add(new SelectableOption(0, options.returnToRumbleLoungeMenu));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.rumbleLoungeFullControl:
                    lines.Add(new SelectableOption(0, options.returnToRumbleLoungeMenu));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.buttonmash:
                    lines.Add(new SelectableOption(0, options.Reset));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.arrowpanic:
                    lines.Add(new SelectableOption(0, options.ResetAP));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                case type.memory:
                    lines.Add(new SelectableOption(0, options.resetMemory));
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
                // Types without their own options get only the return line.
                default:
                    lines.Add(new SelectableOption(0, options.returnToMenu));
                    break;
            }

            // Lines are 60 apart and centred as a group on y 360.
            for (int i = 0; i < lines.Count; i++)
            {
                // Worked: one line sits at 360; two lines at 330 and 390; three at 300, 360 and
                // 420.
                lines[i].y = 360 - (lines.Count - 1) * 30 + i * 60;
                lines[i].isSelected = (i == selectedIndex);
                lines[i].setup();
            }

            // The origin is the texture's centre, so the selector is centred on x 640 and on the
            // line's y.
            selector = new Sprite(GameContent.textures["optionselector"], new Vector2(640, lines[0].y), new Vector2(GameContent.textures["optionselector"].Width / 2, GameContent.textures["optionselector"].Height / 2));
        }

        /// <summary>
        /// Reads the main player's current and previous input with no null check, so it must only
        /// run once a main player exists.
        /// </summary>
        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The selection moves on the frame the stick crosses 0.7, and wraps at both ends.
            if (GameInfo.mainPlayerCurrentInput.ly >= 0.7 && GameInfo.mainPlayerPreviousInput.ly < 0.7)
                selectedIndex--;
            // Stick down gives a negative ly, so pulling down moves to a lower line. Up from index
            // 0 gives -1, which wraps to the last line.
            if (GameInfo.mainPlayerCurrentInput.ly <= -0.7 && GameInfo.mainPlayerPreviousInput.ly > -0.7)
                selectedIndex++;
            if (selectedIndex < 0)
                selectedIndex = lines.Count - 1;
            if (selectedIndex >= lines.Count)
                selectedIndex = 0;

            // Each line learns whether it is selected before its own update reads the input.
            for (int i = 0; i < lines.Count; i++)
            {
                lines[i].isSelected = (i == selectedIndex);
                if (lines[i] is ToggleOption) ((ToggleOption)lines[i]).update();
                else if (lines[i] is SelectableOption) ((SelectableOption)lines[i]).update();
            }

            // The && pairs bind before the ||, so either a fresh Start or a fresh B closes the
            // menu.
            if (GameInfo.mainPlayerCurrentInput.start && !GameInfo.mainPlayerPreviousInput.start ||
                GameInfo.mainPlayerCurrentInput.b && !GameInfo.mainPlayerPreviousInput.b)
                menuComplete = true;

            // LB and RB only raise request flags; the menu itself never changes the song.
            if (GameInfo.mainPlayerCurrentInput.lb && !GameInfo.mainPlayerPreviousInput.lb)
                Settings.previousRequested = true;
            if (GameInfo.mainPlayerCurrentInput.rb && !GameInfo.mainPlayerPreviousInput.rb)
                Settings.nextRequested = true;
            // Each fresh Y press flips mute, so two presses leave it as it was.
            if (GameInfo.mainPlayerCurrentInput.y && !GameInfo.mainPlayerPreviousInput.y)
                Settings.isMuted = !Settings.isMuted;
        }

        /// <summary>
        /// The alpha is clamped before the byte casts; unclamped, 300 would wrap to 44 instead of
        /// 255, and -20 would wrap to 236 instead of 0.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, int alphaValue)
        {
            // The selector follows the selected line every draw, so it has to read selectedIndex
            // after update has wrapped it.
            selector.Position = new Vector2(640, lines[selectedIndex].y);
            selector.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            selector.Draw(spriteBatch);

            foreach (MenuOption line in lines)
            {
                if (line is ToggleOption) ((ToggleOption)line).draw(spriteBatch, alphaValue);
                else if (line is SelectableOption) ((SelectableOption)line).draw(spriteBatch, alphaValue);
            }

            // canDisplay is static, so one song start enables the title line in every menu.
            if (canDisplay)
            {
                string nowPlaying = "Now Playing: " + MusicControl.title;
                Vector2 measurement = GameContent.fonts["defaultfont"].MeasureString(nowPlaying);
                // Centred by subtracting half the measured width, 80 below the last line.
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], nowPlaying, new Vector2(640 - measurement.X / 2, lines[lines.Count - 1].y + 80), new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)));
            }
        }
    }
}

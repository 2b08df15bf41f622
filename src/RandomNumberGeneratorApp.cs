using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Press A to show a random number from 0 to Settings.randomMax, inclusive.
    /// </summary>
    class RandomNumberGeneratorApp : App
    {
        private Sprite notPushed; //Image of not pushed button
        private Sprite pushed; //Image of pushed button
        /// <summary>
        /// Starts false, so an A press still held when the app opens cannot roll a number until A
        /// is released.
        /// </summary>
        private bool hasReleased; //If the flag has been unpressed, this will prevent bugs
        /// <summary>
        /// -1 means no number has been rolled yet, so nothing is drawn.
        /// </summary>
        private int number; //The number that will be drawn as the random number
        private bool isPushed; //Determines which sprite to show at any given time

        public RandomNumberGeneratorApp()
        {
            currentMenu = new Menu(type.randomNumberGenerator);
            hasReleased = false;
            notPushed = new Sprite(GameContent.textures["buttonnotpushed"],
                new Vector2(640, 300), new Vector2(GameContent.textures["buttonnotpushed"].Width / 2,
                    GameContent.textures["buttonnotpushed"].Height / 2));
            pushed = new Sprite(GameContent.textures["buttonpushed"],
                new Vector2(640, 300), new Vector2(GameContent.textures["buttonpushed"].Width / 2,
                    GameContent.textures["buttonpushed"].Height / 2));
            number = -1;
            isPushed = false;
        }

        public void draw(SpriteBatch spriteBatch) //Method to draw the program to the screen
        {
            pushed.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            notPushed.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));

            if (isPushed) //Determine which button sprite to use, based on is they using is currently pushed down
                pushed.Draw(spriteBatch);
            else
                notPushed.Draw(spriteBatch);

            if (number != -1) //It there has been a generated number, draw it
            {
                // The text is centred on x 640 by subtracting half of its measured width.
                Vector2 measurer = GameContent.fonts["largefont"].MeasureString(number + "");
                spriteBatch.DrawString(GameContent.fonts["largefont"], number + "",
                    new Vector2(640 - (measurer.X / 2), 500), new Color((byte)255, (byte)255, (byte)255,
                        (byte)MathHelper.Clamp(alphaValue, 0, 255)));
            }
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch) //Method for updating the random number generator 
        { //program and drawing it to the screen
            // Fade and overlay state are updated first, so the checks below see this frame's
            // inMenu and inFade.
            appUpdate(gameTime, spriteBatch);

            if (!inMenu && !inFade) //Only is there is no overlay calling for the program to not be updated, 
            //and there is not fade in progress, update the program, otherwise do not update the program
            {
                if (Settings.menuReturnRequested) //User has pressed A to request to close the program
                {
                    // The request is cleared here so that later frames and apps do not act on it
                    // again.
                    Settings.menuReturnRequested = false;
                    inMenu = false;
                    fadeStatus = status.fadingOut;
                    inFade = true;
                }
                else
                {
                    if (!GameInfo.mainPlayerCurrentInput.a) //If the player has released the A button
                        hasReleased = true; //Allows the player to generate more numbers

                    // Since hasReleased never returns to false once set, the pushed sprite shows
                    // only while A is still held from before the first release.
                    if (GameInfo.mainPlayerCurrentInput.a && !hasReleased) //Determines whether to show the pushed or not 
                    //pushed sprite.  isPushed is set to opposite its actual value in order to correct for discrepencies
                    //in pressing the button quickly many times in a row
                        isPushed = true;
                    else
                        isPushed = false;

                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a && hasReleased) //If the player
                    //has released the A button and then just pressed it, then generate a new number
                    {
                        // A new Random is made on each press. It is time-seeded, so presses at the
                        // same clock tick give the same value.
                        Random randomGenerator = new Random();
                        // Next takes an exclusive upper bound, so the +1 lets randomMax itself be
                        // rolled.
                        number = randomGenerator.Next(Settings.randomMax + 1);
                    }
                }
            }

            // The app is drawn before appUpdateOverlay, so the overlay covers it.
            draw(spriteBatch);
            appUpdateOverlay(gameTime, spriteBatch);
        }
    }
}

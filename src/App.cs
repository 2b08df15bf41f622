using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Base for each app. It owns two independent fades: the app's own alpha (0 to 255) and the
    /// black pause overlay (0 to 210). Subclasses call appUpdate before their own logic and
    /// appUpdateOverlay after drawing.
    /// </summary>
    class App
    {
        public int alphaValue;
        public double alphaTimer;
        public status fadeStatus;
        public bool complete;
        public bool inMenu;
        public Sprite menuFader;
        public int menuFaderAlphaValue;
        public status menuFaderStatus;
        public double menuFadeTimer;
        public Menu currentMenu;
        public bool inFade;

        /// <summary>
        /// Starts fading in from alpha 0 with inFade set, so Start cannot open the overlay until
        /// the fade-in finishes.
        /// </summary>
        public App() 
        {
            complete = false;
            inMenu = false;
            alphaTimer = 30;
            fadeStatus = status.fadingIn;
            alphaValue = 0;
            menuFader = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            menuFaderAlphaValue = 0;
            menuFaderStatus = status.fadeComplete;
            menuFadeTimer = 30;
            inFade = true;
        }

        /// <summary>
        /// Call after the app has drawn itself, so the overlay and the menu are layered on top of
        /// the app.
        /// </summary>
        public void appUpdateOverlay(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Redrawn every frame, even when inMenu is false; at alpha 0 it is invisible.
            menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(menuFaderAlphaValue, 0, 255));
            menuFader.Draw(spriteBatch);

            if (inMenu) //If the player has pressed the start button, the currently running program will 
            {//not update until the player has returned. The program will be drawn though.  
                if (Settings.menuReturnRequested) //If the user presses A and wants to return to the dashboard
                {
                    currentMenu.menuComplete = true;
                }

                // The flag is cleared right away so the fade-out starts only once. The menu keeps
                // drawing while the overlay fades back to 0.
                if (currentMenu.menuComplete) //If the user has requested to close the current program, the program fades out
                {
                    menuFaderStatus = status.fadingOut;
                    currentMenu.menuComplete = false;
                }
                else //Otherwise, the program will update normally
                {
                    // The menu takes input only once the overlay has fully faded in, not while it
                    // is still fading.
                    if (menuFaderStatus == status.fadeComplete)
                        currentMenu.update(gameTime, spriteBatch);
                }

                // The menu alpha scales with the overlay. For example, an overlay alpha of 105
                // gives 105/210 = 0.5, so the menu is drawn at 127. At 210 it is drawn at 255.
                double percentFadeIn = menuFaderAlphaValue / (double)210; //Percent the overlay is faded in
                int nextAlphaValue = (int)(percentFadeIn * 255); //Determine the alpha value to draw the current menu with
                currentMenu.draw(spriteBatch, nextAlphaValue); //Draws the current menu to create a faded look
            }
        }

        /// <summary>
        /// Steps both fades by 15 alpha every 30 ms of game time. The overlay is checked before the
        /// app fade, so a Start press is read before the fade state changes.
        /// </summary>
        public void appUpdate(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (fadeStatus == status.fadeComplete && !inMenu) //If the current program has finished fading in
            {
                // Start counts only on the frame it goes from up to down, so holding it opens the
                // overlay only once.
                if (GameInfo.mainPlayerCurrentInput.start && !GameInfo.mainPlayerPreviousInput.start) //If the player has pressed the start button
                {
                    if (!inFade) //If the fade is not active, select the black overlay to fade in
                    {
                        inMenu = true;
                        menuFaderAlphaValue = 0;
                        // This sets the overlay colour from the app's alpha rather than the
                        // overlay's. appUpdateOverlay sets the colour again before the overlay is
                        // drawn.
                        menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
                        menuFaderStatus = status.fadingIn;

                        // Stops rumble on all four pads while paused, so it cannot run on under
                        // the menu.
                        GamePad.SetVibration(PlayerIndex.One, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Four, 0, 0);
                    }
                }
            }
            if (inMenu) //If the player has pressed start, this will facilitate the gray menu overlay fading smoothly 
            {
                if (menuFaderStatus != status.fadeComplete) //If the fade is not complete, update the fade
                {
                    // Leftover time is dropped when the timer resets. A long frame therefore still
                    // advances the fade by only one 15 step.
                    menuFadeTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (menuFadeTimer <= 0)
                    {
                        menuFadeTimer = 30;
                        switch (menuFaderStatus)
                        {
                            case (status.fadingIn):
                                menuFaderAlphaValue = menuFaderAlphaValue + 15;
                                break;
                            case (status.fadingOut):
                                menuFaderAlphaValue = menuFaderAlphaValue - 15;
                                break;
                        }

                        // Reaching 0 only happens on a fade-out, so the overlay closes and the app
                        // resumes.
                        if (menuFaderAlphaValue <= 0) //If the alpha has hit 0, then make sure it doesn't go below 0
                        {
                            menuFaderAlphaValue = 0;
                            menuFaderStatus = status.fadeComplete;
                            inMenu = false;
                        }
                        // 210 is a multiple of 15 (14 steps, about 420 ms), so the fade lands on
                        // it exactly.
                        if (menuFaderAlphaValue >= 210) //If the alpha has hit the maximum value, stop updating the alpha
                        {
                            menuFaderAlphaValue = 210;
                            menuFaderStatus = status.fadeComplete; //Set the status to allow the open program to be updated
                        }
                    }
                }
            }
            // The app fade runs whether or not the overlay is open.
            if (fadeStatus != status.fadeComplete)
            {
                inFade = true; //Prevents the open program from being updated as well as not allowing the user
                //to open the menu underlay, until the fade is complete
                alphaTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (alphaTimer <= 0) //If the timer has reached 0, update the alpha
                {
                    alphaTimer = 30; //Reset the timer for the next fade
                    switch (fadeStatus) 
                    {
                        case (status.fadingIn): //If the alpha is fading in, fade it in
                            alphaValue = alphaValue + 15;
                            break;
                        case (status.fadingOut): //Otherwise, fade it out
                            alphaValue = alphaValue - 15;
                            break;
                    }

                    // Reaching 0 on a fade-out marks the app complete. fadeStatus goes back to
                    // fadingIn, so an app that is not unloaded would fade in again.
                    if (alphaValue <= 0) //If the alpha has hit 0, then make sure it doesn't go below 0
                    {
                        alphaValue = 0;
                        fadeStatus = status.fadingIn; //The program will not be faded in when it is updated
                        complete = true; //The program is finished, so it will become unloaded
                        inFade = false; //The program will be able to be updated now
                    }
                    // 255 is a multiple of 15 (17 steps, about 510 ms).
                    if (alphaValue >= 255) //If the alpha has hit the maximum value, stop updating the alpha
                    {
                        alphaValue = 255;
                        fadeStatus = status.fadeComplete; //Set the status to allow the open program to be updated
                        inFade = false; //The program will be able to be updated
                    }
                }
            }
        }
    }
}

/*
 * Runs the app-selection screen: a sideways-scrolling row of title cards over animated stars,
 * decorations and a spinning whirlpool, from which the player launches one of eight apps or opens
 * a customization menu. Each frame, update either forwards to the running app until it reports
 * complete, or advances the background effects, handles input and then calls draw. One alphaValue,
 * stepped by 15 every 30 ms through currentStatus, fades the whole screen in at start or after an
 * app exits, and out before an app starts; inApp becomes true only when that fade-out reaches
 * zero. The customization menu has a separate fader that climbs to 210 before the menu takes input
 * and falls to 0 to give control back. index picks the card, and updateTitleCards compares it with
 * oldIndex to slide and fade the cards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Owns the card list, the background effect lists, both faders and the app currently running,
    /// and switches between three modes: running an app, browsing cards, or showing the
    /// customization menu.
    /// </summary>
    class MainMenu
    {
        /// <summary>
        /// Customization menu shown while inMenu is true; its menuComplete flag starts the fader's
        /// fade-out.
        /// </summary>
        Menu currentMenu;
        List<AppTitleCard> titleCards;
        List<TitleDecoration> decorations;
        /// <summary>
        /// Countdown in milliseconds until the next decoration is added to decorations; it is reset
        /// to 500 each time one spawns.
        /// </summary>
        double decorationTimer;
        List<TitleDecoration> decorations2;
        /// <summary>
        /// Countdown for the second decoration list, reset to 750 ms, so the two lists spawn out of
        /// step with each other.
        /// </summary>
        double decorationTimer2;
        List<Star> stars;
        /// <summary>
        /// Countdown until the next star spawns; it starts at 100 ms and then restarts at 50 ms.
        /// </summary>
        double starTimer;
        /// <summary>
        /// Selection as of the last updateTitleCards call; a difference from index is what sets off
        /// the slide and fade of the cards.
        /// </summary>
        int oldIndex;
        /// <summary>
        /// Position of the selected card in titleCards, kept between 0 and titleCards.Count - 1 by
        /// menuUpdate.
        /// </summary>
        int index;
        bool inApp;
        App currentApp;
        //Fader drawn behind the customization menu
        public Sprite menuFader;
        /// <summary>
        /// Opacity of the menu fader, kept between 0 and 210; draw also uses it to work out the
        /// menu's own opacity.
        /// </summary>
        public int menuFaderAlphaValue;
        public status menuFaderStatus;
        public double menuFadeTimer;

        Sprite whiteStripe;

        /// <summary>
        /// Phase of the main screen fade: fadingIn raises alphaValue, fadingOut lowers it and then
        /// launches currentApp, and fadeComplete lets menuUpdate take input.
        /// </summary>
        status currentStatus;
        /// <summary>
        /// Milliseconds left until the next 15-step change of alphaValue.
        /// </summary>
        double timer;
        int alphaValue;
        // Whirlpool rotation
        float rotation;

        Sprite whirlPool;

        /// <summary>
        /// True while the customization menu owns input; card browsing and the main fade are then
        /// paused.
        /// </summary>
        bool inMenu;

        //Main menu constructor
        public MainMenu()
        {
            // Full-screen 1280x720 black rectangle drawn over the cards to darken them behind the
            // menu.
            this.menuFader = new Sprite(GameContent.textures["pixel"], new Rectangle(0,0,1280,720));
            this.menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            this.menuFaderAlphaValue = 0;
            this.menuFaderStatus = status.fadeComplete;
            this.menuFadeTimer = 30;
            // The menu is built once here and reused each time Start opens it.
            this.currentMenu = new Menu(type.main);


            
            this.decorations = new List<TitleDecoration>();
            decorationTimer = 500;
            this.decorations2 = new List<TitleDecoration>();
            decorationTimer2 = 750;
            this.stars = new List<Star>();
            starTimer = 100;

            timer = 30;
            alphaValue = 0;

            currentApp = null;
            inApp = false;

            // prepare card objects and initialize card info
            titleCards = generateApps();
            oldIndex = 0;
            index = 0;
            initializeCards();
            
            // Band 100 pixels tall across the lower screen (y 550 to 650) behind the app name and
            // description drawn by drawText.
            whiteStripe = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 550, 1280, 100));

            
            // The screen starts fully transparent (alphaValue 0) and fades in from the first
            // update.
            currentStatus = status.fadingIn;

            // The origin is the texture's centre, so changing Rotation spins the whirlpool in
            // place around (1100, 100).
            this.whirlPool = new Sprite(GameContent.textures["whirlpool"], new Vector2(1100, 100), new Vector2(GameContent.textures["whirlpool"].Width / 2, GameContent.textures["whirlpool"].Height / 2));
            this.rotation = 0.0f;

            this.inMenu = false;
        }

        //Update apps
        public void updateApp(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Forwards the frame to the concrete app type; if currentApp is none of these eight
            // types, the frame does nothing.
            if (currentApp is ClockApp) { ((ClockApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is RumbleLoungeApp) { ((RumbleLoungeApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is RandomNumberGeneratorApp) { ((RandomNumberGeneratorApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is FortuneTellerApp) { ((FortuneTellerApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is CalculatorApp) { ((CalculatorApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is ButtonMashApp) { ((ButtonMashApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is ArrowPanicApp) { ((ArrowPanicApp)currentApp).update(gameTime, spriteBatch); }
            else if (currentApp is MemoryApp) { ((MemoryApp)currentApp).update(gameTime, spriteBatch); }
        }

        //Main menu update
        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (inApp)
            {
                // Checked every frame while the app runs, but start8Bit is called only while the
                // loop is not yet playing.
                if (currentApp is ButtonMashApp && !MusicControl.is8bit && !Settings.customSoundtrack) {
                    //Button mashing plays the 8-bit loop unless a custom soundtrack is set
                    MusicControl.start8Bit();
                }

                if (!currentApp.complete) updateApp(gameTime, spriteBatch);
                else
                {
                    // Clearing complete lets the same app object be launched again later, and the
                    // fade-in brings the menu screen back from alpha 0.
                    inApp = false;
                    currentApp.complete = false;
                    currentStatus = status.fadingIn;
                    //Stop the 8-bit loop when app completes
                    if(MusicControl.is8bit) MusicControl.stop8Bit();
                }
            }
            else
            {
                // Background effects advance only while no app is running, so they freeze during
                // an app.
                starTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (starTimer <= 0)
                {
                    // New stars appear every 50 ms from here on, faster than the first 100 ms
                    // wait.
                    starTimer = 50;
                    stars.Add(new Star());
                }

                // Iterating backwards lets finished items be removed without skipping the next
                // one; the same pattern is used for both decoration lists.
                for (int i = stars.Count - 1; i >= 0; i--)
                {
                    stars[i].update(gameTime);
                    if (stars[i].complete) stars.Remove(stars[i]);
                }

                decorationTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (decorationTimer <= 0)
                {
                    decorationTimer = 500;
                    decorations.Add(new TitleDecoration());
                }

                for (int i = decorations.Count - 1; i >= 0; i--)
                {
                    decorations[i].update(gameTime);
                    if (decorations[i].complete) decorations.Remove(decorations[i]);
                }

                decorationTimer2 -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (decorationTimer2 <= 0)
                {
                    decorationTimer2 = 750;
                    decorations2.Add(new TitleDecoration());
                }

                for (int i = decorations2.Count - 1; i >= 0; i--)
                {
                    decorations2[i].update(gameTime);
                    if (decorations2[i].complete) decorations2.Remove(decorations2[i]);
                }

                //Whirlpool updates
                rotation += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 4000 * Math.PI / 2);
                // Wrapping at 2π keeps the angle small; the subtraction does not change the
                // rotation that is drawn.
                if (rotation >= Math.PI * 2) rotation -= (float)(Math.PI * 2);
                whirlPool.Rotation = rotation;
                // The whirlpool follows the shared alphaValue, so it fades with the rest of the
                // screen.
                whirlPool.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));

                if(!inMenu){
                    //If start is pressed, give each title card a fade out / fade in (depending on what it is)
                    if (GameInfo.mainPlayerCurrentInput.start && !GameInfo.mainPlayerPreviousInput.start)
                    {
                        // The menu opens only when every card has reached its destination, so a
                        // card slide is never left half finished behind the menu.
                        bool canStart = true;
                        for (int i = titleCards.Count - 1; i >= 0; i--)
                        {
                            if (!titleCards[i].representingSprite.moveComplete) canStart = false;
                        }

                        if (canStart)
                        {
                            for (int i = titleCards.Count - 1; i >= 0; i--)
                            {
                                // Cards in the middle of a fade are set straight to their end
                                // opacity (0 or 255) so they do not stay half faded behind the
                                // menu.
                                if (titleCards[i].representingSprite.currentStatus == status.fadingOut) titleCards[i].representingSprite.alphaValue = 0;
                                if (titleCards[i].representingSprite.currentStatus == status.fadingIn) titleCards[i].representingSprite.alphaValue = 255;
                            }

                            updateTitleCards(gameTime);
                            // Start is read on its rising edge only, so holding it does not toggle
                            // again; from here the else branch below handles the menu.
                            inMenu = true;

                            menuFaderAlphaValue = 0;
                            menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
                            menuFaderStatus = status.fadingIn;

                        }
                    }
                    else
                    {
                        // Start has priority, so in the frame it is pressed the fade state machine
                        // does not advance.
                        switch (currentStatus)
                        {
                            case status.fadeComplete:
                                {
                                    menuUpdate(gameTime, spriteBatch);
                                    break;
                                }

                            case status.fadingIn:
                                {
                                    // Each 30 ms tick adds 15, so a full fade from 0 takes 17
                                    // ticks, about 510 ms.
                                    timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

                                    if (timer <= 0) {
                                        timer = 30;
                                        alphaValue += 15;

                                        if (alphaValue >= 255) {
                                            alphaValue = 255;
                                            currentStatus = status.fadeComplete;
                                        }
                                    }
                                    break;
                                }

                            case status.fadingOut:
                                {
                                    timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

                                    if (timer <= 0) {
                                        timer = 30;
                                        alphaValue -= 15;

                                        if (alphaValue <= 0) {
                                            alphaValue = 0;
                                            currentStatus = status.fadeComplete;
                                            // The app starts only after the screen has gone fully
                                            // dark; the next update then enters the inApp branch
                                            // and calls updateApp.
                                            inApp = true;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }else{// end inMenu

                    if (currentMenu.menuComplete) {
                        // Finishing the menu does not close it at once; inMenu stays true until
                        // the fader reaches 0.
                        menuFaderStatus = status.fadingOut;
                        currentMenu.menuComplete = false;
                    }

                    // While the fader is moving, the menu itself gets no updates, so it ignores
                    // input during both fades.
                    if (menuFaderStatus != status.fadeComplete) {
                        menuFadeTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;

                        if (menuFadeTimer <= 0) {
                            menuFadeTimer = 30;

                            switch (menuFaderStatus) {
                                case status.fadingIn: {
                                    menuFaderAlphaValue += 15;
                                    break;
                                }
                                case status.fadingOut: {
                                    menuFaderAlphaValue -= 15;
                                    break;
                                }
                            }

                            // This check runs before the 210 cap, and the fade-in starts at 0 but
                            // is raised to 15 on its first tick, so only a fade-out can end here
                            // and set inMenu to false.
                            if (menuFaderAlphaValue <= 0) {
                                menuFaderAlphaValue = 0;
                                menuFaderStatus = status.fadeComplete;
                                inMenu = false;
                            }

                            // Capped at 210 of 255, so the cards stay faintly visible behind the
                            // menu; reaching the cap hands updates to currentMenu.
                            if (menuFaderAlphaValue >= 210) {
                                menuFaderAlphaValue = 210;
                                menuFaderStatus = status.fadeComplete;
                            }
                        }
                    }else currentMenu.update(gameTime, spriteBatch);

                }// end else

                // Drawing happens only in browsing or menu mode; while an app runs, this screen
                // draws nothing.
                draw(spriteBatch);

            }// end else
        }

        //Drawing the main menu
        public void draw(SpriteBatch spriteBatch)
        {
            // Draw order sets layering: stars at the back, then the whirlpool, both decoration
            // lists, cards, the white stripe and text, and the menu layers on top.
            foreach (Star star in stars)
            {
                star.draw(spriteBatch, alphaValue);
            }

            //Drawing the whirlpool
            whirlPool.Draw(spriteBatch);

            foreach (TitleDecoration dec in decorations)
            {
                dec.draw(spriteBatch, alphaValue);
            }

            foreach (TitleDecoration dec in decorations2)
            {
                dec.draw(spriteBatch, alphaValue);
            }

            drawTitleCards(spriteBatch);
            // The stripe takes the shared alpha so it fades in and out with everything else.
            whiteStripe.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            whiteStripe.Draw(spriteBatch);

            drawText(spriteBatch);

            if (inMenu)
            {
                // Darkens everything drawn so far behind the menu.
                menuFader.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(menuFaderAlphaValue, 0, 255));
                menuFader.Draw(spriteBatch);

                // Scales fader opacity 0–210 to menu opacity 0–255, so the menu is fully opaque
                // when the fader reaches 210; at 105 it is drawn at 127.
                currentMenu.draw(spriteBatch, (int)(menuFaderAlphaValue / 210.0d * 255.0d));
            }

           
        }

        //Update the main menu
        public void menuUpdate(GameTime gameTime, SpriteBatch spriteBatch)
        {
            //When the player chooses to enter the App/Customization choice
            if(GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a){
                // A is ignored while any card is still sliding, just as Start is in update.
                bool canEnter = true;
                for (int i = titleCards.Count - 1; i >= 0; i--)
                {
                    if (!titleCards[i].representingSprite.moveComplete) canEnter = false;
                }

                if (canEnter) {
                    for (int i = titleCards.Count - 1; i >= 0; i--)
                    {
                        if (titleCards[i].representingSprite.currentStatus == status.fadingOut) titleCards[i].representingSprite.alphaValue = 0;
                        if (titleCards[i].representingSprite.currentStatus == status.fadingIn) titleCards[i].representingSprite.alphaValue = 255;
                    }

                    // Stays true unless trial mode applies and the card is one of the four locked
                    // apps.
                    bool canEnterMarketplace = true;

                    //Check if the app is not one of the purchaseable apps, to see whether player can enter it
                    if (Guide.IsTrialMode) {
                        // In trial mode these four apps are locked; choosing one leads to the
                        // marketplace prompt instead of launching the app.
                        if (titleCards[index].associatedApp is ArrowPanicApp || titleCards[index].associatedApp is ClockApp || titleCards[index].associatedApp is FortuneTellerApp || titleCards[index].associatedApp is RandomNumberGeneratorApp) {
                            canEnterMarketplace = false;
                        }
                    }

                    if (canEnterMarketplace) {
                        //Fade out and start up app
                        currentStatus = status.fadingOut;
                        // Only the app is chosen here; update launches it once the fade-out
                        // reaches zero.
                        currentApp = titleCards[index].associatedApp;
                    }
                    else {

                        //Search if player is in Xbox LIVE
                        bool canAccessLive = false;
                        // Only the main player's sign-in counts; other signed-in profiles do not
                        // unlock the marketplace.
                        foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
                        {
                            if (gamer.IsSignedInToLive && gamer.PlayerIndex == GameInfo.mainPlayer)
                            {
                                canAccessLive = true;
                            }
                        }

                        //If player is in Xbox LIVE, they can access the marketplace, otherwise, aggravating sound!
                        if (canAccessLive)
                        {
                            //Take to apps
                            Guide.ShowMarketplace(GameInfo.mainPlayer);
                        }
                        else {
                            // Played as a refusal sound when the marketplace cannot be opened.
                            GameContent.soundEffects["place4"].Play();
                        }
                    }
                }
                

            }else{ //depending on left joystick input, move horizontally on list. Make sure to set destinations
                // A move counts only when the stick crosses 0.7 in this frame, so holding it right
                // moves one card, not one per frame.
                if (GameInfo.mainPlayerCurrentInput.lx >= 0.7 && GameInfo.mainPlayerPreviousInput.lx < 0.7) {
                    // The sound plays only if a card exists to the right, but index still
                    // increases and is clamped back below.
                    if (index < titleCards.Count - 1) GameContent.soundEffects["swish"].Play();
                    index++;
                }

                // Same edge rule as the right move, using -0.7 as the threshold.
                if (GameInfo.mainPlayerCurrentInput.lx <= -0.7 && GameInfo.mainPlayerPreviousInput.lx > -0.7) {
                    if (index > 0) GameContent.soundEffects["swoosh"].Play();
                    index--;
                }
            }

            // Clamping keeps index between 0 and Count - 1; with 8 cards, a right move at index 7
            // becomes 8 and is brought back to 7.
            if (index < 0) index = 0;
            if (index >= titleCards.Count - 1) index = titleCards.Count - 1;

            // Runs every frame in browsing mode so the cards keep moving toward their destinations
            // even with no input.
            updateTitleCards(gameTime);
        }

        public void updateTitleCards(GameTime gameTime)
        {
            // The layout shifts only when the selection has changed since the last call; otherwise
            // the cards just keep moving toward their current targets.
            if (oldIndex != index)
            {
                for (int i = titleCards.Count - 1; i >= 0; i--)
                {
                    //reset fade-in status of title about to be displayed
                    if(i == index) titleCards[i].representingSprite.currentStatus = status.fadingIn;
                    //fade out old titles 
                    if (i < index) titleCards[i].representingSprite.currentStatus = status.fadingOut;
                    //Set destinations for old titles for making them move off screen

                    if(index > oldIndex) titleCards[i].representingSprite.setDestination(titleCards[i].representingSprite.destination + new Vector2(-300,20), 1f);
                    if(oldIndex > index) titleCards[i].representingSprite.setDestination(titleCards[i].representingSprite.destination + new Vector2(300,-20), 1f);
                }

                // Updating oldIndex here means the shift is applied once per change of selection.
                oldIndex = index;
            }

            // Sprite update moves each card toward its destination and advances its fade; cards
            // left of the selection fade out as they move off screen.
            foreach (AppTitleCard card in titleCards) card.representingSprite.update(gameTime);
        }

        public void drawText(SpriteBatch spriteBatch)
        {
            // If the card's app matches none of the cases, both strings stay empty and nothing
            // visible is drawn.
            string mainText = "";
            string subText = "";

            if (titleCards[index].associatedApp is RumbleLoungeApp) {
                mainText = "Rumble Lounge";
                subText = "Enjoy a relaxing massage. Supports up to four controllers.";
            }
            
            if (titleCards[index].associatedApp is RandomNumberGeneratorApp) {
                // The four apps locked in trial mode get a purchase notice in their title,
                // matching the check in menuUpdate.
                if(!Guide.IsTrialMode)mainText = "The Amazing Random Number Machine";
                else mainText = "The Amazing Random Number Machine (Purchase To Unlock)";
                subText = "Generate random numbers! The maximum value is even customizable.";
            }
            if (titleCards[index].associatedApp is ClockApp) {
                 if(!Guide.IsTrialMode) mainText = "Ultra Clock";
                 else mainText = "Ultra Clock (Purchase To Unlock)";
                subText = "Tell time with this amazing clock. Customizable to either analog or digital display.";
            }

            if (titleCards[index].associatedApp is CalculatorApp) {
                mainText = "Omega Calculator";
                subText = "Perform calculations with this calculator. Supports four different operations!";
            }

            if (titleCards[index].associatedApp is FortuneTellerApp) {
                if(!Guide.IsTrialMode) mainText = "Mystical Fortune Teller";
                else mainText = "Mystical Fortune Teller (Purchase To Unlock)";
                subText = "Ask a question (and press A) and the Mystical Fortune Teller will respond!";
            }

            if (titleCards[index].associatedApp is ButtonMashApp) {
                mainText = "Super Button Mashing Bros";
                subText = "Kick it old school with this classic button mashing hit.";
            }

            if (titleCards[index].associatedApp is ArrowPanicApp) {
                if(!Guide.IsTrialMode)mainText = "Arrow Panic";
                else mainText = "Arrow Panic (Purchase to Unlock)";
                subText = "Challenge your friends to this surprisingly deep action strategy game.";
            }

            if (titleCards[index].associatedApp is MemoryApp) {
                mainText = "Masters of Memory";
                subText = "Play alone or with friends in the ultimate memory challenge.";
            }
    
            //Center both lines horizontally on the stripe
            Vector2 mainDim = GameContent.fonts["defaultfont"].MeasureString(mainText);
            // Centred on x 640 with its bottom edge at y 600; the description starts at y 600 just
            // below, so both lines sit inside the white stripe.
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], mainText, new Vector2(640 - mainDim.X / 2, 600 - mainDim.Y), new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255)));

            Vector2 subDim = GameContent.fonts["defaultfont"].MeasureString(subText);
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], subText, new Vector2(640 - subDim.X / 2, 600), new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255)));
        }

        public void drawTitleCards(SpriteBatch spriteBatch)
        {
            for (int i = titleCards.Count - 1; i >= 0; i--)
            {
                // While the screen is fading, each card's tint follows alphaValue; once the fade
                // is done, card opacity is left to each sprite's own fade.
                if (currentStatus != status.fadeComplete)
                {
                    titleCards[i].representingSprite.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
                }

                // A card left of the selection is skipped only once it has stopped moving and
                // finished fading, so cards leaving the screen stay visible until they are gone.
                if (!titleCards[i].representingSprite.moveComplete || titleCards[i].representingSprite.currentStatus != status.fadeComplete || i >= index) titleCards[i].representingSprite.Draw(spriteBatch);
            }
        }

        public void initializeCards()
        {
            // Card i starts at (100 + 300·i, 200 − 20·i) at half scale; for example, card 3 sits
            // at (1000, 140) and card 4 at (1300, 120), just past the right edge of the 1280-pixel
            // screen.
            int startX = 100;
            int startY = 200;

            float scale = 0.5f;

            for (int i = 0; i < titleCards.Count; i++)
            {
                titleCards[i].representingSprite.Position = new Vector2(startX, startY);
                // Position and destination match, so cards start at rest and moveComplete holds
                // until the first selection change.
                titleCards[i].representingSprite.setDestination(new Vector2(startX, startY), scale);
                titleCards[i].representingSprite.Scale = scale;
                // Movement speed used by the sprite when it slides toward a new destination.
                titleCards[i].representingSprite.speed = 1500;

                startX += 300;
                startY -= 20;
            }
        }

        public List<AppTitleCard> generateApps()
        {
            List<AppTitleCard> toReturn = new List<AppTitleCard>();

            // The order of this list is the order of the row and of index, so index 0, the
            // selection at start, is the Rumble Lounge card.
            toReturn.Add(new AppTitleCard(new RumbleLoungeApp(), GameContent.textures["rumbleloungetitle"]));
            toReturn.Add(new AppTitleCard(new ClockApp(), GameContent.textures["clocktitle"]));
            toReturn.Add(new AppTitleCard(new ButtonMashApp(), GameContent.textures["buttonmashtitle"]));
            toReturn.Add(new AppTitleCard(new FortuneTellerApp(), GameContent.textures["fortunetellertitle"]));
            toReturn.Add(new AppTitleCard(new CalculatorApp(), GameContent.textures["calculatortitle"]));
            toReturn.Add(new AppTitleCard(new ArrowPanicApp(), GameContent.textures["arrowpanictitle"]));
            toReturn.Add(new AppTitleCard(new RandomNumberGeneratorApp(), GameContent.textures["randomnumbergeneratortitle"]));
            // Each app object is made once here and kept for the life of the menu; launching it
            // again reuses the same instance.
            toReturn.Add(new AppTitleCard(new MemoryApp(), GameContent.textures["memorytitle"]));

            return toReturn;
        }


    }
}

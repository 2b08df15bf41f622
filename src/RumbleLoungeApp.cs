/*
 * Runs a rumble lounge screen that drives gamepad vibration through a two-option main menu,
 * leading either to preset vibration patterns sent to all four pads or to a full-control mode
 * where one pad's triggers drive another pad's motors. update is the per-frame entry point: it
 * advances three independent alpha faders, lets the inherited app logic run, handles requests to
 * return to this screen's main menu or to leave, then dispatches to the current screen's update
 * method and finally calls draw. Screen changes are cross-fades: a selection sets nextStatus and
 * starts one fader out and another in, and currentStatus takes the new value only when a fader
 * reaches 0 or 255. The preset patterns keep their progress in shared fields (counter,
 * currentTimer, the two vibration levels and a few flags), which each pattern reinitialises
 * whenever changedTypes is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Holds the lounge state machine: currentStatus is the screen whose input is processed and
    /// drawn in full, nextStatus is the screen a running cross-fade leads to, and each of the three
    /// screens has its own alpha, fade status and tick timer. Members such as currentMenu, inFade,
    /// inMenu, fadeStatus, menuFaderStatus, alphaValue and complete are not declared here and come
    /// from App; they are read and set here to coordinate with its fade and menu handling.
    /// </summary>
    class RumbleLoungeApp : App
    {
        /// <summary>
        /// Menu handed to the base app while the lounge main menu is current; fullControlMenu and
        /// autoMenu stay null until the matching option is chosen in updateMainMenu, which builds a
        /// new one on each entry.
        /// </summary>
        Menu mainMenu;
        Menu fullControlMenu;
        Menu autoMenu;
        /// <summary>
        /// Backing graphic for the preset screen's label, drawn at the bottom centre with
        /// presetAlpha.
        /// </summary>
        Sprite presetLabel;
        /// <summary>
        /// Opacity 0–255 of the preset screen's label, stepped by the preset fader in
        /// updateAlphaValues.
        /// </summary>
        int presetAlpha;
        status presetStatus;
        double presetTimer;
        /// <summary>
        /// Full-screen black overlay behind the full-control instructions; draw scales its opacity
        /// to at most 200 from manualAlpha.
        /// </summary>
        Sprite manualDark;
        Sprite selector;
        Sprite background;
        /// <summary>
        /// Screen that receives input and is drawn last; it changes only in updateAlphaValues when
        /// a fader finishes.
        /// </summary>
        loungeStatus currentStatus;
        /// <summary>
        /// Target screen of a cross-fade; while it differs from currentStatus, draw renders both
        /// screens so the incoming one appears while the outgoing one fades.
        /// </summary>
        loungeStatus nextStatus;
        Sprite optionPanel;
        /// <summary>
        /// Highlighted main-menu entry; only auto (Preset Massage) and manual (Full Control) are
        /// assigned here, so stick input just flips between them.
        /// </summary>
        loungeStatus selectedOption;
        /// <summary>
        /// Text sizes measured once in the constructor so the fixed menu labels can be centred
        /// without measuring them every frame.
        /// </summary>
        Vector2 presetMeasure;
        Vector2 fullControlMeasure;
        Vector2 fullControlLockedMeasure;
        /// <summary>
        /// Current left and right motor levels for the preset patterns, in the 0–1 range
        /// SetVibration takes; they persist between frames because most patterns step from the
        /// previous value.
        /// </summary>
        float lVibration;
        float rVibration;
        /// <summary>
        /// Ramp levels for the pounding pattern, raised by 0.001 per tick and wrapped to 0 on
        /// reaching 1; the sent vibration alternates between these and 0.
        /// </summary>
        float lPoundingStrength;
        float rPoundingStrength;
        /// <summary>
        /// Per target pad, the pad whose triggers drive its motors: oneControllers feeds
        /// PlayerIndex.One, twoControllers feeds Two, and so on. updateFullControlMenu adds only to
        /// an empty list, so each list holds zero or one entry, and all four are recreated empty
        /// each time full control is entered.
        /// </summary>
        List<PlayerIndex> oneControllers;
        List<PlayerIndex> twoControllers;
        List<PlayerIndex> threeControllers;
        List<PlayerIndex> fourControllers;
        /// <summary>
        /// Counts down milliseconds to the next pattern tick and is reloaded with timerSetting (10
        /// ms); it is shared by every timed pattern, so a type change does not reset it.
        /// </summary>
        double currentTimer;
        double timerSetting;
        /// <summary>
        /// False means the selected preset pattern must reinitialise on the next updateAuto call;
        /// it is cleared when the type differs from previousRumbleType or when the preset screen is
        /// entered, and set true by each pattern's setup branch.
        /// </summary>
        Boolean changedTypes;
        /// <summary>
        /// Fader for the main-menu panel: the status says fading in, fading out or done, the alpha
        /// is the 0–255 opacity, and the timer counts down 30 ms between 15-point steps.
        /// </summary>
        status mainMenuStatus;
        int mainMenuAlpha;
        double mainMenuTimer;
        /// <summary>
        /// Fader for the full-control screen, working the same way as the main-menu fader.
        /// </summary>
        status manualStatus;
        int manualAlpha;
        double manualTimer;
        /// <summary>
        /// Rumble type seen on the previous updateAuto call, compared with
        /// Settings.currentRumbleType to detect a change made elsewhere.
        /// </summary>
        autoRumbleType previousRumbleType;
        /// <summary>
        /// Direction of the pulse ramp: true while both levels climb toward 1, false while they
        /// fall toward 0.3.
        /// </summary>
        Boolean increasing;
        /// <summary>
        /// Tick counter shared by Shiatsu, happyEndings and pounding; each pattern's setup resets
        /// it to 0.
        /// </summary>
        int counter;
        /// <summary>
        /// Decorative spirals drawn over the background; updateSpirals adds them on a random delay
        /// and drops those whose reachedDestination is set.
        /// </summary>
        List<MiniSpiral> miniSpirals;
        double spiralTimer;
        /// <summary>
        /// Swedish pattern state: switchedSides tells which motor currently leads, and reachedTop
        /// tells whether the leading motor has peaked and is now falling.
        /// </summary>
        Boolean switchedSides;
        Boolean reachedTop;

        /// <summary>
        /// Starts on the main menu, fully visible (mainMenuAlpha 255, fader idle), with Preset
        /// Massage highlighted; the other two faders start at alpha 0. The auto and full-control
        /// menus and the controller lists stay unset until the player chooses them.
        /// </summary>
        public RumbleLoungeApp()
        {
            mainMenu = new Menu(type.rumbleLoungeMain);
            // Background drawn from the top-left corner; draw sets its tint to the base app's
            // alpha each frame.
            background = new Sprite(GameContent.textures["lounge"], new Vector2(0, 0));
            currentStatus = loungeStatus.mainMenu;
            // Option panel centred on the 1280x720 screen at (640, 360), using half its texture
            // size as the origin.
            optionPanel = new Sprite(GameContent.textures["twooptions"], new Vector2(640, 360), new Vector2(GameContent.textures["twooptions"].Width / 2, GameContent.textures["twooptions"].Height / 2));
            // Selector starts over the upper slot, a quarter of the panel height above centre,
            // which matches the initial selectedOption of auto.
            selector = new Sprite(GameContent.textures["optionselector"], new Vector2(640, 360 - GameContent.textures["twooptions"].Height / 4), new Vector2(GameContent.textures["optionselector"].Width / 2, GameContent.textures["optionselector"].Height / 2));
            selectedOption = loungeStatus.auto;
            presetMeasure = GameContent.fonts["defaultfont"].MeasureString("Preset Massage");
            fullControlMeasure = GameContent.fonts["defaultfont"].MeasureString("Full Control");
            // Pattern tick length in milliseconds; currentTimer starts full.
            timerSetting = 10;
            currentTimer = timerSetting;
            // Starting true, with previousRumbleType set to pulse, means no reset is pending yet;
            // updateMainMenu clears changedTypes when the preset screen opens, so the chosen
            // pattern always starts from its setup.
            changedTypes = true;
            previousRumbleType = autoRumbleType.pulse;
            counter = 0;
            // Each fader waits 30 ms between steps; the main-menu fader starts idle at full
            // opacity.
            mainMenuTimer = 30;
            mainMenuStatus = status.fadeComplete;
            mainMenuAlpha = 255;
            nextStatus = loungeStatus.mainMenu;
            manualTimer = 30;
            manualStatus = status.fadeComplete;
            manualAlpha = 0;
            // Black overlay built from the pixel texture stretched over the whole 1280x720 screen.
            manualDark = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            miniSpirals = new List<MiniSpiral>();
            // The first spiral appears after 2000 ms; later delays come from updateSpirals.
            spiralTimer = 2000;
            // The preset label reuses the selector texture, placed lower at y 500 and tinted black
            // in draw.
            presetLabel = new Sprite(GameContent.textures["optionselector"], new Vector2(640, 500), new Vector2(GameContent.textures["optionselector"].Width / 2, GameContent.textures["optionselector"].Height / 2));
            presetLabel.Color = Color.Black;
            presetAlpha = 0;
            presetTimer = 30;
            presetStatus = status.fadeComplete;
            // Wider label shown instead of Full Control in trial mode, measured here so it can be
            // centred the same way.
            fullControlLockedMeasure = GameContent.fonts["defaultfont"].MeasureString("Full Control (Purchase to Unlock)");
        }

        /// <summary>
        /// Maps a pattern to its label. In trial mode the constant, happyEndings, Swedish and
        /// pounding labels get a locked suffix, the same four patterns updateAuto forces to zero
        /// vibration in trial mode; pulse and Shiatsu keep their plain labels. Any value not listed
        /// falls through to the final return.
        /// </summary>
        static public string getString(autoRumbleType typeGiven)
        {
            switch (typeGiven)
            {
                case autoRumbleType.constant:
                    return Guide.IsTrialMode ? "Full Blast (Locked)" : "Full Blast";
                case autoRumbleType.happyEndings:
                    return Guide.IsTrialMode ? "Happy Endings (Locked)" : "Happy Endings";
                case autoRumbleType.pulse:
                    return "Pulse";
                case autoRumbleType.Swedish:
                    return Guide.IsTrialMode ? "Swedish (Locked)" : "Swedish";
                case autoRumbleType.Shiatsu:
                    return "Shiatsu";
                case autoRumbleType.pounding:
                    return Guide.IsTrialMode ? "Pounding (Locked)" : "Pounding";
            }
            return "A";
        }

        /// <summary>
        /// Advances the three faders. Each active fader waits 30 ms of game time and then moves its
        /// alpha 15 points, so a full fade between 0 and 255 takes 17 steps, about 510 ms, and
        /// longer when frames exceed 30 ms because at most one step happens per call. When an alpha
        /// reaches either end it is clamped, its fader goes idle and currentStatus takes
        /// nextStatus; two faders started together from idle timers reach their ends on the same
        /// step and write the same value.
        /// </summary>
        public void updateAlphaValues(GameTime gameTime)
        {
            if (mainMenuStatus != status.fadeComplete)
            {
                mainMenuTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (mainMenuTimer <= 0)
                {
                    // The timer is reloaded rather than carried over, so time left over past zero
                    // is dropped.
                    mainMenuTimer = 30;
                    switch (mainMenuStatus)
                    {
                        case status.fadingOut:
                            mainMenuAlpha -= 15;
                            break;
                        case status.fadingIn:
                            mainMenuAlpha += 15;
                            break;
                    }
                    // Reaching 0 ends a fade-out; for example, 255 minus 17 steps of 15 lands
                    // exactly on 0.
                    if (mainMenuAlpha <= 0)
                    {
                        mainMenuAlpha = 0;
                        mainMenuStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                    // Reaching 255 ends a fade-in; 0 plus 17 steps of 15 lands exactly on 255.
                    if (mainMenuAlpha >= 255)
                    {
                        mainMenuAlpha = 255;
                        mainMenuStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                }
            }
            // Full-control fader, same stepping and completion rule as the main-menu fader.
            if (manualStatus != status.fadeComplete)
            {
                manualTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (manualTimer <= 0)
                {
                    manualTimer = 30;
                    switch (manualStatus)
                    {
                        case status.fadingOut:
                            manualAlpha -= 15;
                            break;
                        case status.fadingIn:
                            manualAlpha += 15;
                            break;
                    }
                    if (manualAlpha <= 0)
                    {
                        manualAlpha = 0;
                        manualStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                    if (manualAlpha >= 255)
                    {
                        manualAlpha = 255;
                        manualStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                }
            }
            // Preset-label fader, same stepping and completion rule.
            if (presetStatus != status.fadeComplete)
            {
                presetTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (presetTimer <= 0)
                {
                    presetTimer = 30;
                    switch (presetStatus)
                    {
                        case status.fadingOut:
                            presetAlpha -= 15;
                            break;
                        case status.fadingIn:
                            presetAlpha += 15;
                            break;
                    }
                    if (presetAlpha <= 0)
                    {
                        presetAlpha = 0;
                        presetStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                    if (presetAlpha >= 255)
                    {
                        presetAlpha = 255;
                        presetStatus = status.fadeComplete;
                        currentStatus = nextStatus;
                    }
                }
            }
            // inFade, which blocks main-menu selection, clears only once the main-menu and
            // full-control faders and the base app fade are all idle.
            if (manualStatus == status.fadeComplete && mainMenuStatus == status.fadeComplete && fadeStatus == status.fadeComplete)
                inFade = false;
        }

        

        /// <summary>
        /// Per-frame entry point. Order matters here. The faders advance first so currentStatus is
        /// settled before currentMenu is chosen, and the base appUpdate then runs with that menu.
        /// Only after that do the lounge's own return handling, screen input and drawing run, and
        /// all of them are skipped once the app reports complete.
        /// </summary>
        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            updateAlphaValues(gameTime);
            // Gives the base app the menu that belongs to the current screen; during a cross-fade
            // this is still the outgoing screen's menu.
            switch (currentStatus)
            {
                case loungeStatus.mainMenu:
                    currentMenu = mainMenu;
                    break;
                case loungeStatus.manual:
                    currentMenu = fullControlMenu;
                    break;
                case loungeStatus.auto:
                    currentMenu = autoMenu;
                    break;
            }
            // A pending request to go back to the lounge main menu first fades out the base app's
            // menu overlay; the actual screen switch waits below until menuFaderStatus reports
            // complete.
            if (Settings.rumbleLoungeMenuReturnRequested)
            {
                menuFaderStatus = status.fadingOut;
                inFade = true;
            }
            appUpdate(gameTime, spriteBatch);
            if (!complete)
            {
                // Lounge logic runs only while the base app fade is idle.
                if (fadeStatus == status.fadeComplete)
                {
                    // Once the overlay has faded out, this starts a cross-fade back to the main
                    // menu: the main panel fades in while the current sub-screen fades out, and
                    // the request flag is cleared so the switch happens once.
                    if (Settings.rumbleLoungeMenuReturnRequested && menuFaderStatus == status.fadeComplete)
                    {
                        nextStatus = loungeStatus.mainMenu;
                        mainMenuStatus = status.fadingIn;
                        switch (currentStatus)
                        {
                            case loungeStatus.manual:
                                manualStatus = status.fadingOut;
                                break;
                            case loungeStatus.auto:
                                presetStatus = status.fadingOut;
                                break;
                        }
                        Settings.rumbleLoungeMenuReturnRequested = false;
                    }
                    // A request to leave, honoured only while the base menu is closed. From the
                    // lounge main menu it fades out the whole app; from a sub-screen it goes back
                    // to the lounge main menu instead.
                    if (Settings.menuReturnRequested && !inMenu)
                    {
                        switch (currentStatus)
                        {
                            // Already on the main menu, so the request is consumed here and handed
                            // to the base app fade-out.
                            case loungeStatus.mainMenu:
                                currentStatus = loungeStatus.mainMenu;
                                Settings.menuReturnRequested = false;
                                inMenu = false;
                                fadeStatus = status.fadingOut;
                                    break;
                            // Cross-fade from the preset screen back to the main panel;
                            // currentStatus switches when the faders finish.
                            case loungeStatus.auto:
                                mainMenuStatus = status.fadingIn;
                                inMenu = false;
                                nextStatus = loungeStatus.mainMenu;
                                presetStatus = status.fadingOut;
                                break;
                            // Cross-fade from full control back to the main panel.
                            case loungeStatus.manual:
                                mainMenuStatus = status.fadingIn;
                                inMenu = false;
                                nextStatus = loungeStatus.mainMenu;
                                manualStatus = status.fadingOut;
                                break;
                        }
                    }
                    else if (Settings.rumbleLoungeMenuReturnRequested)
                    {
                        // Keeps the overlay fading out while the return request waits for it to
                        // finish.
                        menuFaderStatus = status.fadingOut;
                    }
                    else
                    {
                        // Spirals keep moving on every frame with no pending request, including
                        // during cross-fades.
                        updateSpirals(gameTime);
                        // Screen input runs on the main menu, or on a sub-screen unless a fade
                        // back to the main menu is under way; in that case the outgoing screen's
                        // input handling and SetVibration calls no longer run.
                        if (!inMenu && (currentStatus == loungeStatus.mainMenu || nextStatus != loungeStatus.mainMenu))
                        {
                            switch (currentStatus)
                            {
                                case loungeStatus.mainMenu:
                                    updateMainMenu(gameTime, spriteBatch);
                                    break;
                                case loungeStatus.manual:
                                    updateFullControlMenu(gameTime, spriteBatch);
                                    break;
                                case loungeStatus.auto:
                                    updateAuto(gameTime, spriteBatch);
                                    break;
                            }
                        }
                    }
                }
                // Drawing follows the update so it shows this frame's state. appUpdateOverlay runs
                // last so base app overlays draw on top of the lounge.
                draw(spriteBatch);
                appUpdateOverlay(gameTime, spriteBatch);
            }
            else
                fadeStatus = status.fadingIn;
        }

        /// <summary>
        /// Counts the spawn timer down by elapsed milliseconds; when it expires, this adds one
        /// spiral and picks the next delay from 1000 to 1999 ms, because Random.Next excludes its
        /// upper bound.
        /// </summary>
        public void updateSpirals(GameTime gameTime)
        {
            spiralTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            if (spiralTimer <= 0)
            {
                Random rand = new Random();
                spiralTimer = (rand.Next(1000, 2000));
                miniSpirals.Add(new MiniSpiral());
                
            }
            // Walks the list backwards so that removing the current element does not shift an
            // unvisited one into its slot.
            for (int c = miniSpirals.Count-1; c >= 0; c--)
            {
                miniSpirals[c].update(gameTime);
                if (miniSpirals[c].reachedDestination)
                    miniSpirals.Remove(miniSpirals[c]);
            }
                
        }

        /// <summary>
        /// Draws the background and spirals at the base app's alpha, then the incoming screen at
        /// its fader's alpha if a cross-fade is running, and finally the current screen. During a
        /// fade from the main menu to presets, for example, the panel with falling mainMenuAlpha
        /// and the label with rising presetAlpha appear together.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // alphaValue is clamped to 0–255 before the byte cast, so the cast always gets a value
            // in range.
            background.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
            background.Draw(spriteBatch);
            foreach(MiniSpiral spiral in miniSpirals)
                spiral.draw(spriteBatch, alphaValue);
            // Differing states mean a cross-fade is running; the incoming screen is drawn here
            // with its own fader alpha, before the current screen is drawn below.
            if (currentStatus != nextStatus)
            {
                switch (nextStatus)
                {

                    case loungeStatus.auto:
                        // White label text at presetAlpha over the black-tinted selector graphic.
                        Color presetLabelColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(presetAlpha, 0f, 255f));
                        presetLabel.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(presetAlpha, 0f, 255f));
                        presetLabel.Draw(spriteBatch);
                        // Measured every frame because the pattern can change and its locked
                        // suffix depends on Guide.IsTrialMode.
                        Vector2 autoMeasure = GameContent.fonts["defaultfont"].MeasureString("Massage Type: " + getString(Settings.currentRumbleType));
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Massage Type: " + getString(Settings.currentRumbleType), new Vector2(640 - autoMeasure.X / 2, 500 - autoMeasure.Y / 2), presetLabelColor);
                        break;

                    case loungeStatus.mainMenu:
                        Color presetColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        Color fullControlColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        // The highlighted entry gets black text over the selector, and the
                        // selector moves a quarter of the panel height above or below centre. For
                        // a 200-pixel panel that puts it at y 310 for Preset Massage and y 410 for
                        // Full Control.
                        switch (selectedOption)
                        {
                            case loungeStatus.auto:
                                presetColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                                selector.Position = new Vector2(640, 360 - GameContent.textures["twooptions"].Height / 4);
                                break;
                            case loungeStatus.manual:
                                fullControlColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                                selector.Position = new Vector2(640, 360 + GameContent.textures["twooptions"].Height / 4);
                                break;
                        }
                        optionPanel.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        optionPanel.Draw(spriteBatch);
                        selector.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        selector.Draw(spriteBatch);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Preset Massage", new Vector2(640 - presetMeasure.X / 2, 360 - presetMeasure.Y / 2 - GameContent.textures["twooptions"].Height / 4), presetColor);
                        // Trial mode shows the longer label, centred with its own measured width.
                        if (!Guide.IsTrialMode)
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control", new Vector2(640 - fullControlMeasure.X / 2, 360 - fullControlMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                        else
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control (Purchase to Unlock)", new Vector2(640 - fullControlLockedMeasure.X / 2, 360 - fullControlLockedMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                        break;

                    case loungeStatus.manual:
                        Color instructionsColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(manualAlpha, 0f, 255f));
                        Color controllerColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(manualAlpha, 0f, 255f));
                        // The dark overlay scales with the fade: manualAlpha 255 gives 200, and
                        // 127 gives 127/255 × 200 ≈ 99.6, truncated to 99.
                        double colorFactor = manualAlpha / 255.0;
                        int multiplier = (int)(colorFactor * 200);
                        manualDark.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(multiplier, 0f, 255f));
                        manualDark.Draw(spriteBatch);
                        Vector2 chooseMeasure = GameContent.fonts["defaultfont"].MeasureString("Set who controls each controller's rumble.");
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Set who controls each controller's rumble.", new Vector2(640 - chooseMeasure.X / 2, 175 - chooseMeasure.Y / 2), instructionsColor);
                        Vector2 useMeasure = GameContent.fonts["defaultfont"].MeasureString("Use the L and R triggers to vibrate each side of the controller.");
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Use the L and R triggers to vibrate each side of the controller.", new Vector2(640 - useMeasure.X / 2, 225 - useMeasure.Y / 2), instructionsColor);
                        // Button icons sit in four columns at x 340, 540, 740 and 940, in X, A, Y,
                        // B order, matching the buttons updateFullControlMenu uses for controllers
                        // 1 to 4.
                        spriteBatch.Draw(GameContent.textures["xbutton"], new Vector2(340 - GameContent.textures["xbutton"].Width / 2, 250), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["abutton"], new Vector2(540 - GameContent.textures["abutton"].Width / 2, 250), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["ybutton"], new Vector2(740 - GameContent.textures["ybutton"].Width / 2, 250), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["bbutton"], new Vector2(940 - GameContent.textures["bbutton"].Width / 2, 250), instructionsColor);
                        // One controller image per column, with its target number drawn in black
                        // on top below.
                        spriteBatch.Draw(GameContent.textures["controller"], new Vector2(340 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["controller"], new Vector2(540 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["controller"], new Vector2(740 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                        spriteBatch.Draw(GameContent.textures["controller"], new Vector2(940 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "1", new Vector2(340 - GameContent.fonts["defaultfont"].MeasureString("1").X / 2, 375), controllerColor);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "2", new Vector2(540 - GameContent.fonts["defaultfont"].MeasureString("2").X / 2, 375), controllerColor);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "3", new Vector2(740 - GameContent.fonts["defaultfont"].MeasureString("3").X / 2, 375), controllerColor);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "4", new Vector2(940 - GameContent.fonts["defaultfont"].MeasureString("4").X / 2, 375), controllerColor);
                        // Under each column, the driving pad's PlayerIndex name is listed from y
                        // 500 down, 25 pixels per entry; the lists are filled in updateMainMenu
                        // before nextStatus becomes manual, so they exist here.
                        for (int c = 0; c < oneControllers.Count; c++)
                        {
                            Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((oneControllers[c]).ToString());
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], (oneControllers[c]).ToString(), new Vector2(340 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                        }
                        for (int c = 0; c < twoControllers.Count; c++)
                        {
                            Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((twoControllers[c]).ToString());
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], (twoControllers[c]).ToString(), new Vector2(540 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                        }
                        for (int c = 0; c < threeControllers.Count; c++)
                        {
                            Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((threeControllers[c]).ToString());
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], (threeControllers[c]).ToString(), new Vector2(740 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                        }
                        for (int c = 0; c < fourControllers.Count; c++)
                        {
                            Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((fourControllers[c]).ToString());
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], (fourControllers[c]).ToString(), new Vector2(940 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                        }
                        break;
                }
            }
            // Draws the current screen, after any incoming one, so it ends up on top.
            switch (currentStatus)
            {
                case loungeStatus.mainMenu:
                    // With its own fader idle, the main panel follows the base app alpha and so
                    // fades with whole-app fades; while its fader runs it uses mainMenuAlpha
                    // instead.
                    if (mainMenuStatus == status.fadeComplete)
                    {
                        Color presetColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                        Color fullControlColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                        switch (selectedOption)
                        {
                            case loungeStatus.auto:
                                presetColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                                selector.Position = new Vector2(640, 360 - GameContent.textures["twooptions"].Height / 4);
                                break;
                            case loungeStatus.manual:
                                fullControlColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                                selector.Position = new Vector2(640, 360 + GameContent.textures["twooptions"].Height / 4);
                                break;
                        }
                        optionPanel.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                        optionPanel.Draw(spriteBatch);
                        selector.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                        selector.Draw(spriteBatch);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Preset Massage", new Vector2(640 - presetMeasure.X / 2, 360 - presetMeasure.Y / 2 - GameContent.textures["twooptions"].Height / 4), presetColor);
                        if (!Guide.IsTrialMode)
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control", new Vector2(640 - fullControlMeasure.X / 2, 360 - fullControlMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                        else
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control (Purchase to Unlock)", new Vector2(640 - fullControlLockedMeasure.X / 2, 360 - fullControlLockedMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                    }
                    else
                    {
                        // Mid-fade, the panel uses the main-menu fader so it can cross-fade with a
                        // sub-screen.
                        Color presetColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        Color fullControlColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        switch (selectedOption)
                        {
                            case loungeStatus.auto:
                                presetColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                                selector.Position = new Vector2(640, 360 - GameContent.textures["twooptions"].Height / 4);
                                break;
                            case loungeStatus.manual:
                                fullControlColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                                selector.Position = new Vector2(640, 360 + GameContent.textures["twooptions"].Height / 4);
                                break;
                        }
                        optionPanel.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        optionPanel.Draw(spriteBatch);
                        selector.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(mainMenuAlpha, 0f, 255f));
                        selector.Draw(spriteBatch);
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Preset Massage", new Vector2(640 - presetMeasure.X / 2, 360 - presetMeasure.Y / 2 - GameContent.textures["twooptions"].Height / 4), presetColor);
                        if(!Guide.IsTrialMode)
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control", new Vector2(640 - fullControlMeasure.X / 2, 360 - fullControlMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                        else
                            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Full Control (Purchase to Unlock)", new Vector2(640 - fullControlLockedMeasure.X / 2, 360 - fullControlLockedMeasure.Y / 2 + GameContent.textures["twooptions"].Height / 4), fullControlColor);
                    }
                    break;

                case loungeStatus.auto:
                    // The preset screen shows only the label box with the current pattern name at
                    // presetAlpha.
                    Color presetLabelColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(presetAlpha, 0f, 255f));
                    presetLabel.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(presetAlpha, 0f, 255f));
                    presetLabel.Draw(spriteBatch);
                    Vector2 autoMeasure = GameContent.fonts["defaultfont"].MeasureString("Massage Type: " + getString(Settings.currentRumbleType));
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Massage Type: " + getString(Settings.currentRumbleType), new Vector2(640 - autoMeasure.X / 2, 500 - autoMeasure.Y / 2), presetLabelColor);
                    break;

                case loungeStatus.manual:
                    // The full-control screen uses manualAlpha for every element, so the whole
                    // layout fades as one.
                    Color instructionsColor = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(manualAlpha, 0f, 255f));
                    Color controllerColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(manualAlpha, 0f, 255f));
                    double colorFactor = manualAlpha / 255.0;
                    int multiplier = (int)(colorFactor * 200);
                    manualDark.Color = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(multiplier, 0f, 255f));
                    manualDark.Draw(spriteBatch);
                    Vector2 chooseMeasure = GameContent.fonts["defaultfont"].MeasureString("Set who controls each controller's rumble.");
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Set who controls each controller's rumble.", new Vector2(640 - chooseMeasure.X / 2, 175 - chooseMeasure.Y / 2), instructionsColor);
                    Vector2 useMeasure = GameContent.fonts["defaultfont"].MeasureString("Use the L and R triggers to vibrate each side of the controller.");
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Use the L and R triggers to vibrate each side of the controller.", new Vector2(640 - useMeasure.X / 2, 225 - useMeasure.Y / 2), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["xbutton"], new Vector2(340 - GameContent.textures["xbutton"].Width / 2, 250), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["abutton"], new Vector2(540 - GameContent.textures["abutton"].Width / 2, 250), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["ybutton"], new Vector2(740 - GameContent.textures["ybutton"].Width / 2, 250), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["bbutton"], new Vector2(940 - GameContent.textures["bbutton"].Width / 2, 250), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["controller"], new Vector2(340 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["controller"], new Vector2(540 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["controller"], new Vector2(740 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                    spriteBatch.Draw(GameContent.textures["controller"], new Vector2(940 - GameContent.textures["controller"].Width / 2, 350), instructionsColor);
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"],"1", new Vector2(340 - GameContent.fonts["defaultfont"].MeasureString("1").X / 2, 375), controllerColor);
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "2", new Vector2(540 - GameContent.fonts["defaultfont"].MeasureString("2").X / 2, 375), controllerColor);
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "3", new Vector2(740 - GameContent.fonts["defaultfont"].MeasureString("3").X / 2, 375), controllerColor);
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], "4", new Vector2(940 - GameContent.fonts["defaultfont"].MeasureString("4").X / 2, 375), controllerColor);
                    // These lists are non-null here because manual can become current only after
                    // updateMainMenu creates them.
                    for (int c = 0; c < oneControllers.Count; c++)
                    {
                        Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((oneControllers[c]).ToString());
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], (oneControllers[c]).ToString(), new Vector2(340 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                    }
                    for (int c = 0; c < twoControllers.Count; c++)
                    {
                        Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((twoControllers[c]).ToString());
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], (twoControllers[c]).ToString(), new Vector2(540 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                    }
                    for (int c = 0; c < threeControllers.Count; c++)
                    {
                        Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((threeControllers[c]).ToString());
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], (threeControllers[c]).ToString(), new Vector2(740 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                    }
                    for (int c = 0; c < fourControllers.Count; c++)
                    {
                        Vector2 tempVec = GameContent.fonts["defaultfont"].MeasureString((fourControllers[c]).ToString());
                        spriteBatch.DrawString(GameContent.fonts["defaultfont"], (fourControllers[c]).ToString(), new Vector2(940 - tempVec.X / 2, 500 + (c * 25) - tempVec.Y / 2), instructionsColor);
                    }
                    break;
            }
        }

        /// <summary>
        /// Computes one frame of the selected preset pattern into lVibration and rVibration and
        /// sends the same pair to all four pads. A pattern's setup branch runs whenever
        /// changedTypes is false. Timed patterns advance on ticks of currentTimer, which is
        /// reloaded to 10 ms on expiry, so they step at most once per frame, while Swedish steps
        /// once per call.
        /// </summary>
        public void updateAuto(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // A type changed elsewhere since the last frame makes the new pattern reinitialise.
            if (previousRumbleType != Settings.currentRumbleType)
                changedTypes = false;
            previousRumbleType = Settings.currentRumbleType;
            switch (Settings.currentRumbleType)
            {
                case autoRumbleType.constant:
                    lVibration = 1;
                    rVibration = 1;
                    // In trial mode the locked patterns are still computed, then overridden to
                    // zero.
                    if (Guide.IsTrialMode)
                    {
                        lVibration = 0;
                        rVibration = 0;
                    }
                    break;
                case autoRumbleType.pulse:
                    // Pulse starts at 0.3 on both sides, heading upward.
                    if (!changedTypes)
                    {
                        lVibration = .3f;
                        rVibration = .3f;
                        increasing = true;
                        changedTypes = true;
                    }
                    else
                    {
                        currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (currentTimer < 0)
                        {
                            currentTimer = timerSetting;
                            // Both sides ramp by 0.01 per tick between 0.3 and 1. Going from 0.3
                            // to 1 is 70 ticks, so one rise takes at least 70 frames and a full
                            // cycle up and down about 140.
                            if (increasing)
                            {
                                lVibration += .01f;
                                rVibration += .01f;
                            }
                            else
                            {
                                lVibration -= .01f;
                                rVibration -= .01f;
                            }
                            // Bounds are tested on the left value only; both sides move together,
                            // so the right follows.
                            if (lVibration <= .3f)
                            {
                                lVibration = .3f;
                                rVibration = .3f;
                                increasing = true;
                            }
                            if (lVibration >= 1)
                            {
                                lVibration = 1f;
                                rVibration = 1f;
                                increasing = false;
                            }
                        }
                    }
                    break;
                case autoRumbleType.Swedish:
                    // Swedish starts with the left side full and already marked as peaked, so it
                    // begins by falling.
                    if (!changedTypes)
                    {
                        lVibration = 1;
                        rVibration = 0;
                        changedTypes = true;
                        counter = 0;
                        switchedSides = false;
                        reachedTop = true;
                    }
                    else
                    {
                        // Left-leading phase: once left falls to 0.5 or below, right rises by the
                        // same 0.01 each call. About 50 calls later left reaches 0 with right near
                        // 0.5, and the sides swap.
                        if (!switchedSides)
                        {
                            if (!reachedTop)
                            {
                                lVibration += .01f;
                                // Steps of 0.01 in floating point do not land exactly on 1, so the
                                // test uses >=.
                                if (lVibration >= 1)
                                    reachedTop = true;
                            }
                            else
                            {
                                if (lVibration > .5f)
                                    lVibration -= .01f;
                                else
                                {
                                    lVibration -= .01f;
                                    rVibration += .01f;
                                }
                                if (lVibration <= 0)
                                {
                                    reachedTop = false;
                                    switchedSides = true;
                                }
                            }
                        }
                        else
                        {
                            // The right-leading phase mirrors the left. Right climbs from about
                            // 0.5 to 1, then falls, and the left rises once right is below 0.5,
                            // until right hits 0 and left leads again.
                            if (!reachedTop)
                            {
                                rVibration += .01f;
                                if (rVibration >= 1)
                                    reachedTop = true;
                            }
                            else
                            {
                                if (rVibration > .5f)
                                    rVibration -= .01f;
                                else
                                {
                                    rVibration -= .01f;
                                    lVibration += .01f;
                                }
                                if (rVibration <= 0)
                                {
                                    reachedTop = false;
                                    switchedSides = false;
                                }
                            }
                        }

                    }
                    // The trial override comes after the update, so the pattern's state keeps
                    // advancing while the pads stay still.
                    if (Guide.IsTrialMode)
                    {
                        lVibration = 0;
                        rVibration = 0;
                    }
                    break;
                case autoRumbleType.Shiatsu:
                    // Shiatsu puts full vibration on one side at a time, starting on the left.
                    if (!changedTypes)
                    {
                        lVibration = 1;
                        rVibration = 0;
                        changedTypes = true;
                        counter = 0;
                    }
                    // There is no else here, so setup and the first tick can happen in the same
                    // call.
                    currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (currentTimer < 0)
                    {
                        currentTimer = timerSetting;
                        counter++;
                    }
                    // After 100 ticks (at least 100 frames) the full level moves to the other
                    // side; comparing exactly with 1 works because this pattern assigns the levels
                    // only 0 or 1.
                    if (counter >= 100)
                    {
                        if (lVibration == 1)
                        {
                            lVibration = 0;
                            rVibration = 1;
                        }
                        else
                        {
                            rVibration = 0;
                            lVibration = 1;
                        }
                        counter = 0;
                    }
                    break;
                case autoRumbleType.happyEndings:
                    // Happy Endings ramps both sides slowly from 0 to full, then pulses on and
                    // off, then starts over from silence.
                    if (!changedTypes)
                    {
                        lVibration = 0;
                        rVibration = 0;
                        changedTypes = true;
                        counter = 0;
                    }
                    else
                    {
                        currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                        // Counter 0 means the ramp phase; once full level is reached, counter
                        // becomes 1 and the pulse phase takes over.
                        if (counter >= 1)
                        {
                            if (currentTimer < 0)
                            {
                                currentTimer = timerSetting;
                                counter++;
                            }
                            // Within each 50-tick block, remainders 0–25 give full vibration and
                            // 26–49 give none. For example, counter 30 is off and counter 60
                            // (remainder 10) is on.
                            if (counter % 50 > 25)
                            {
                                lVibration = 0;
                                rVibration = 0;
                            }
                            else
                            {
                                lVibration = 1;
                                rVibration = 1;
                            }
                            // After 500 ticks the cycle restarts from silence at counter 0, back
                            // into the ramp.
                            if (counter > 500)
                            {
                                counter = 0;
                                lVibration = 0;
                                rVibration = 0;
                            }
                        }
                        else
                        {
                            // The ramp adds 0.001 per tick, so going from 0 to 1 takes about 1000
                            // ticks.
                            if (currentTimer < 0)
                            {
                                currentTimer = timerSetting;
                                lVibration += .001f;
                                rVibration += .001f;
                            }
                            if (lVibration >= 1)
                            {
                                lVibration = 1;
                                rVibration = 1;
                                counter++;
                            }
                        }
                    }
                    if (Guide.IsTrialMode)
                    {
                        lVibration = 0;
                        rVibration = 0;
                    }
                    break;
                case autoRumbleType.pounding:
                    // Pounding alternates between silence and bursts whose strength creeps up by
                    // 0.001 per tick and wraps back to 0 at 1.
                    if (!changedTypes)
                    {
                        // The 0.1 starting level is sent only on this setup call; from the next
                        // call the on/off rule below sets the levels.
                        lVibration = .1f;
                        rVibration = .1f;
                        lPoundingStrength = 0;
                        rPoundingStrength = 0;
                        changedTypes = true;
                        counter = 0;
                    }
                    else
                    {
                        currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (currentTimer <= 0)
                        {
                            currentTimer = timerSetting;
                            counter++;
                            lPoundingStrength += .001f;
                            rPoundingStrength += .001f;
                            if (lPoundingStrength >= 1)
                            {
                                lPoundingStrength = 0;
                                rPoundingStrength = 0;
                            }
                        }
                        // Uses the same 50-tick split as Happy Endings but inverted: remainders
                        // 26–49 send the current strength and 0–25 send nothing.
                        if (counter % 50 > 25)
                        {
                            lVibration = lPoundingStrength;
                            rVibration = rPoundingStrength;
                        }
                        else
                        {
                            lVibration = 0;
                            rVibration = 0;
                        }
                    }
                    if (Guide.IsTrialMode)
                    {
                        lVibration = 0;
                        rVibration = 0;
                    }
                    break;
            }

            // Every pad gets the same levels, whichever player chose the pattern.
            GamePad.SetVibration(PlayerIndex.One, lVibration, rVibration);
            GamePad.SetVibration(PlayerIndex.Two, lVibration, rVibration);
            GamePad.SetVibration(PlayerIndex.Three, lVibration, rVibration);
            GamePad.SetVibration(PlayerIndex.Four, lVibration, rVibration);
        }

        /// <summary>
        /// Lets each pad claim or release the job of driving another pad's motors, then mirrors
        /// each driver's triggers onto its target. X targets pad One, A pad Two, Y pad Three and B
        /// pad Four. A fresh press on the pad already assigned releases it, and a press on any
        /// other pad claims the target only if it is free. Pads are checked from One to Four, so if
        /// two pads press X in the same frame on a free target, pad One gets it and the other press
        /// is ignored.
        /// </summary>
        public void updateFullControlMenu(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Dim layer at a fixed alpha of 170 over the full 1280x720 screen, issued before draw
            // runs in update.
            Color fadeColor = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(170, 0f, 255f));
            spriteBatch.Draw(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720), fadeColor);
            // Edge detection acts only on the frame the button goes down, so holding it does not
            // toggle every frame.
            if (GameInfo.p1CurrentInput.x && !GameInfo.p1PreviousInput.x)
            {
                if (oneControllers.Contains(PlayerIndex.One))
                    oneControllers.Remove(PlayerIndex.One);
                else
                {
                    if (oneControllers.Count == 0)
                        oneControllers.Add(PlayerIndex.One);
                }
            }
            if (GameInfo.p2CurrentInput.x && !GameInfo.p2PreviousInput.x)
            {
                if (oneControllers.Contains(PlayerIndex.Two))
                    oneControllers.Remove(PlayerIndex.Two);
                else
                {
                    if (oneControllers.Count == 0)
                        oneControllers.Add(PlayerIndex.Two);
                }
            }
            if (GameInfo.p3CurrentInput.x && !GameInfo.p3PreviousInput.x)
            {
                if (oneControllers.Contains(PlayerIndex.Three))
                    oneControllers.Remove(PlayerIndex.Three);
                else
                {
                    if (oneControllers.Count == 0)
                        oneControllers.Add(PlayerIndex.Three);
                }
            }
            if (GameInfo.p4CurrentInput.x && !GameInfo.p4PreviousInput.x)
            {
                if (oneControllers.Contains(PlayerIndex.Four))
                    oneControllers.Remove(PlayerIndex.Four);
                else
                {
                    if (oneControllers.Count == 0)
                        oneControllers.Add(PlayerIndex.Four);
                }
            }

            // A
            if (GameInfo.p1CurrentInput.a && !GameInfo.p1PreviousInput.a)
            {
                // A on any pad claims or releases the driver slot for pad Two, with the same rules
                // as X.
                if (twoControllers.Contains(PlayerIndex.One))
                    twoControllers.Remove(PlayerIndex.One);
                else
                {
                    if (twoControllers.Count == 0)
                        twoControllers.Add(PlayerIndex.One);
                }
            }
            if (GameInfo.p2CurrentInput.a && !GameInfo.p2PreviousInput.a)
            {
                if (twoControllers.Contains(PlayerIndex.Two))
                    twoControllers.Remove(PlayerIndex.Two);
                else
                {
                    if (twoControllers.Count == 0)
                        twoControllers.Add(PlayerIndex.Two);
                }
            }
            if (GameInfo.p3CurrentInput.a && !GameInfo.p3PreviousInput.a)
            {
                if (twoControllers.Contains(PlayerIndex.Three))
                    twoControllers.Remove(PlayerIndex.Three);
                else
                {
                    if (twoControllers.Count == 0)
                        twoControllers.Add(PlayerIndex.Three);
                }
            }
            if (GameInfo.p4CurrentInput.a && !GameInfo.p4PreviousInput.a)
            {
                if (twoControllers.Contains(PlayerIndex.Four))
                    twoControllers.Remove(PlayerIndex.Four);
                else
                {
                    if (twoControllers.Count == 0)
                        twoControllers.Add(PlayerIndex.Four);
                }
            }

            // Y
            if (GameInfo.p1CurrentInput.y && !GameInfo.p1PreviousInput.y)
            {
                // Y on any pad claims or releases the driver slot for pad Three.
                if (threeControllers.Contains(PlayerIndex.One))
                    threeControllers.Remove(PlayerIndex.One);
                else
                {
                    if (threeControllers.Count == 0)
                        threeControllers.Add(PlayerIndex.One);
                }
            }
            if (GameInfo.p2CurrentInput.y && !GameInfo.p2PreviousInput.y)
            {
                if (threeControllers.Contains(PlayerIndex.Two))
                    threeControllers.Remove(PlayerIndex.Two);
                else
                {
                    if (threeControllers.Count == 0)
                        threeControllers.Add(PlayerIndex.Two);
                }
            }
            if (GameInfo.p3CurrentInput.y && !GameInfo.p3PreviousInput.y)
            {
                if (threeControllers.Contains(PlayerIndex.Three))
                    threeControllers.Remove(PlayerIndex.Three);
                else
                {
                    if (threeControllers.Count == 0)
                        threeControllers.Add(PlayerIndex.Three);
                }
            }
            if (GameInfo.p4CurrentInput.y && !GameInfo.p4PreviousInput.y)
            {
                if (threeControllers.Contains(PlayerIndex.Four))
                    threeControllers.Remove(PlayerIndex.Four);
                else
                {
                    if (threeControllers.Count == 0)
                        threeControllers.Add(PlayerIndex.Four);
                }
            }

            //B
            if (GameInfo.p1CurrentInput.b && !GameInfo.p1PreviousInput.b)
            {
                // B on any pad claims or releases the driver slot for pad Four.
                if (fourControllers.Contains(PlayerIndex.One))
                    fourControllers.Remove(PlayerIndex.One);
                else
                {
                    if (fourControllers.Count == 0)
                        fourControllers.Add(PlayerIndex.One);
                }
            }
            if (GameInfo.p2CurrentInput.b && !GameInfo.p2PreviousInput.b)
            {
                if (fourControllers.Contains(PlayerIndex.Two))
                    fourControllers.Remove(PlayerIndex.Two);
                else
                {
                    if (fourControllers.Count == 0)
                        fourControllers.Add(PlayerIndex.Two);
                }
            }
            if (GameInfo.p3CurrentInput.b && !GameInfo.p3PreviousInput.b)
            {
                if (fourControllers.Contains(PlayerIndex.Three))
                    fourControllers.Remove(PlayerIndex.Three);
                else
                {
                    if (fourControllers.Count == 0)
                        fourControllers.Add(PlayerIndex.Three);
                }
            }
            if (GameInfo.p4CurrentInput.b && !GameInfo.p4PreviousInput.b)
            {
                if (fourControllers.Contains(PlayerIndex.Four))
                    fourControllers.Remove(PlayerIndex.Four);
                else
                {
                    if (fourControllers.Count == 0)
                        fourControllers.Add(PlayerIndex.Four);
                }
            }

            // A target's motors follow its driver's left and right triggers, read fresh from
            // GamePad.GetState in the 0–1 range; an unassigned target is set to 0 so it stops. One
            // pad may drive several targets, including itself.
            if(oneControllers.Count > 0)
                GamePad.SetVibration(PlayerIndex.One, GamePad.GetState(oneControllers[0]).Triggers.Left, GamePad.GetState(oneControllers[0]).Triggers.Right);
            else
                GamePad.SetVibration(PlayerIndex.One, 0, 0);
            if(twoControllers.Count > 0)
                GamePad.SetVibration(PlayerIndex.Two, GamePad.GetState(twoControllers[0]).Triggers.Left, GamePad.GetState(twoControllers[0]).Triggers.Right);
            else
                GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            if(threeControllers.Count > 0)
                GamePad.SetVibration(PlayerIndex.Three, GamePad.GetState(threeControllers[0]).Triggers.Left, GamePad.GetState(threeControllers[0]).Triggers.Right);
            else
                GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            if(fourControllers.Count > 0)
                GamePad.SetVibration(PlayerIndex.Four, GamePad.GetState(fourControllers[0]).Triggers.Left, GamePad.GetState(fourControllers[0]).Triggers.Right);
            else
                GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }

        /// <summary>
        /// Handles main-menu input for the main player. A fresh A press, with no fade running,
        /// opens the highlighted screen by starting a cross-fade. Otherwise, with no fade running,
        /// the left stick flips the highlight, so the stick is ignored on a frame that has a fresh
        /// A press.
        /// </summary>
        public void updateMainMenu(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a && !inFade)
            {
                switch (selectedOption)
                {
                    // Entering presets builds a new menu and clears changedTypes so the current
                    // pattern restarts from its setup; the main panel fades out from 255 while the
                    // label fades in.
                    case loungeStatus.auto:
                        mainMenuAlpha = 255;
                        autoMenu = new Menu(type.rumbleLoungeAuto);
                        nextStatus = loungeStatus.auto;
                        changedTypes = false;
                        mainMenuStatus = status.fadingOut;
                        presetStatus = status.fadingIn;
                        inFade = true;
                        break;
                    case loungeStatus.manual:
                        // Full control starts a cross-fade with manualAlpha reset to 0 and fresh,
                        // empty driver lists, so no assignments carry over from an earlier visit.
                        if (!Guide.IsTrialMode)
                        {
                            mainMenuAlpha = 255;
                            mainMenuStatus = status.fadingOut;
                            manualStatus = status.fadingIn;
                            manualAlpha = 0;
                            fullControlMenu = new Menu(type.rumbleLoungeFullControl);
                            nextStatus = loungeStatus.manual;
                            oneControllers = new List<PlayerIndex>();
                            twoControllers = new List<PlayerIndex>();
                            threeControllers = new List<PlayerIndex>();
                            fourControllers = new List<PlayerIndex>();
                            // Setting inFade blocks further A presses until updateAlphaValues sees
                            // the faders idle again.
                            inFade = true;
                        }
                        else
                        {
                            // In trial mode, Full Control opens the marketplace instead, but only
                            // if the main player is among the signed-in gamers and signed in to
                            // Live.
                            Boolean inMarketplace = false;
                            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                            {
                                if (gamer.IsSignedInToLive && GameInfo.mainPlayer == gamer.PlayerIndex)
                                    inMarketplace = true;
                            }
                            // Otherwise only a sound plays and the menu stays where it is.
                            if (inMarketplace)
                                Guide.ShowMarketplace(GameInfo.mainPlayer);
                            else
                                GameContent.soundEffects["place4"].Play();
                        }
                        break;
                }
            }
            else if (!inFade)
            {
                // Pushing the stick past 0.7, compared with the last frame, counts once per push;
                // with only two options, either direction simply toggles the highlight.
                if (GameInfo.mainPlayerCurrentInput.ly >= .7 && GameInfo.mainPlayerPreviousInput.ly < .7)
                {
                    GameContent.soundEffects["beep1"].Play();
                    if (selectedOption == loungeStatus.auto)
                        selectedOption = loungeStatus.manual;
                    else
                        selectedOption = loungeStatus.auto;
                }
                // Pulling below −0.7 does the same toggle with a different beep.
                if (GameInfo.mainPlayerCurrentInput.ly <= -.7 && GameInfo.mainPlayerPreviousInput.ly > -.7)
                {
                    GameContent.soundEffects["beep2"].Play();
                    if (selectedOption == loungeStatus.auto)
                        selectedOption = loungeStatus.manual;
                    else
                        selectedOption = loungeStatus.auto;
                }
            }
        }
    }
}

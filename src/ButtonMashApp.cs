/*
 * Runs a button-mashing minigame as a per-frame state machine. Each update call first handles
 * pending menu-return and reset requests, then advances whichever mode currentStatus selects, then
 * draws. The intro fades a logo in and out while a music riff plays, then hands over to a
 * three-entry main menu. That menu starts single player, an endurance battle or a limit battle.
 * Each play mode steps its own sub-state through a countdown driven by one shared millisecond
 * timer, counts fresh A presses per pad, and ends on a results screen that Back leaves. The update
 * methods set fields and play sounds, and draw renders from those same fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Keeps every sprite, counter and timer for all modes in one set of fields. Entering a mode
    /// therefore means resetting whatever that mode reads, which the main-menu selection code does
    /// for each of the three modes.
    /// </summary>
    class ButtonMashApp : App
    {
        /// <summary>
        /// Top-level mode: intro, mainMenu, singlePlayer, mpEndurance or mpGoal. update dispatches
        /// on it, and draw picks what to render from it.
        /// </summary>
        buttonMashStatus currentStatus;
        Sprite logo;
        Sprite background;
        /// <summary>
        /// Phase of the intro logo: fadingIn, waiting, fadingOut, then fadeComplete. updateIntro
        /// advances it by at most one step per 500 ms.
        /// </summary>
        logoStatus8bit logoStatus;
        /// <summary>
        /// Logo opacity, changed in steps of 25. It climbs from 0 to 275 before the fade-in ends,
        /// which is why draw clamps it to 255.
        /// </summary>
        int logoAlpha;
        /// <summary>
        /// Milliseconds left until the next logo fade step; it is refilled to 500 after each step.
        /// </summary>
        double logoAlphaTimer;
        /// <summary>
        /// Player one's sword. Single player and limit battle move it between y 200 and y 400. In
        /// endurance it is tilted by the lead, and draw slides it with center.
        /// </summary>
        Sprite redSword;
        /// <summary>
        /// Second player's sword, used only by the two battle modes.
        /// </summary>
        Sprite greenSword;
        /// <summary>
        /// Button icons under each player. They swap between the pushed and not-pushed textures
        /// while A is held, and are reset to not pushed when a round ends.
        /// </summary>
        Sprite p1A;
        Sprite p2A;
        /// <summary>
        /// Rocks under the swords. A winning round swaps the winner's rock to the broken texture;
        /// the menu or the next level puts an unbroken one back.
        /// </summary>
        Sprite lRock;
        Sprite rRock;
        /// <summary>
        /// Count of fresh A presses by the main player. A press counts only on the frame A goes
        /// from up to down, so holding A adds nothing.
        /// </summary>
        int p1Count;
        /// <summary>
        /// Fresh A presses by otherPlayer, counted the same way as p1Count.
        /// </summary>
        int p2Count;
        /// <summary>
        /// Highlighted main-menu entry, kept in 0..2 by wrap-around: 0 is single player, 1 is
        /// endurance battle, 2 is limit battle.
        /// </summary>
        int selectionIndex;
        /// <summary>
        /// Shared millisecond countdown for every mode's phase changes. It is set to 1000 after
        /// each expiry, or to 2000 before a level banner. Any overshoot below zero is dropped
        /// rather than carried over.
        /// </summary>
        double timer;
        /// <summary>
        /// Pad of the second player: whichever non-main pad last pressed Start on the main menu. It
        /// is only meaningful once otherPlayerJoined is true.
        /// </summary>
        PlayerIndex otherPlayer;
        /// <summary>
        /// Set when a second pad has joined; both battle modes refuse to start without it.
        /// </summary>
        bool otherPlayerJoined;
        /// <summary>
        /// Phase shared by both battle modes: getReady, getSet, go, playing, ending, results.
        /// </summary>
        multiplayerStatus currentMultiStatus;
        /// <summary>
        /// Single-player phase. It has the same sequence as the battle modes plus a level phase
        /// before getReady, which shows the level banner.
        /// </summary>
        singleplayerStatus currentSingleStatus;
        /// <summary>
        /// Horizontal centre of the endurance tug of war, 640 when the counts are even. Draw places
        /// the swords 50 pixels either side of it.
        /// </summary>
        int center;
        /// <summary>
        /// Fixed vertical bars at x 375 and x 900, drawn in red only during an endurance round.
        /// </summary>
        Sprite leftLine;
        Sprite rightLine;
        /// <summary>
        /// Pad named in the result messages. In single player it is always the main player; in
        /// battles it is whoever reached the winning condition.
        /// </summary>
        PlayerIndex winner;
        /// <summary>
        /// Milliseconds spent in the go and playing phases of the current round. It is the divisor
        /// for the presses-per-second figures.
        /// </summary>
        float totaltime;
        /// <summary>
        /// Fade steps spent in the logo's waiting phase.
        /// </summary>
        int counter;
        /// <summary>
        /// Presses either player needs to win a limit battle.
        /// </summary>
        int goal;
        /// <summary>
        /// Presses per second at the round's end, shown only on results screens.
        /// </summary>
        float p1bps;
        float p2bps;
        /// <summary>
        /// Ensures updateIntro starts the intro music only on its first call after construction or
        /// reset.
        /// </summary>
        bool riffStarted;
        /// <summary>
        /// Single-player level, set to 1 from the menu. It is raised the moment a level is won, so
        /// the results screen already holds the next level's number.
        /// </summary>
        int level;
        /// <summary>
        /// Seconds left in the current single-player level. It drops by one each time timer expires
        /// during playing.
        /// </summary>
        int spTimer;
        /// <summary>
        /// Presses needed to clear the current single-player level, computed when the level banner
        /// ends.
        /// </summary>
        int spGoal;
        /// <summary>
        /// True until a single-player level runs out of time. It picks the results text and decides
        /// whether Back continues to the next level or returns to the menu.
        /// </summary>
        bool spWinning;
        /// <summary>
        /// Latches a pending Settings.mashResetRequested so that menuFaderStatus is set to
        /// fadingOut only once per request; reset clears it again.
        /// </summary>
        bool resetRequested;

        /// <summary>
        /// Builds the intro starting state. reset() assigns the same values field by field, so any
        /// change to a start value here needs the matching change there.
        /// </summary>
        public ButtonMashApp()
        {
            currentMenu = new Menu(type.buttonmash);
            currentStatus = buttonMashStatus.intro;
            // The third argument is half the texture's width and height, one value per axis.
            redSword = new Sprite(GameContent.textures["redsword"], new Vector2(600,200), new Vector2(GameContent.textures["redsword"].Width/2, GameContent.textures["redsword"].Height/2));
            greenSword = new Sprite(GameContent.textures["greensword"], new Vector2(600, 200), new Vector2(GameContent.textures["redsword"].Width / 2, GameContent.textures["redsword"].Height / 2));
            p1A = new Sprite(GameContent.textures["anotpushed"], new Vector2(335, 495),
                new Vector2(GameContent.textures["anotpushed"].Width / 2, GameContent.textures["anotpushed"].Height / 2));
            p2A = new Sprite(GameContent.textures["anotpushed"], new Vector2(945, 495),
                new Vector2(GameContent.textures["anotpushed"].Width / 2, GameContent.textures["anotpushed"].Height / 2));
            // The background and the logo are both placed at x 160.
            background = new Sprite(GameContent.textures["8bitbg"], new Vector2(160,0));
            background.Color = Color.White;
            // 640 is also the x about which draw centres every line of text.
            center = 640;
            p1Count = 0;
            p2Count = 0;
            selectionIndex = 0;
            // First phase length in milliseconds; the menu overwrites it before any mode reads it.
            timer = 1000;
            // Limit battles race to 200 presses.
            goal = 200;
            otherPlayerJoined = false;
            totaltime = 0;
            // Each bar is a 5 by 720 rectangle drawn from the one-pixel texture.
            leftLine = new Sprite(GameContent.textures["pixel"], new Rectangle(375,0,5,720));
            rightLine = new Sprite(GameContent.textures["pixel"], new Rectangle(900,0,5,720));
            leftLine.Color = Color.Red;
            rightLine.Color = Color.Red;
            logo = new Sprite(GameContent.textures["8bitlogo"], new Vector2(160, 0));
            logoAlpha = 0;
            logoAlphaTimer = 500;
            logoStatus = logoStatus8bit.fadingIn;
            riffStarted = false;
            // inFade starts true. The intro still runs because update's gate only blocks modes
            // other than intro; updateIntro clears it when the logo is done or skipped.
            inFade = true;
            fadeStatus = status.fadeComplete;
            // An alphaValue of 255 makes every colour draw builds fully opaque.
            alphaValue = 255;
            lRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(560, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
            rRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(720, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
            // The right rock is drawn mirrored so the pair faces each other.
            rRock.Effects = SpriteEffects.FlipHorizontally;
            resetRequested = false;
        }
        /// <summary>
        /// Returns every field to its constructor value, including currentStatus = intro and
        /// riffStarted = false. The next frame therefore replays the intro music and logo. It also
        /// clears resetRequested, ending the latch that update set.
        /// </summary>
        public void reset()
        {
            // A fresh Menu replaces the old one, with the same type value the constructor used.
            currentMenu = new Menu(type.buttonmash);
            currentStatus = buttonMashStatus.intro;
            redSword = new Sprite(GameContent.textures["redsword"], new Vector2(600, 200), new Vector2(GameContent.textures["redsword"].Width / 2, GameContent.textures["redsword"].Height / 2));
            greenSword = new Sprite(GameContent.textures["greensword"], new Vector2(600, 200), new Vector2(GameContent.textures["redsword"].Width / 2, GameContent.textures["redsword"].Height / 2));
            p1A = new Sprite(GameContent.textures["anotpushed"], new Vector2(335, 495),
                new Vector2(GameContent.textures["anotpushed"].Width / 2, GameContent.textures["anotpushed"].Height / 2));
            p2A = new Sprite(GameContent.textures["anotpushed"], new Vector2(945, 495),
                new Vector2(GameContent.textures["anotpushed"].Width / 2, GameContent.textures["anotpushed"].Height / 2));
            background = new Sprite(GameContent.textures["8bitbg"], new Vector2(160, 0));
            background.Color = Color.White;
            center = 640;
            p1Count = 0;
            p2Count = 0;
            selectionIndex = 0;
            timer = 1000;
            goal = 200;
            otherPlayerJoined = false;
            totaltime = 0;
            leftLine = new Sprite(GameContent.textures["pixel"], new Rectangle(375, 0, 5, 720));
            rightLine = new Sprite(GameContent.textures["pixel"], new Rectangle(900, 0, 5, 720));
            leftLine.Color = Color.Red;
            rightLine.Color = Color.Red;
            logo = new Sprite(GameContent.textures["8bitlogo"], new Vector2(160, 0));
            logoAlpha = 0;
            logoAlphaTimer = 500;
            logoStatus = logoStatus8bit.fadingIn;
            riffStarted = false;
            // Set again so that, once the intro ends, fades block updates as they do after
            // construction.
            inFade = true;
            fadeStatus = status.fadeComplete;
            alphaValue = 255;
            lRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(560, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
            rRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(720, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
            rRock.Effects = SpriteEffects.FlipHorizontally;
            resetRequested = false;
        }
        /// <summary>
        /// Runs one frame. appUpdate runs first, then pending return or reset requests are handled
        /// before any state-specific update, and drawing plus appUpdateOverlay close the frame.
        /// </summary>
        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // appUpdate runs before any request check, so anything it changes in Settings or the
            // inherited fade fields is seen by the rest of this frame.
            appUpdate(gameTime, spriteBatch);
            // A reset request only sets menuFaderStatus to fadingOut here, once per request. The
            // flag itself stays set in Settings and is acted on below once the gate allows
            // updates.
            if (Settings.mashResetRequested && !resetRequested)
            {
                menuFaderStatus = status.fadingOut;
                resetRequested = true;
            }
            // The body runs when in the intro, or when neither inMenu nor inFade is set. With
            // inFade true on the main menu nothing updates, yet draw below still runs. During the
            // intro inFade is true and updateIntro runs anyway.
            if (!((inMenu || inFade) && currentStatus != buttonMashStatus.intro))
            {
                // A menu return wins over a reset. Clearing the flag stops it firing again next
                // frame, and fadingOut with inFade true leaves further updates blocked by the gate
                // above.
                if (Settings.menuReturnRequested)
                {
                    Settings.menuReturnRequested = false;
                    inMenu = false;
                    fadeStatus = status.fadingOut;
                    inFade = true;
                }
                else if (Settings.mashResetRequested)
                {
                    // The reset flag is cleared before reset() so the request is handled exactly
                    // once. reset() puts currentStatus back to intro, and the next frame starts
                    // over from the logo.
                    inMenu = false;
                    Settings.mashResetRequested = false;
                    reset();
                }
                else
                {
                    // A mode change made by one of these methods is first dispatched on the next
                    // frame.
                    switch (currentStatus)
                    {
                        case buttonMashStatus.intro:
                            updateIntro(gameTime);
                            break;
                        case buttonMashStatus.mainMenu:
                            updateMainMenu(gameTime);
                            break;
                        case buttonMashStatus.singlePlayer:
                            updateSingle(gameTime);
                            break;
                        case buttonMashStatus.mpEndurance:
                            updateMPEndurance(gameTime);
                            break;
                        case buttonMashStatus.mpGoal:
                            updateMPGoal(gameTime);
                            break;
                    }
                }
                
            }
            
            // Drawing happens every frame, even while the gate holds updates back.
            // appUpdateOverlay always runs after draw.
            draw(spriteBatch);
            appUpdateOverlay(gameTime, spriteBatch);
            
        }
        /// <summary>
        /// The first switch moves one phase each time timer runs out: level banner, getReady,
        /// getSet, go, playing, and from ending to results. The second switch runs every frame for
        /// the current phase, counting presses and checking the goal and the clock.
        /// </summary>
        public void updateSingle(GameTime gameTime)
        {
            // Frame time in milliseconds is taken off the shared countdown.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            if (timer <= 0)
            {
                switch (currentSingleStatus)
                {
                    case singleplayerStatus.level:
                        // Entering getReady plays the ready sound, and getSet plays it again, so a
                        // level opens with two ready cues and then go.
                        GameContent.soundEffects["ready"].Play();
                        currentSingleStatus = singleplayerStatus.getReady;
                        // Targets grow linearly: level 1 needs 50 presses in 20 seconds, level 3
                        // needs 100 in 22, and level 10 needs 275 in 29.
                        spGoal = 50+((level-1)*25);
                        spTimer = 20+(level-1);
                        break;
                    case singleplayerStatus.getReady:
                        GameContent.soundEffects["ready"].Play();
                        currentSingleStatus = singleplayerStatus.getSet;
                        break;
                    case singleplayerStatus.getSet:
                        GameContent.soundEffects["go"].Play();
                        currentSingleStatus = singleplayerStatus.go;
                        break;
                    case singleplayerStatus.go:
                        currentSingleStatus = singleplayerStatus.playing;
                        break;
                    // ending waits one timer period so the broken rock or the final state stays
                    // visible before results. The sound depends on spWinning.
                    case singleplayerStatus.ending:
                        if (spWinning)
                            GameContent.soundEffects["win"].Play();
                        else
                            GameContent.soundEffects["lose"].Play();

                        currentSingleStatus = singleplayerStatus.results;
                        break;
                    // Each expiry in playing removes one second from spTimer, so spTimer counts
                    // whole seconds of play.
                    case singleplayerStatus.playing:
                        spTimer--;
                        break;
                }
                // Refilled after every expiry in every phase. results never leaves on the timer,
                // only on Back.
                timer = 1000;

            }
            switch (currentSingleStatus)
            {
                // Presses already count in the go phase, one second before playing. totaltime
                // covers both phases, so the rate includes that second.
                case singleplayerStatus.go:
                case singleplayerStatus.playing:
                    totaltime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    // Rising edge: A is down this frame and was up last frame.
                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                    {
                        p1Count++;
                    }
                    // The goal is checked before the clock. If p1Count reaches spGoal on the frame
                    // spTimer is zero, the level is won.
                    if (p1Count >= spGoal)
                    {
                        // level is raised at once, so results and the next banner both show the
                        // new number.
                        level++;
                        currentSingleStatus = singleplayerStatus.ending;
                        timer = 1000;
                        // Rate over the round: 50 presses across 12000 ms of go and playing gives
                        // 50 / 12, about 4.17 presses per second.
                        p1bps = p1Count / (totaltime / 1000);
                        // The broken rock stays until Back continues to the next level, which
                        // swaps the unbroken texture back.
                        lRock.Texture = GameContent.textures["8bitbrokenrock"];
                        p1A.Texture = GameContent.textures["anotpushed"];
                        redSword.Position = new Vector2(640, 200);
                        
                    }
                    else if (spTimer <= 0)
                    {
                        // spTimer only falls during playing, so a timeout can only happen there.
                        // Losing leaves level as it was.
                        spWinning = false;
                        p1A.Texture = GameContent.textures["anotpushed"];
                        currentSingleStatus = singleplayerStatus.ending;
                        timer = 1000;
                        p1bps = p1Count / (totaltime / 1000);
                    }
                    else
                    {
                        // Visual feedback only: while A is held the sword drops to y 400 and the
                        // button shows pressed, independent of the press count.
                        if (GameInfo.mainPlayerCurrentInput.a)
                        {
                            redSword.Position = new Vector2(640, 400);
                            p1A.Texture = GameContent.textures["apushed"];
                        }
                        else
                        {
                            redSword.Position = new Vector2(640, 200);
                            p1A.Texture = GameContent.textures["anotpushed"];
                        }
                    }
                    break;
                // results only reacts to a fresh Back press.
                case singleplayerStatus.results:
                    if (GameInfo.mainPlayerCurrentInput.back && !GameInfo.mainPlayerPreviousInput.back)
                    {
                        // A loss returns to the main menu. A win rebuilds the round for the
                        // already-raised level: 2000 ms of banner, then the level phase computes
                        // the new goal and clock. spWinning stays true on this path.
                        if (!spWinning)
                            currentStatus = buttonMashStatus.mainMenu;
                        else
                        {
                            timer = 2000;
                            lRock.Texture = GameContent.textures["8bitunbrokenrock"];
                            // p1bps is not cleared here; it is drawn only on results and is
                            // recomputed before the next one.
                            p1Count = 0;
                            currentSingleStatus = singleplayerStatus.level;
                            totaltime = 0;
                        }
                    }
                    break;

            }
            

        }
        /// <summary>
        /// Runs the limit battle, where both players race to goal presses and the first to reach it
        /// breaks their own rock. Phase timing matches single player without the level banner.
        /// ending always plays the win sound.
        /// </summary>
        public void updateMPGoal(GameTime gameTime)
        {
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            if (timer <= 0)
            {
                switch (currentMultiStatus)
                {
                    // The menu played ready when it entered getReady, and this step plays it
                    // again, so the round opens with ready, ready, go at one-second intervals.
                    case multiplayerStatus.getReady:
                        currentMultiStatus = multiplayerStatus.getSet;
                        GameContent.soundEffects["ready"].Play();
                        break;
                    case multiplayerStatus.getSet:
                        currentMultiStatus = multiplayerStatus.go;
                        GameContent.soundEffects["go"].Play();
                        break;
                    case multiplayerStatus.go:
                        currentMultiStatus = multiplayerStatus.playing;
                        break;
                    case multiplayerStatus.ending:
                        GameContent.soundEffects["win"].Play();
                        currentMultiStatus = multiplayerStatus.results;
                        break;
                }
                // Refilled in every phase; results only ends on Back.
                timer = 1000;

            }
            switch (currentMultiStatus)
            {
                case multiplayerStatus.go:
                case multiplayerStatus.playing:
                    // Time in go and playing is summed for the rate, as in single player.
                    totaltime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                    {
                        p1Count++;
                    }
                    // The second player's edge is read from otherPlayer's current and previous
                    // input.
                    if (GameInfo.getCurrentInput(otherPlayer).a && !GameInfo.getPreviousInput(otherPlayer).a)
                    {
                        p2Count++;
                    }

                    // The main player is checked first, so if both counts reach goal on the same
                    // frame the main player wins.
                    if (p1Count >= goal)
                    {
                        winner = GameInfo.mainPlayer;
                        currentMultiStatus = multiplayerStatus.ending;
                        timer = 1000;
                        // Both rates use the same totaltime. At 200 presses in 25000 ms the winner
                        // shows 8 presses per second.
                        p1bps = p1Count / (totaltime / 1000);
                        p2bps = p2Count / (totaltime / 1000);
                        // Only the winner's rock breaks: lRock for the main player here, rRock for
                        // the second player below.
                        lRock.Texture = GameContent.textures["8bitbrokenrock"];
                        p1A.Texture = GameContent.textures["anotpushed"];
                        p2A.Texture = GameContent.textures["anotpushed"];
                        // Both swords return to the raised y 200 so the results screen does not
                        // freeze a pressed pose.
                        redSword.Position = new Vector2(560, 200);
                        greenSword.Position = new Vector2(720, 200);
                        
                    }
                    else if (p2Count >= goal)
                    {
                        winner = otherPlayer;
                        timer = 1000;
                        currentMultiStatus = multiplayerStatus.ending;
                        p1bps = p1Count / (totaltime / 1000);
                        p2bps = p2Count / (totaltime / 1000);
                        rRock.Texture = GameContent.textures["8bitbrokenrock"];
                        p1A.Texture = GameContent.textures["anotpushed"];
                        p2A.Texture = GameContent.textures["anotpushed"];
                        redSword.Position = new Vector2(560, 200);
                        greenSword.Position = new Vector2(720, 200);
                        
                    }
                    else
                    {
                        // Held-button feedback for each player: the sword drops to y 400 and the
                        // icon shows pushed while A is down.
                        if (GameInfo.mainPlayerCurrentInput.a)
                        {
                            redSword.Position = new Vector2(560, 400);
                            p1A.Texture = GameContent.textures["apushed"];
                        }
                        else
                        {
                            redSword.Position = new Vector2(560, 200);
                            p1A.Texture = GameContent.textures["anotpushed"];
                        }
                        if (GameInfo.getCurrentInput(otherPlayer).a)
                        {
                            greenSword.Position = new Vector2(720, 400);
                            p2A.Texture = GameContent.textures["apushed"];
                        }
                        else
                        {
                            greenSword.Position = new Vector2(720, 200);
                            p2A.Texture = GameContent.textures["anotpushed"];
                        }
                    }

                    break;
                case multiplayerStatus.results:
                    // A fresh Back returns to the main menu, where a new choice resets the round's
                    // fields.
                    if (GameInfo.mainPlayerCurrentInput.back && !GameInfo.mainPlayerPreviousInput.back)
                    {
                        currentStatus = buttonMashStatus.mainMenu;
                    }
                    else if (GameInfo.mainPlayerCurrentInput.back && !GameInfo.mainPlayerPreviousInput.back)
                    {
                        currentSingleStatus = singleplayerStatus.level;
                        timer = 2000;
                    }
                    break;

            }

        }
        /// <summary>
        /// Plays the intro riff and fades the logo in, holds it, and fades it out, then moves to
        /// the main menu. Start skips the rest at any point.
        /// </summary>
        public void updateIntro(GameTime gameTime)
        {
            // Starts the riff once. riffStarted stays true until reset, so later intro frames do
            // not restart the music.
            if (!riffStarted)
            {
                MusicControl.temporaryPlay(GameContent.music["8bitriff"]);
                riffStarted = true;
                inFade = true;
            }
            // Start skips straight to the menu and stops playback. The rest of this call still
            // runs, but fadeComplete has no case below, so nothing further changes.
            if (GameInfo.mainPlayerCurrentInput.start && !GameInfo.mainPlayerPreviousInput.start)
            {
                logoAlpha = 0;
                logoStatus = logoStatus8bit.fadeComplete;
                currentStatus = buttonMashStatus.mainMenu;
                inFade = false;
                MediaPlayer.Stop();
                    
                
            }
            // The logo changes only when this 500 ms step timer expires, not every frame.
            logoAlphaTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            if (logoAlphaTimer <= 0)
            {
                logoAlphaTimer = 500;
                switch (logoStatus)
                {
                    case logoStatus8bit.fadingIn:
                        // Rises 25 per step. After 11 steps logoAlpha is 275, the first value at
                        // or above 255, so the fade-in lasts about 5.5 s.
                        logoAlpha += 25;
                        if (logoAlpha >= 255)
                        {
                            logoStatus = logoStatus8bit.waiting;
                            counter = 0;
                        }
                        break;
                    case logoStatus8bit.waiting:
                        // counter was zeroed on entering waiting, so the logo holds for a single
                        // 500 ms step before fading out.
                        counter++;
                        if (counter >= 1)
                            logoStatus = logoStatus8bit.fadingOut;
                        break;
                    case logoStatus8bit.fadingOut:
                        // Falls from 275 in steps of 25 and reaches 0 after 11 steps. With 11
                        // steps in and 1 held, the whole intro is 23 steps, about 11.5 s.
                        logoAlpha -= 25;
                        if (logoAlpha <= 0)
                        {
                            // Clamped so draw never sees a negative opacity.
                            logoAlpha = 0;
                            logoStatus = logoStatus8bit.fadeComplete;
                            currentStatus = buttonMashStatus.mainMenu;
                            inFade = false;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the main pad for moving the highlight and choosing an entry, and every other pad
        /// for joining as the second player.
        /// </summary>
        public void updateMainMenu(GameTime gameTime)
        {
            inFade = false;
            
            // ly reaching 0.7 or more lowers selectionIndex, moving the highlight toward the entry
            // drawn higher on screen. Checking last frame's value makes one push move one step,
            // not one per frame.
            if (GameInfo.mainPlayerCurrentInput.ly >= .7 && GameInfo.mainPlayerPreviousInput.ly < .7)
            {
                selectionIndex--;
                GameContent.soundEffects["beep1"].Play();
            }
            // Any pad except the main player's joins by pressing Start. The four checks run in pad
            // order, so a later Start from another pad replaces otherPlayer. Within a single
            // frame, the highest-numbered pad wins.
            if (GameInfo.p1CurrentInput.start && !GameInfo.p1PreviousInput.start  && GameInfo.mainPlayer != PlayerIndex.One)
            {
                otherPlayerJoined = true;
                otherPlayer = PlayerIndex.One;
            }
            if (GameInfo.p2CurrentInput.start && !GameInfo.p2PreviousInput.start && GameInfo.mainPlayer != PlayerIndex.Two)
            {
                otherPlayerJoined = true;
                otherPlayer = PlayerIndex.Two;
            }
            if (GameInfo.p3CurrentInput.start && !GameInfo.p3PreviousInput.start && GameInfo.mainPlayer != PlayerIndex.Three)
            {
                otherPlayerJoined = true;
                otherPlayer = PlayerIndex.Three;
            }
            if (GameInfo.p4CurrentInput.start && !GameInfo.p4PreviousInput.start && GameInfo.mainPlayer != PlayerIndex.Four)
            {
                otherPlayerJoined = true;
                otherPlayer = PlayerIndex.Four;
            }
            // ly falling to -0.7 or below raises selectionIndex, with the same one-step-per-push
            // edge check.
            if (GameInfo.mainPlayerCurrentInput.ly <= -.7 && GameInfo.mainPlayerPreviousInput.ly > -.7)
            {
                selectionIndex++;
                GameContent.soundEffects["beep2"].Play();
            }
            // Entries wrap: moving up from 0 lands on 2, and moving down from 2 lands on 0.
            if (selectionIndex < 0)
                selectionIndex = 2;
            if (selectionIndex > 2)
                selectionIndex = 0;
            // A fresh A press on the main pad starts the highlighted mode.
            if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
            {
                switch (selectionIndex)
                {
                    case 0:
                        currentStatus = buttonMashStatus.singlePlayer;
                        currentSingleStatus = singleplayerStatus.level;
                        // Single player: the sword is turned half a turn and centred over a new
                        // rock at x 640. timer 2000 holds the Level banner. spWinning stays true
                        // until a level times out.
                        redSword.Rotation = MathHelper.Pi;
                        lRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(640, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
                        redSword.Position = new Vector2(640, 200);
                        timer = 2000;
                        totaltime = 0;
                        p1bps = 0;
                        level = 1;
                        p1Count = 0;
                        spWinning = true;
                        // winner names the main player in both single-player result texts.
                        winner = GameInfo.mainPlayer;
                        break;
                    case 1:
                        // Endurance is open only outside trial mode. Without a joined second
                        // player it plays place4 and stays on the menu.
                        if (!Guide.IsTrialMode)
                        {
                            if (otherPlayerJoined)
                            {
                                currentStatus = buttonMashStatus.mpEndurance;
                                currentMultiStatus = multiplayerStatus.getReady;
                                // The swords start tilted by plus and minus π/8 (PiOver4 / 2);
                                // updateMPEndurance tilts both further as the lead grows.
                                redSword.Rotation = MathHelper.PiOver4 / 2;
                                greenSword.Rotation = -MathHelper.PiOver4 / 2;
                                p1A.Texture = GameContent.textures["anotpushed"];
                                p2A.Texture = GameContent.textures["anotpushed"];
                                p1Count = 0;
                                p2Count = 0;
                                // center 640 puts the tug of war back in the middle.
                                center = 640;
                                timer = 1000;
                                totaltime = 0;
                                p1bps = 0;
                                p2bps = 0;
                                GameContent.soundEffects["ready"].Play();
                            }
                            else
                            {
                                GameContent.soundEffects["place4"].Play();
                            }
                        }
                        else
                        {
                            // In trial mode the marketplace is shown only when the main player's
                            // pad belongs to a gamer signed in to Live; otherwise place4 plays.
                            bool onlineTest = false;
                            foreach (SignedInGamer sig in Gamer.SignedInGamers)
                            {
                                if (sig.IsSignedInToLive && sig.PlayerIndex == GameInfo.mainPlayer)
                                    onlineTest = true;
                            }
                            if (onlineTest)
                                Guide.ShowMarketplace(GameInfo.mainPlayer);
                            else
                                GameContent.soundEffects["place4"].Play();
                        }
                        break;
                    case 2:
                        // Limit battle is available in trial mode too, but it still needs a joined
                        // second player.
                        if (otherPlayerJoined)
                        {
                            currentStatus = buttonMashStatus.mpGoal;
                            currentMultiStatus = multiplayerStatus.getReady;
                            // Both swords are turned half a turn, in opposite senses, and placed
                            // over their rocks at x 560 and x 720.
                            redSword.Rotation = MathHelper.Pi;
                            greenSword.Rotation = -MathHelper.Pi;
                            redSword.Position = new Vector2(560, 200);
                            greenSword.Position = new Vector2(720, 200);
                            // Both rocks are rebuilt unbroken, since the last limit battle may
                            // have left one with the broken texture.
                            lRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(560, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
                            rRock = new Sprite(GameContent.textures["8bitunbrokenrock"], new Vector2(720, 500), new Vector2(GameContent.textures["8bitunbrokenrock"].Width / 2, GameContent.textures["8bitunbrokenrock"].Height / 2));
                            p1Count = 0;
                            p2Count = 0;
                            p1bps = 0;
                            p2bps = 0;
                            timer = 1000;
                            totaltime = 0;

                            GameContent.soundEffects["ready"].Play();

                        }
                        else
                        {
                            GameContent.soundEffects["place4"].Play();
                        }
                        break;
                }
            }

        }
        /// <summary>
        /// Runs the endurance battle, a tug of war on the difference between the two press counts.
        /// The round ends as soon as one player leads by 20 presses.
        /// </summary>
        public void updateMPEndurance(GameTime gameTime)
        {
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            if (timer <= 0)
            {
                switch (currentMultiStatus)
                {
                    // Same ready, ready, go sequence as the limit battle, one second per phase.
                    case multiplayerStatus.getReady:
                        currentMultiStatus = multiplayerStatus.getSet;
                        GameContent.soundEffects["ready"].Play();
                        break;
                    case multiplayerStatus.getSet:
                        GameContent.soundEffects["go"].Play();
                        currentMultiStatus = multiplayerStatus.go;
                        break;
                    case multiplayerStatus.go:
                        currentMultiStatus = multiplayerStatus.playing;
                        break;
                    case multiplayerStatus.ending:
                        GameContent.soundEffects["win"].Play();
                        currentMultiStatus = multiplayerStatus.results;
                        break;
                }
                timer = 1000;

            }
            switch (currentMultiStatus)
            {
                case multiplayerStatus.go:
                case multiplayerStatus.playing:
                    // Rates divide by time spent in go and playing.
                    totaltime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                    {
                        p1Count++;
                    }
                    if (GameInfo.getCurrentInput(otherPlayer).a && !GameInfo.getPreviousInput(otherPlayer).a)
                    {
                        p2Count++;
                    }

                    // A positive diff means the main player leads.
                    int diff = p1Count - p2Count;
                    // Each press of lead shifts the centre by 10 pixels. A diff of 10 gives 640 +
                    // 100 = 740, and a diff of -20 gives 440.
                    center = 640 + (int)((diff / 20.0) * 200);
                    // The tilt grows by π/160 per press of lead and reaches π/8 at a lead of 20.
                    float angle = Math.Abs((float)((diff / 20.0) * Math.PI / 8));
                    // Both swords tilt by the same angle toward one side. At diff 20 the red sword
                    // is at π/4 and the green at 0. At diff -20 the red is at 0 and the green at
                    // -π/4.
                    if (diff >= 0)
                    {
                        redSword.Rotation = MathHelper.PiOver4 / 2 + angle;
                        greenSword.Rotation = -MathHelper.PiOver4 / 2 + angle;
                    }
                    if (diff < 0)
                    {
                        redSword.Rotation = MathHelper.PiOver4 / 2 - angle;
                        greenSword.Rotation = -MathHelper.PiOver4 / 2 - angle;
                    }

                    // Each count gains at most one per frame, so diff moves by at most one and
                    // stops at exactly plus or minus 20. center then ends at 840 or 440. diff is
                    // never zero here, so winner is always set.
                    if (Math.Abs(diff) >= 20)
                    {
                        currentMultiStatus = multiplayerStatus.ending;
                        timer = 1000;
                        if (diff > 0)
                        {
                            winner = GameInfo.mainPlayer;
                        }
                        if (diff < 0)
                        {
                            winner = otherPlayer;
                        }
                        // Both rates share totaltime: 60 and 40 presses over 10000 ms give 6 and
                        // 4.
                        p1bps = p1Count / (totaltime / 1000);
                        p2bps = p2Count / (totaltime / 1000);
                        
                    }

                    // The icons update even on the frame the round ends; after that, ending has no
                    // case here and they stay as they were.
                    if (GameInfo.mainPlayerCurrentInput.a)
                        p1A.Texture = GameContent.textures["apushed"];
                    else
                        p1A.Texture = GameContent.textures["anotpushed"];

                    if (GameInfo.getCurrentInput(otherPlayer).a)
                        p2A.Texture = GameContent.textures["apushed"];
                    else
                        p2A.Texture = GameContent.textures["anotpushed"];
                    break;
                case multiplayerStatus.results:
                    // A fresh Back returns to the menu; no other phase reacts to Back.
                    if (GameInfo.mainPlayerCurrentInput.back && !GameInfo.mainPlayerPreviousInput.back)
                    {
                        currentStatus = buttonMashStatus.mainMenu;
                    }

                    break;
            }

        }
        /// <summary>
        /// Renders the current mode. The intro draws only the logo, and every other mode draws the
        /// background first. Colours take their alpha from the inherited alphaValue, clamped to
        /// 0..255, so the whole scene follows that value.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // Alpha-only tints: white keeps textures' own colours, black is used for all text, and
            // red for the endurance bars.
            Color whiteC = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            Color blackC = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            Color redC = new Color(Color.Red.R, Color.Red.G, Color.Red.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));


            // Outside the intro the background is drawn before anything else, so everything else
            // draws over it.
            if (currentStatus != buttonMashStatus.intro)
            {
                background.Color = whiteC;
                background.Draw(spriteBatch);

                switch (currentStatus)
                {
                    case buttonMashStatus.mainMenu:
                        // Trial mode adds [Locked] to the endurance label, matching the trial
                        // check in updateMainMenu. In both branches the highlighted entry is
                        // framed in dashes.
                        if (!Guide.IsTrialMode)
                        {
                            switch (selectionIndex)
                            {
                                case 0:
                                    // Each line is centred at x 640 by subtracting half its
                                    // measured width. Entries sit at y 310, 360 and 410 for
                                    // indices 0, 1 and 2.
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Single Player-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Single Player-").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Endurance Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Endurance Battle").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Limit Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Limit Battle").X / 2, 410), blackC);
                                    break;
                                case 1:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Single Player", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Single Player").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Endurance Battle-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Endurance Battle-").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Limit Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Limit Battle").X / 2, 410), blackC);
                                    break;
                                case 2:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Single Player", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Single Player").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Endurance Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Endurance Battle").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Limit Battle-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Limit Battle-").X / 2, 410), blackC);
                                    break;
                            }
                        }
                        else
                        {
                            switch (selectionIndex)
                            {
                                case 0:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Single Player-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Single Player-").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Endurance Battle [Locked]", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Endurance Battle [Locked]").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Limit Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Limit Battle").X / 2, 410), blackC);
                                    break;
                                case 1:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Single Player", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Single Player").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Endurance Battle [Locked]-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Endurance Battle [Locked]-").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Limit Battle", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Limit Battle").X / 2, 410), blackC);
                                    break;
                                case 2:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Single Player", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Single Player").X / 2, 310), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Endurance Battle [Locked]", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Endurance Battle [Locked]").X / 2, 360), blackC);
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "-Limit Battle-", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("-Limit Battle-").X / 2, 410), blackC);
                                    break;
                            }
                        }
                        // Shows a join prompt until a second pad presses Start, then greets it.
                        // The PlayerIndex value prints as its enum name.
                        if (!otherPlayerJoined)
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Competing Player - Press Start", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Competing Player - Press Start").X / 2, 475), blackC);
                        else
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Welcome Player " + otherPlayer, new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Welcome Player "+otherPlayer).X / 2, 475), blackC);
                        break;
                    case buttonMashStatus.singlePlayer:
                        // Single player shows either the results screen or the playfield, never
                        // both.
                        if (currentSingleStatus == singleplayerStatus.results)
                        {
                            // p1bps is printed with the float's default formatting.
                            spriteBatch.DrawString(GameContent.fonts["8bit"], p1bps + " BPS", new Vector2(640 - GameContent.fonts["8bit"].MeasureString(p1bps + " BPS").X / 2, 250), blackC);
                            if (spWinning)
                            {
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Congratulations Player " + winner + "!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Congratulations Player " + winner + "!").X / 2, 360), blackC);
                                String winMessage;
                                // level has already been raised, so beating level 1 shows case 2.
                                // The default covers level 33 and beyond.
                                switch(level)
                                {
                                    case 2:
                                        winMessage = "Well anyone can beat level 1.";
                                        break;
                                    case 3:
                                        winMessage = "Rule 1: No turbo controllers.";
                                        break;
                                    case 4:
                                        winMessage = "Rule 2: No miscellaneous performance aids.";
                                        break;
                                    case 5:
                                        winMessage = "What? Do you think I enjoyed testing this?";
                                        break;
                                    case 6:
                                        winMessage = "My thumbs got really sore.";
                                        break;
                                    case 7:
                                        winMessage = "Look for SPRPG. Coming soon to XNA.";
                                        break;
                                    case 8:
                                        winMessage = "SPRPG is the second DalreNor title.";
                                        break;
                                    case 9:
                                        winMessage = "Er... Third I forgot about SBMB...";
                                        break;
                                    case 10:
                                        winMessage = "See this is a port of an '80s classic.";
                                        break;
                                    case 11:
                                        winMessage = "Seriously- I just changed this dialogue.";
                                        break;
                                    case 12:
                                        winMessage = "I guess technically it's a monologue.";
                                        break;
                                    case 13:
                                        winMessage = "Anyway back to SPRPG.";
                                        break;
                                    case 14:
                                        winMessage = "It's an acronym for Super Poker RPG";
                                        break;
                                    case 15:
                                        winMessage = "Yep it's a RPG with poker elements.";
                                        break;
                                    case 16:
                                        winMessage = "Trust me it will be greeeeeeaaaat.";
                                        break;
                                    case 17:
                                        winMessage = "So are your fingers blistered yet.";
                                        break;
                                    case 18:
                                        winMessage = "You're one crazy button mashin fool.";
                                        break;
                                    case 19:
                                        winMessage = "Sooo....";
                                        break;
                                    case 20:
                                        winMessage = "Have you checked out Rumble Lounge yet?";
                                        break;
                                    case 21:
                                        winMessage = "Yeah I know it's not that impressive...";
                                        break;
                                    case 22:
                                        winMessage = "See theres this XNA massage obsession...";
                                        break;
                                    case 23:
                                        winMessage = "I just wanted to get my piece of the pie.";
                                        break;
                                    case 24:
                                        winMessage = "...back to the game at hand.";
                                        break;
                                    case 25:
                                        winMessage = "I've been suspecting foul play for a while.";
                                        break;
                                    case 26:
                                        winMessage = "The world record is 16 BPS";
                                        break;
                                    case 27:
                                        winMessage = "You're awfully close...";
                                        break;
                                    case 28:
                                        winMessage = "...but I know you're cheating.";
                                        break;
                                    case 29:
                                        winMessage = "If you were this good you wouldn't bother.";
                                        break;
                                    case 30:
                                        winMessage = "Is this text really so compelling?";
                                        break;
                                    case 31:
                                        winMessage = "Or are you just insecure?";
                                        break;
                                    case 32:
                                        winMessage = "World record!!!!";
                                        break;
                                    default:
                                        winMessage = "Cheater...";
                                        break;
                                    
                                }
                                spriteBatch.DrawString(GameContent.fonts["8bit"], winMessage, new Vector2(640 - GameContent.fonts["8bit"].MeasureString(winMessage).X / 2, 410), blackC);

                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Press Back To Continue", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Press Back To Continue").X / 2, 460), blackC);
                            }
                            else
                            {
                                // After a loss, winner still holds the main player set by the
                                // menu.
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Sorry Player " + winner, new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Sorry Player " + winner).X / 2, 360), blackC);
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "You Lose", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("You Lose").X / 2, 410), blackC);
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Press Back To Return To Menu", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Press Back To Return To Menu").X / 2, 460), blackC);
                            }
                        }
                        else
                        {
                            // The banner shows only in the level phase, for the 2000 ms that timer
                            // was given.
                            if (currentSingleStatus == singleplayerStatus.level)
                            {
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Level " + level, new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Level " + level).X / 2, 360), blackC);
                            }


                            // hitsleft and the clock show in getReady, getSet, go and playing. In
                            // getReady they already show the new spGoal and spTimer, because
                            // leaving the banner set both and p1Count was zeroed.
                            int hitsleft = spGoal - p1Count;
                            if (currentSingleStatus != singleplayerStatus.ending && currentSingleStatus != singleplayerStatus.level && currentSingleStatus != singleplayerStatus.results)
                            {
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Hits Left: " + hitsleft, new Vector2(920 - GameContent.fonts["8bit"].MeasureString("Hits Left: " + hitsleft).X / 2, 300), blackC);
                                spriteBatch.DrawString(GameContent.fonts["8bit"], "Timer: " + spTimer, new Vector2(360 - GameContent.fonts["8bit"].MeasureString("Timer: " + spTimer).X / 2, 300), blackC);
                            }


                            // Draw order is sword, then rock, then button, each tinted by the
                            // shared alpha.
                            redSword.Color = whiteC;
                            p1A.Color = whiteC;
                            redSword.Draw(spriteBatch);
                            lRock.Color = whiteC;
                            lRock.Draw(spriteBatch);
                            p1A.Draw(spriteBatch);
                            // Phase prompts sit at y 380. The level and playing phases have no
                            // prompt.
                            switch (currentSingleStatus)
                            {
                                case singleplayerStatus.getReady:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Ready...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Ready...").X / 2, 380), blackC);
                                    break;
                                case singleplayerStatus.getSet:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Set...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Set...").X / 2, 380), blackC);
                                    break;
                                case singleplayerStatus.go:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Go!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Go!").X / 2, 380), blackC);
                                    break;
                                case singleplayerStatus.ending:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Goal!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Goal!").X / 2, 380), blackC);
                                    break;

                            }
                        }
                        break;
                    // The limit battle shows both rates and the winner on results, or otherwise
                    // the board with each player's remaining presses.
                    case buttonMashStatus.mpGoal:
                        if (currentMultiStatus == multiplayerStatus.results)
                        {
                            spriteBatch.DrawString(GameContent.fonts["8bit"], p1bps + " BPS", new Vector2(400 - GameContent.fonts["8bit"].MeasureString(p1bps + " BPS").X / 2, 260), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], p2bps + " BPS", new Vector2(880 - GameContent.fonts["8bit"].MeasureString(p2bps + " BPS").X / 2, 260), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Congratulations Player " + winner + "!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Congratulations Player " + winner + "!").X / 2, 360), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "A Winner Is You!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("A Winner Is You!").X / 2, 410), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Press Back To Return To Menu", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Press Back To Return To Menu").X / 2, 460), blackC);
                        }
                        else
                        {
                            // Remaining presses per player, in columns centred at x 360 and x 920.
                            // With goal 200 and 150 presses done, 50 is shown.
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "" + (goal - p1Count), new Vector2(360 - GameContent.fonts["8bit"].MeasureString("" + (goal - p1Count)).X / 2, 260), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "" + (goal - p2Count), new Vector2(920 - GameContent.fonts["8bit"].MeasureString("" + (goal - p2Count)).X / 2, 260), blackC);
                            // Both swords, rocks and buttons share the alpha tint.
                            redSword.Color = whiteC;
                            greenSword.Color = whiteC;

                            p1A.Color = whiteC;
                            p2A.Color = whiteC;
                            redSword.Draw(spriteBatch);
                            greenSword.Draw(spriteBatch);
                            lRock.Color = whiteC;
                            rRock.Color = whiteC;
                            lRock.Draw(spriteBatch);
                            rRock.Draw(spriteBatch);
                            p1A.Draw(spriteBatch);
                            p2A.Draw(spriteBatch);
                            switch (currentMultiStatus)
                            {
                                case multiplayerStatus.getReady:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Ready...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Ready...").X / 2, 380), blackC);
                                    break;
                                case multiplayerStatus.getSet:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Set...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Set...").X / 2, 380), blackC);
                                    break;
                                case multiplayerStatus.go:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Go!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Go!").X / 2, 380), blackC);
                                    break;
                                case multiplayerStatus.ending:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Goal!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Goal!").X / 2, 380), blackC);
                                    break;

                            }
                        }
                        break;
                    // Endurance shows the same results layout as the limit battle, but its board
                    // has the tug-of-war bars instead of rocks.
                    case buttonMashStatus.mpEndurance:
                        if (currentMultiStatus == multiplayerStatus.results)
                        {
                            spriteBatch.DrawString(GameContent.fonts["8bit"], p1bps + " BPS", new Vector2(400 - GameContent.fonts["8bit"].MeasureString(p1bps + " BPS").X / 2, 260), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], p2bps + " BPS", new Vector2(880 - GameContent.fonts["8bit"].MeasureString(p2bps + " BPS").X / 2, 260), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Congratulations Player " + winner + "!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Congratulations Player " + winner + "!").X / 2, 360), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "A Winner Is You!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("A Winner Is You!").X / 2, 410), blackC);
                            spriteBatch.DrawString(GameContent.fonts["8bit"], "Press Back To Return To Menu", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Press Back To Return To Menu").X / 2, 460), blackC);
                        }
                        else
                        {
                            // The swords follow center here rather than in updateMPEndurance, 50
                            // pixels either side, so each drawn frame places them fresh. At center
                            // 740 they sit at x 690 and x 790.
                            redSword.Position = new Vector2(center - 50, 260);
                            greenSword.Position = new Vector2(center + 50, 260);
                            // The bars take redC so they fade with alphaValue like everything
                            // else.
                            leftLine.Color = redC;
                            rightLine.Color = redC;
                            leftLine.Draw(spriteBatch);
                            rightLine.Draw(spriteBatch);
                            redSword.Color = whiteC;
                            greenSword.Color = whiteC;

                            p1A.Color = whiteC;
                            p2A.Color = whiteC;
                            redSword.Draw(spriteBatch);
                            greenSword.Draw(spriteBatch);
                            p1A.Draw(spriteBatch);
                            p2A.Draw(spriteBatch);

                            switch (currentMultiStatus)
                            {
                                // Endurance prompts sit at y 460, lower than the y 380 used by the
                                // other modes.
                                case multiplayerStatus.getReady:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Ready...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Ready...").X / 2, 460), blackC);
                                    break;
                                case multiplayerStatus.getSet:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Get Set...", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Get Set...").X / 2, 460), blackC);
                                    break;
                                case multiplayerStatus.go:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Go!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Go!").X / 2, 460), blackC);
                                    break;
                                case multiplayerStatus.ending:
                                    spriteBatch.DrawString(GameContent.fonts["8bit"], "Goal!", new Vector2(640 - GameContent.fonts["8bit"].MeasureString("Goal!").X / 2, 460), blackC);
                                    break;

                            }
                        }
                        break;
                }


            }
            else
            {
                // The logo's alpha comes from logoAlpha rather than alphaValue, clamped so the
                // intro's peak of 275 draws as fully opaque.
                logo.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(logoAlpha, 0, 255));
                logo.Draw(spriteBatch);
            }
        }
    }
}

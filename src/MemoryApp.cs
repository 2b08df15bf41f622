/*
 * Runs a follow-the-pattern memory game on one shared 1280x720 screen. Players join from the main
 * menu, each round adds one random pad to the pattern, and every joined player still alive must
 * replay the whole pattern in turn, in random order. update() runs once per frame: it handles
 * reset and menu-return requests from Settings, sends the frame to the menu or to one handler
 * picked by currentGameStatus, then draws. The states share the timer field, which each timed
 * state counts down in milliseconds and reloads on every change of state, while buttons holds the
 * pattern and buttonIndex the position in it. Draw methods only recolor sprites: draw() resets all
 * four pads to grey each frame and draws them last, so a pad is lit only while the current state
 * asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Depends on App for appUpdate, appUpdateOverlay and the inMenu, inFade, fadeStatus,
    /// menuFaderStatus, currentMenu and alphaValue members used below.
    /// </summary>
    class MemoryApp:App
    {
        /// <summary>
        /// Tinted colors rebuilt in draw() each frame with the current fade alpha. Up uses yellow,
        /// down green, left blue and right red.
        /// </summary>
        Color cWhite;
        Color cRed;
        Color cBlue;
        Color cYellow;
        Color cGreen;
        Color cGrey;

        /// <summary>
        /// The four pads all come from one texture, and the constructor rotates three of them so
        /// each points its own way.
        /// </summary>
        Sprite up;
        Sprite down;
        Sprite left;
        Sprite right;

        /// <summary>
        /// Top-level mode. Only mainMenu and playing are handled in update() and draw().
        /// </summary>
        memoryStatus currentStatus;

        /// <summary>
        /// Pads that joined on the main menu. They stay joined across games and are cleared only by
        /// a reset request.
        /// </summary>
        List<PlayerIndex> players;
        /// <summary>
        /// Alive players who still have to replay the pattern this round. startRound() rebuilds it,
        /// and pass() and lose() remove from it. decidePlayer() indexes into it, so it must not be
        /// empty when that runs.
        /// </summary>
        List<PlayerIndex> roundPlayers;
        
        /// <summary>
        /// Shown as "Level n". begin() sets it to 1 and nextPlayer() adds one each time a round
        /// ends, while startRound() adds one pad per round, so it matches the pattern length.
        /// </summary>
        int level;

        /// <summary>
        /// Sub-state while playing; updateGame() and drawPlaying() both switch on it.
        /// </summary>
        gameStatus currentGameStatus;

        /// <summary>
        /// The pattern, read by playback in pattern() and by the replay checks in play() and
        /// correctButton().
        /// </summary>
        List<memoryButton> buttons;

        Random random;

        /// <summary>
        /// Countdown in milliseconds shared by all timed states. Each state subtracts the frame's
        /// elapsed time and, once it reaches zero or below, sets the starting value for the next
        /// state.
        /// </summary>
        double timer;

        /// <summary>
        /// Whether each pad is still in the game. begin() sets these true for joined pads and
        /// lose() sets them false, and startRound() requires both this flag and membership in
        /// players.
        /// </summary>
        bool p1Alive;
        bool p2Alive;
        bool p3Alive;
        bool p4Alive;

        /// <summary>
        /// In pattern, the pad lit right now, or none during the gap. In play, the pad expected
        /// next.
        /// </summary>
        memoryButton currentButton;
        /// <summary>
        /// Position in buttons during playback and replay, reset to 0 before each use.
        /// </summary>
        int buttonIndex;

        /// <summary>
        /// The pad whose input getPlayerButton() reads and whose turn pass() or lose() ends.
        /// </summary>
        PlayerIndex currentPlayer;

        /// <summary>
        /// Outcome of the last turn, read by drawResults().
        /// </summary>
        roundStatus currentResults;

        /// <summary>
        /// The pad lit during correctButton as feedback for a right press.
        /// </summary>
        memoryButton theCorrectButton;

        /// <summary>
        /// Within pattern, false while a pad is lit and true during the dark gap after it.
        /// </summary>
        bool showedButton;

        Sprite memoryStart;
        Sprite memoryGameOver;
        Sprite background;
        Sprite darkOverlay;

        public MemoryApp()
            : base()
        {
            // Sprites take half the texture size as origin, so each position is the sprite's
            // center; (640, 360) is the middle of the screen.
            memoryStart = new Sprite(GameContent.textures["memorystart"], new Vector2(640, 360), new Vector2(GameContent.textures["memorystart"].Width / 2, GameContent.textures["memorystart"].Height / 2));
            // The pads sit 225 pixels from the center: up at 360 - 225, down at 360 + 225, left at
            // 640 - 225 and right at 640 + 225.
            up = new Sprite(GameContent.textures["memorypiece"], new Vector2(640, 135), new Vector2(GameContent.textures["memorypiece"].Width / 2, GameContent.textures["memorypiece"].Height / 2));
            down = new Sprite(GameContent.textures["memorypiece"], new Vector2(640, 585), new Vector2(GameContent.textures["memorypiece"].Width / 2, GameContent.textures["memorypiece"].Height / 2));
            // Rotation is in radians. Down turns half a turn, and left and right turn opposite
            // quarter turns, so one texture serves all four directions.
            down.Rotation = (float)Math.PI;
            left = new Sprite(GameContent.textures["memorypiece"], new Vector2(415, 360), new Vector2(GameContent.textures["memorypiece"].Width / 2, GameContent.textures["memorypiece"].Height / 2));
            left.Rotation =-(float)( Math.PI / 2.0);
            right = new Sprite(GameContent.textures["memorypiece"], new Vector2(865, 360), new Vector2(GameContent.textures["memorypiece"].Width / 2, GameContent.textures["memorypiece"].Height / 2));
            right.Rotation = (float)(Math.PI / 2.0);

            

            currentMenu = new Menu(type.memory);

            currentStatus = memoryStatus.mainMenu;

            players = new List<PlayerIndex>();

            // begin() overwrites the game state and level before any game state runs, because only
            // begin() sets currentStatus to playing.
            currentGameStatus = gameStatus.display;

            level = 1;

            buttons = new List<memoryButton>();

            random = new Random();

            timer = 1000;

            // No pad is in a game until begin() marks the joined ones.
            p1Alive = false;
            p2Alive = false;
            p3Alive = false;
            p4Alive = false;

            currentButton = memoryButton.none;

            buttonIndex = 0;

            currentPlayer = PlayerIndex.One;

            currentResults = roundStatus.success;

            theCorrectButton = memoryButton.none;

            showedButton = false;

            memoryGameOver = new Sprite(GameContent.textures["memorygameover"], new Vector2(640, 360), new Vector2(GameContent.textures["memorystart"].Width / 2, GameContent.textures["memorystart"].Height / 2)); 
            background = new Sprite(GameContent.textures["background"], new Vector2(0, 0));

            // A one-pixel texture stretched over the whole screen; draw() tints it black to dim
            // the background.
            darkOverlay = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            appUpdate(gameTime, spriteBatch);

            // A reset request drops all joined players and returns to the main menu, starting the
            // fader's fade-out. It is checked before the menu and fade test, so it applies even
            // while a menu or fade is active.
            if (Settings.memoryResetRequested)
            {
                Settings.memoryResetRequested = false;
                menuFaderStatus = status.fadingOut;
                players = new List<PlayerIndex>();
                currentStatus = memoryStatus.mainMenu;

            }

            // Game input and state only advance when neither a menu nor a fade is active; drawing
            // below still happens every frame.
            if (!inMenu && !inFade)
            {
                // A menu-return request is consumed once and starts a fade-out in place of this
                // frame's game update.
                if (Settings.menuReturnRequested)
                {
                    Settings.menuReturnRequested = false;
                    inMenu = false;
                    fadeStatus = status.fadingOut;
                    inFade = true;
                }
                else
                {

                    switch (currentStatus)
                    {
                        case memoryStatus.mainMenu: updateMainMenu();
                            break;
                        case memoryStatus.playing: updateGame(gameTime);
                            break;


                    }
                }
            }

            // Drawing comes after the state update, so this frame's state is shown, and before
            // appUpdateOverlay.
            draw(spriteBatch);

            appUpdateOverlay(gameTime, spriteBatch);
        }

        public void playSound(memoryButton thisButton)
        {
            // Each pad has its own sound; memoryButton.none plays nothing.
            switch (thisButton)
            {
                case memoryButton.left: GameContent.soundEffects["memorysound1"].Play();
                    break;
                case memoryButton.right: GameContent.soundEffects["memorysound2"].Play();
                     break;
                case memoryButton.up: GameContent.soundEffects["memorysound3"].Play();
                    break;
                case memoryButton.down: GameContent.soundEffects["memorysound4"].Play();
                    break;
            }
        }

        public void updateGame(GameTime gameTime)
        {
     
            // One handler runs per frame. setup and nextPlayer finish in a single call, while the
            // others wait on timer or input. The usual cycle is setup, display, pattern, then for
            // each player playerDisplay, play and correctButton repeated, results (reached through
            // failure after a wrong press), and nextPlayer, which leads back to playerDisplay or
            // setup.
            switch (currentGameStatus)
            {
                case gameStatus.setup: startRound();
                    break;
                case gameStatus.display: display(gameTime);
                    break;
                case gameStatus.pattern: pattern(gameTime);
                    break;
                case gameStatus.playerDisplay: playerDisplay(gameTime);
                    break;
                case gameStatus.play: play(gameTime);
                    break;
                case gameStatus.results: results(gameTime);
                    break;
                case gameStatus.nextPlayer: nextPlayer();
                    break;
                case gameStatus.correctButton: correctButton(gameTime);
                    break;
                case gameStatus.gameOver: gameOver(gameTime);
                    break;
                case gameStatus.failure: fail(gameTime);
                    break;
            }
        }

        public void fail(GameTime gameTime)
        {
            // Holds the failure state, with red pads, for the 3000 ms set by lose(), then shows
            // the results text for 1000 ms.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timer <= 0)
            {
                timer = 1000;
                currentGameStatus = gameStatus.results;
            }
        }

        public void gameOver(GameTime gameTime)
        {
            // Any joined pad newly pressing B returns to the main menu with the same players still
            // joined. Comparing current and previous input makes a held button count only once.
            if (GameInfo.getCurrentInput(PlayerIndex.One).b && !GameInfo.getPreviousInput(PlayerIndex.One).b)
            {
                if (players.Contains(PlayerIndex.One))
                {
                    currentStatus = memoryStatus.mainMenu;
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Two).b && !GameInfo.getPreviousInput(PlayerIndex.Two).b)
            {
                if (players.Contains(PlayerIndex.Two))
                {
                    currentStatus = memoryStatus.mainMenu;
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Three).b && !GameInfo.getPreviousInput(PlayerIndex.Three).b)
            {
                if (players.Contains(PlayerIndex.Three))
                {
                    currentStatus = memoryStatus.mainMenu;
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Four).b && !GameInfo.getPreviousInput(PlayerIndex.Four).b)
            {
                if (players.Contains(PlayerIndex.Four))
                {
                    currentStatus = memoryStatus.mainMenu;
                }
            }
        }

        public void nextPlayer()
        {
            // Other players still owe a replay of this round's pattern, so one is picked at random
            // and announced. Once the list is empty the round is over, the level goes up, and
            // startRound() extends the pattern.
            if (roundPlayers.Count != 0)
            {
                decidePlayer();
                currentGameStatus = gameStatus.playerDisplay;
            }
            else
            {
                level++;
                currentGameStatus = gameStatus.setup;
            }

        }

        public void results(GameTime gameTime)
        {
            // Shows Success! or Failure! for 1000 ms, then resets buttonIndex for the next replay.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timer <= 0)
            {
                buttonIndex = 0;
                timer = 1000;
                currentGameStatus = gameStatus.nextPlayer;
            }
        }

        public memoryButton getPlayerButton()
        {
            // Maps face buttons to pads: Y up, X left, B right, A down. Only a press that is new
            // this frame counts. If several start on the same frame the later check wins, so A
            // beats B, B beats X and X beats Y. With no new press the result is none.
            memoryButton tempButton = memoryButton.none;

            if (GameInfo.getCurrentInput(currentPlayer).y && !GameInfo.getPreviousInput(currentPlayer).y)
            {
                tempButton = memoryButton.up;
            }

            if (GameInfo.getCurrentInput(currentPlayer).x && !GameInfo.getPreviousInput(currentPlayer).x)
            {
                tempButton = memoryButton.left;
            }

            if (GameInfo.getCurrentInput(currentPlayer).b && !GameInfo.getPreviousInput(currentPlayer).b)
            {
                tempButton = memoryButton.right;
            }

            if (GameInfo.getCurrentInput(currentPlayer).a && !GameInfo.getPreviousInput(currentPlayer).a)
            {
                tempButton = memoryButton.down;
            }

            return tempButton;
        }

        public void correctButton(GameTime gameTime)
        {
            // Lights the pad just pressed correctly for the 200 ms set by play(). It is reassigned
            // every frame from buttons[buttonIndex] because play() cleared it.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            theCorrectButton = buttons[buttonIndex];

            // After the flash the next pad becomes the expected one. Finishing the whole pattern
            // passes the player; otherwise play waits for the next press.
            if (timer <= 0)
            {
                buttonIndex++;

                // Example: with a pattern of 3 pads, buttonIndex reaches 3 after the third correct
                // press and the player passes.
                if (buttonIndex >= buttons.Count)
                {
                    timer = 500;
                    pass();
                }
                else
                {
                    currentGameStatus = gameStatus.play;
                }
            }
        }

        public void play(GameTime gameTime)
        {
            // Reads input every frame and compares it with buttons[buttonIndex], which only
            // correctButton advances. With no new press nothing changes, and this state has no
            // time limit.
            memoryButton playerButton = getPlayerButton();

            currentButton = buttons[buttonIndex];

            if (playerButton != memoryButton.none)
            {
                // A right press plays that pad's sound and flashes it; any other pad ends this
                // player's game at once.
                if (playerButton == currentButton)
                {
                    currentGameStatus = gameStatus.correctButton;
                    playSound(currentButton);
                    theCorrectButton = memoryButton.none;
                    timer = 200;
                }
                else
                {
                    lose();
                }
            }
        }

        public void pass()
        {
            // The player leaves roundPlayers for this round only. They stay alive and are added
            // again by the next startRound().
            roundPlayers.Remove(currentPlayer);
            currentResults = roundStatus.success;
            currentGameStatus = gameStatus.results;
            timer = 1000;
        }

        public void lose()
        {
            // Marks the pad out for the rest of the game, so startRound() skips it from now on. If
            // no pad is left, the next startRound() goes to gameOver.
            switch (currentPlayer)
            {
                case PlayerIndex.One: p1Alive = false;
                    break;
                case PlayerIndex.Two: p2Alive = false;
                    break;
                case PlayerIndex.Three: p3Alive = false;
                    break;
                case PlayerIndex.Four: p4Alive = false;
                    break;
            }

            roundPlayers.Remove(currentPlayer);
            // 3000 ms of red pads in the failure state, after which fail() moves on to results.
            timer = 3000;
            currentResults = roundStatus.failure;
            currentGameStatus = gameStatus.failure;
            GameContent.soundEffects["lose"].Play();

        }

        public void playerDisplay(GameTime gameTime)
        {
            // Shows the chosen player's name for 1000 ms, then starts their replay at the first
            // pad.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timer <= 0)
            {
                buttonIndex = 0;
                timer = 1000;
                currentGameStatus = gameStatus.play;
            }
        }

        /// <summary>
        /// Plays the pattern back, each pad lit for 500 ms and then dark for 300 ms. Example with
        /// two pads: display() plays pad 0's sound and sets 500 ms; pad 0 is lit 500 ms, then a 300
        /// ms gap; then buttonIndex becomes 1 with its sound, lit 500 ms, then a 300 ms gap; then
        /// buttonIndex becomes 2 and playback ends.
        /// </summary>
        public void pattern(GameTime gameTime)
        {
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            // The index is read only while a pad is lit. The frame that pushes it past the end
            // also leaves this state, so buttons[buttonIndex] stays in range.
            if(!showedButton)
                currentButton = buttons[buttonIndex];
            else
               currentButton = memoryButton.none;

            if (timer <= 0)
            {
                // At the end of a gap, move on and start the next pad with its sound. At the end
                // of a lit phase, start the 300 ms gap.
                if (showedButton)
                {

                    timer = 500;
                    buttonIndex++;

                    if(buttonIndex < buttons.Count)
                        playSound(buttons[buttonIndex]);

                    showedButton = false;
                }
                else
                {
                    timer = 300;
                    showedButton = true;
                }

                // showedButton is already false again here, so the next playback starts with a lit
                // pad.
                if (buttonIndex >= buttons.Count)
                {
                    decidePlayer();
                    currentGameStatus = gameStatus.playerDisplay;
                    timer = 1000;
                    buttonIndex = 0;
                }

            }
        }

        public void decidePlayer()
        {
            // Picks evenly among players who have not yet played this round. random.Next(n)
            // returns 0 to n - 1, so roundPlayers must not be empty.
            currentPlayer = roundPlayers[random.Next(roundPlayers.Count)];
        }

        public void display(GameTime gameTime)
        {
            // Shows "Level n" for the 1500 ms set by startRound(), then starts playback by playing
            // the first pad's sound here, since pattern() plays sounds only for the pads after it.
            timer -= gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timer <= 0)
            {
                timer = 500;
                buttonIndex = 0;
                currentButton = memoryButton.none;
                currentGameStatus = gameStatus.pattern;
                playSound(buttons[buttonIndex]);
            }
        }

        /// <summary>
        /// Appends one random pad to the pattern kept from earlier rounds. random.Next(4) yields 0 to
        /// 3, so each pad is equally likely. The pattern is cleared only in begin().
        /// </summary>
        public void startRound()
        {
            // A new list each round, so players who passed last round can play again.
            roundPlayers = new List<PlayerIndex>();

            switch (random.Next(4))
            {
                case 0: buttons.Add(memoryButton.left);
                    break;
                case 1: buttons.Add(memoryButton.right);
                     break;
                case 2: buttons.Add(memoryButton.up);
                    break;
                case 3: buttons.Add(memoryButton.down);
                    break;
            }

            // A pad plays only if it is both joined and still alive.
            if (p1Alive && players.Contains(PlayerIndex.One)) roundPlayers.Add(PlayerIndex.One);
            if (p2Alive && players.Contains(PlayerIndex.Two)) roundPlayers.Add(PlayerIndex.Two);
            if (p3Alive && players.Contains(PlayerIndex.Three)) roundPlayers.Add(PlayerIndex.Three);
            if (p4Alive && players.Contains(PlayerIndex.Four)) roundPlayers.Add(PlayerIndex.Four);

            // With no one left the game ends; the pattern was still extended but is never shown.
            if (roundPlayers.Count > 0)
            {
                currentGameStatus = gameStatus.display;
                timer = 1500;
            }
            else
            {
                currentGameStatus = gameStatus.gameOver;
            }
            

        }

        public void updateMainMenu()
        {
            // On each pad, A joins, B leaves and X starts, each on a new press only. The Contains
            // checks keep each pad in the list at most once.
            if (GameInfo.getCurrentInput(PlayerIndex.One).a && !GameInfo.getPreviousInput(PlayerIndex.One).a)
            {
                if (!players.Contains(PlayerIndex.One)) players.Add(PlayerIndex.One);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Two).a && !GameInfo.getPreviousInput(PlayerIndex.Two).a)
            {
                if (!players.Contains(PlayerIndex.Two)) players.Add(PlayerIndex.Two);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Three).a && !GameInfo.getPreviousInput(PlayerIndex.Three).a)
            {
                if (!players.Contains(PlayerIndex.Three)) players.Add(PlayerIndex.Three);
            }
            if (GameInfo.getCurrentInput(PlayerIndex.Four).a && !GameInfo.getPreviousInput(PlayerIndex.Four).a)
            {
                if (!players.Contains(PlayerIndex.Four)) players.Add(PlayerIndex.Four);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.One).b && !GameInfo.getPreviousInput(PlayerIndex.One).b)
            {
                if (players.Contains(PlayerIndex.One)) players.Remove(PlayerIndex.One);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Two).b && !GameInfo.getPreviousInput(PlayerIndex.Two).b)
            {
                if (players.Contains(PlayerIndex.Two)) players.Remove(PlayerIndex.Two);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Three).b && !GameInfo.getPreviousInput(PlayerIndex.Three).b)
            {
                if (players.Contains(PlayerIndex.Three)) players.Remove(PlayerIndex.Three);
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Four).b && !GameInfo.getPreviousInput(PlayerIndex.Four).b)
            {
                if (players.Contains(PlayerIndex.Four)) players.Remove(PlayerIndex.Four);
            }

            // Only a joined pad can start. If several press X on the same frame, begin() runs
            // again with the same result.
            if (GameInfo.getCurrentInput(PlayerIndex.One).x && !GameInfo.getPreviousInput(PlayerIndex.One).x)
            {
                if (players.Contains(PlayerIndex.One))
                {
                    begin();
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Two).x && !GameInfo.getPreviousInput(PlayerIndex.Two).x)
            {
                if (players.Contains(PlayerIndex.Two))
                {
                    begin();
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Three).x && !GameInfo.getPreviousInput(PlayerIndex.Three).x)
            {
                if (players.Contains(PlayerIndex.Three))
                {
                    begin();
                }
            }

            if (GameInfo.getCurrentInput(PlayerIndex.Four).x && !GameInfo.getPreviousInput(PlayerIndex.Four).x)
            {
                if (players.Contains(PlayerIndex.Four))
                {
                    begin();
                }
            }


        }

        public void begin()
        {
            // A new empty pattern; startRound(), reached next through the setup state, adds its
            // first pad.
            buttons = new List<memoryButton>();
            currentGameStatus = gameStatus.setup;
            level = 1;
            currentStatus = memoryStatus.playing;

            // Alive flags are set for joined pads only.
            if (players.Contains(PlayerIndex.One)) p1Alive = true;
            if (players.Contains(PlayerIndex.Two)) p2Alive = true;
            if (players.Contains(PlayerIndex.Three)) p3Alive = true;
            if (players.Contains(PlayerIndex.Four)) p4Alive = true;

        }

        public void draw(SpriteBatch spriteBatch)
        {
            //Setting the colors every frame allows for easy fades.
            cWhite = new Color((byte)255, (byte)255, (byte)255, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));
            cGrey = new Color(Color.Gray.R, Color.Gray.G, Color.Gray.B, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));
            cRed = new Color(Color.Red.R, Color.Red.G, Color.Red.B, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));
            cGreen = new Color(Color.Green.R, Color.Green.G, Color.Green.B, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));
            cBlue = new Color(Color.Blue.R, Color.Blue.G, Color.Blue.B, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));
            cYellow = new Color(Color.Yellow.R, Color.Yellow.G, Color.Yellow.B, ((byte)MathHelper.Clamp(alphaValue, 0, 255)));

            // The dimming overlay scales the fade alpha to at most 150: alphaValue 255 gives 150,
            // and 128 gives 75 (75.29 truncated).
            int alphaNum = (int)((alphaValue / 255.0) * 150.0);

            Color dark = new Color((byte)0, (byte)0, (byte)0, ((byte)MathHelper.Clamp(alphaNum, 0, 255)));

            // Pads default to grey every frame. The state's draw method below may recolor one or
            // all of them, and the pads are drawn last so those colors take effect.
            up.Color = cGrey;
            down.Color = cGrey;
            left.Color = cGrey;
            right.Color = cGrey;

            // Layer order: background, dark overlay, the state's text and sprites, then the pads.
            background.Color = cWhite;
            background.Draw(spriteBatch);

            darkOverlay.Color = dark;
            darkOverlay.Draw(spriteBatch);

            switch (currentStatus)
            {
                case memoryStatus.mainMenu: drawMainMenu(spriteBatch);
                    break;
                case memoryStatus.playing: drawPlaying(spriteBatch);
                    break;
            }


            up.Draw(spriteBatch);
            down.Draw(spriteBatch);
            left.Draw(spriteBatch);
            right.Draw(spriteBatch);
        }

        public void drawPlaying(SpriteBatch spriteBatch)
        {
            drawPlayers(spriteBatch);

            // setup, play and nextPlayer have no case, so only the player labels and grey pads
            // show then. During play no pad lights until a correct press.
            switch (currentGameStatus)
            {
                case gameStatus.display: drawSetupAndDisplay(spriteBatch);
                    break;
                case gameStatus.pattern: drawPattern(spriteBatch);
                    break;
                case gameStatus.playerDisplay: drawPlayerDisplay(spriteBatch);
                    break;
                case gameStatus.correctButton: drawCorrectButton(spriteBatch);
                    break;
                case gameStatus.results: drawResults(spriteBatch);
                    break;
                case gameStatus.gameOver: drawGameOver(spriteBatch);
                    break;
                case gameStatus.failure: drawFail(spriteBatch);
                    break;
            }
        }

        public void drawFail(SpriteBatch spriteBatch)
        {
            // All four pads turn red while the failure timer runs.
            up.Color = cRed;
            right.Color = cRed;
            down.Color = cRed;
            left.Color = cRed;
        }

        public void drawPlayers(SpriteBatch spriteBatch)
        {
            // Each joined player's label sits near a screen corner, with "Lost" 50 pixels below it
            // once that pad is out. Texts are centered on their points by subtracting half their
            // measured size.
            foreach (PlayerIndex num in players)
            {
                string name;
                string dead = "";
                Vector2 location = new Vector2(150, 150);
                Vector2 deadLocation = new Vector2(150, 200);

                switch (num)
                {
                    case PlayerIndex.One: 
                        name = "Player 1";
                        location = new Vector2(150, 150);
                        if (!p1Alive)
                        {
                            dead = "Lost";
                            deadLocation = new Vector2(150, 200);
                        }

                        break;
                    case PlayerIndex.Two: 
                        name = "Player 2";
                        location = new Vector2(1130, 150);
                        if (!p2Alive)
                        {
                            dead = "Lost";
                            deadLocation = new Vector2(1130, 200);
                        }
                        break;
                    case PlayerIndex.Three: 
                        name = "Player 3";
                        location = new Vector2(150, 520);
                        if (!p3Alive)
                        {
                            dead = "Lost";
                            deadLocation = new Vector2(150, 570);
                        }
                        break;
                    case PlayerIndex.Four: 
                        name = "Player 4";
                        location = new Vector2(1130, 520);
                        if (!p4Alive)
                        {
                            dead = "Lost";
                            deadLocation = new Vector2(1130, 570);
                        }
                        break;
                    default: name = "a";
                        location = new Vector2(150, 150); 
                        deadLocation = new Vector2(150, 200);
                        break;
                }

                Vector2 stringSize = GameContent.fonts["defaultfont"].MeasureString(name);
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], name, location-(stringSize/2), cWhite);

                if (dead != "")
                {
                    Vector2 stringSize2 = GameContent.fonts["defaultfont"].MeasureString(dead);
                    spriteBatch.DrawString(GameContent.fonts["defaultfont"], dead, deadLocation - (stringSize2 / 2), cWhite); 
                }
            }
        }

        public void drawGameOver(SpriteBatch spriteBatch)
        {
            memoryGameOver.Color = cWhite;
            memoryGameOver.Draw(spriteBatch);
        }

        public void drawResults(SpriteBatch spriteBatch)
        {
            // The text depends on the outcome of the last turn, set in pass() or lose().
            switch (currentResults)
            { 
                case roundStatus.success: drawCenteredText(spriteBatch, "Success!");
                    break;
                case roundStatus.failure: drawCenteredText(spriteBatch, "Failure!");
                    break;
            }
        }

        public void drawCorrectButton(SpriteBatch spriteBatch)
        {
            // Uses the same pad colors as playback and the main menu, so a correct press looks
            // like the pad shown earlier.
            switch (theCorrectButton)
            {
                case memoryButton.left: left.Color = cBlue;
                    break;
                case memoryButton.right: right.Color = cRed;
                    break;
                case memoryButton.up: up.Color = cYellow;
                    break;
                case memoryButton.down: down.Color = cGreen;
                    break;
            }
        }

        public void drawPlayerDisplay(SpriteBatch spriteBatch)
        {
            // Converting the enum to a string gives its member name, such as One, drawn in red.
            drawCenteredText(spriteBatch, ""+currentPlayer, cRed);
        }

        public void drawPattern(SpriteBatch spriteBatch)
        {
            // During the gap currentButton is none, so no case matches and all pads stay grey.
            switch (currentButton)
            {
                case memoryButton.left: left.Color = cBlue;
                    break;
                case memoryButton.right: right.Color = cRed;
                    break;
                case memoryButton.up: up.Color = cYellow;
                    break;
                case memoryButton.down: down.Color = cGreen;
                    break;
            }
        }

        public void drawSetupAndDisplay(SpriteBatch spriteBatch)
        {
            drawCenteredText(spriteBatch, "Level " + level);
            up.Color = cGrey;
            down.Color = cGrey;
            left.Color = cGrey;
            right.Color = cGrey;
        }

        public void drawCenteredText(SpriteBatch spriteBatch, string str)
        {
            // Centers the text on (640, 360) by subtracting half its measured width and height;
            // the overload below does the same with a given color.
            Vector2 stringSize = GameContent.fonts["defaultfont"].MeasureString(str);
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], str, new Vector2(640 - (stringSize.X / 2), 360 - (stringSize.Y / 2)), cWhite);
        }

        public void drawCenteredText(SpriteBatch spriteBatch, string str, Color aColor)
        {
            Vector2 stringSize = GameContent.fonts["defaultfont"].MeasureString(str);
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], str, new Vector2(640 - (stringSize.X / 2), 360 - (stringSize.Y / 2)), aColor);
        }

        public void drawPlayerEntry(SpriteBatch spriteBatch, PlayerIndex playerNum)
        {
            string playerString;
            Vector2 playerLocation;

            // Ready labels use the same corner columns as drawPlayers() and are centered on their
            // points the same way.
            switch (playerNum)
            {
                case PlayerIndex.One: playerString = "Player 1 Ready";
                                      playerLocation = new Vector2(150, 150);
                     break;
                case PlayerIndex.Two: playerString = "Player 2 Ready";
                                      playerLocation = new Vector2(1130, 150);
                                      break;
                case PlayerIndex.Three: playerString = "Player 3 Ready";
                                        playerLocation = new Vector2(150, 570);
                                        break;
                case PlayerIndex.Four: playerString = "Player 4 Ready";
                                       playerLocation = new Vector2(1130, 570);
                                        break;
                default: playerString = "a";
                                        playerLocation = new Vector2(150, 150);
                                        break;
            }

            Vector2 stringSize = GameContent.fonts["defaultfont"].MeasureString(playerString);
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], playerString, playerLocation - (stringSize / 2), cWhite);

        }

        public void drawMainMenu(SpriteBatch spriteBatch)
        {

            // On the menu every pad shows its color as a legend, and each joined pad gets a Ready
            // label; the start image is drawn after the labels.
            memoryStart.Color = cWhite;

            up.Color = cYellow;
            down.Color = cGreen;
            left.Color = cBlue;
            right.Color = cRed;

            foreach (PlayerIndex plyr in players)
            {
                drawPlayerEntry(spriteBatch, plyr);
            }

            memoryStart.Draw(spriteBatch);
        

        }



    }
}

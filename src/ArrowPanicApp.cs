/*
 * Runs the Arrow Panic game inside App's fade and pause-overlay framework. update calls appUpdate
 * first, then runs player select, a round, or the results screen depending on started and
 * gameOver, then draws, and appUpdateOverlay puts the pause menu on top. During a round, blocks
 * spawn from a screen edge each time a timer fires and turn when they cross arrows that players
 * place with the face buttons; gameBlock.move scores them when they reach a corner base, and
 * treasure can also be grabbed by touching it. The players and gameBlocks lists are shared by the
 * update and draw methods. The static sound helpers let block code play effects through the class
 * once loadContent has filled the sound fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections;

namespace _360MegaAppPackHD {
    /// <summary>
    /// Players are known by ID 1 to 4, and the ID fixes the gamepad, the colour and the corner: 1
    /// is red at top left, 2 blue at top right, 3 green at bottom left and 4 purple at bottom
    /// right.
    /// </summary>
    class ArrowPanicApp : App {
        /// <summary>
        /// Copies of named colours whose alpha follows App's alphaValue; draw rebuilds them every
        /// frame before any drawing helper reads them.
        /// </summary>
        private Color whiteC;
        private Color blackC;
        private Color redC;
        private Color blueC;
        private Color greenC;
        private Color purpleC;

        private Sprite blackBG;
        private Sprite cover;
        private Sprite titleScreen;
        private Sprite instructions;

        /// <summary>
        /// Player ID set by gameCheck when a round ends; it is only reassigned while some player is
        /// still alive.
        /// </summary>
        private int winner;

        /// <summary>
        /// Static so gameBlock.move can call the play helpers through the class; they hold whatever
        /// the latest loadContent call assigned and are null until an ArrowPanicApp has been built.
        /// </summary>
        private static SoundEffect cashIn1, cashIn2, cashIn3, cashIn4;
        private static SoundEffect explosion1, explosion2, explosion3, explosion4;
        private static SoundEffect pickUp1, pickUp2, pickUp3, pickUp4;
        /// <summary>
        /// place4 is kept apart as cantPlace, the refusal sound, so playPlace chooses among three
        /// placement sounds only.
        /// </summary>
        private static SoundEffect place1, place2, place3, cantPlace;
        private static SoundEffect remove1, remove2, remove3, remove4;
        
        Random random;

        Texture2D background;
        Texture2D playerBase;
        Texture2D arrowBlock;
        Texture2D bombBlock;
        Texture2D treasureBlock;
    
        Texture2D playerBlock;

        /// <summary>
        /// Holds player objects in join order, not ID order, so every loop finds a player's pad,
        /// colour and corner through getPlayerID.
        /// </summary>
        ArrayList players;
        /// <summary>
        /// Holds bomb and treasure blocks. startGame creates it, so it stays null before the first
        /// round, and only code reached while started is true touches it.
        /// </summary>
        ArrayList gameBlocks;
        
        /// <summary>
        /// started switches between player select and a round, and gameOver switches between a
        /// round and the results screen; inInstructions only matters while started is false.
        /// </summary>
        bool started;
        bool inInstructions;
        /// <summary>
        /// Guard flags that let a held A add each pad's player only once; pressing B on that pad
        /// clears the flag again.
        /// </summary>
        bool p1Added;
        bool p2Added;
        bool p3Added;
        bool p4Added;
        bool gameOver;

        /// <summary>
        /// Counts down the gap between block spawns; a new timer replaces it after each spawn.
        /// </summary>
        gameTimer blockTimer;

        SpriteFont textFont;
        SpriteFont textFontLarge;

        /// <summary>
        /// currentMenu is the pause menu that App's overlay code updates and draws while inMenu is
        /// set.
        /// </summary>
        public ArrowPanicApp() {
            currentMenu = new Menu(type.arrowpanic);
            titleScreen = new Sprite(GameContent.textures["title"], new Vector2(0, 0));
            instructions = new Sprite(GameContent.textures["instructions"], new Vector2(0, 0));

            blackBG = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            blackBG.Color = Color.Black;

            cover = new Sprite(GameContent.textures["cover"], new Vector2(0, 0));

            started = false;
            players = new ArrayList();
            p1Added = false;
            p2Added = false;
            p3Added = false;
            p4Added = false;
            inInstructions = false;
            gameOver = false;

            random = new Random();

            // loadContent has to run here because draw and the static play helpers depend on the
            // fonts, textures and sounds it assigns.
            loadContent();
        }

        /// <summary>
        /// Copies shared assets from GameContent by key. Because the sound fields are static, every
        /// new instance assigns them again.
        /// </summary>
        public void loadContent() {
            background = GameContent.textures["background"];

            playerBlock = GameContent.textures["playerblock"];
            arrowBlock = GameContent.textures["arrowblock"];
            playerBase = GameContent.textures["playerbase"];
            bombBlock = GameContent.textures["hazardblock"];
            treasureBlock = GameContent.textures["moneyblock"];
            
            textFont = GameContent.fonts["apfont"];
            textFontLarge = GameContent.fonts["apfontlarge"];

            cashIn1 = GameContent.soundEffects["cashin1"];
            cashIn2 = GameContent.soundEffects["cashin2"];
            cashIn3 = GameContent.soundEffects["cashin3"];
            cashIn4 = GameContent.soundEffects["cashin4"];
            explosion1 = GameContent.soundEffects["explosion1"];
            explosion2 = GameContent.soundEffects["explosion2"];
            explosion3 = GameContent.soundEffects["explosion3"];
            explosion4 = GameContent.soundEffects["explosion4"];
            pickUp1 = GameContent.soundEffects["pickup1"];
            pickUp2 = GameContent.soundEffects["pickup2"];
            pickUp3 = GameContent.soundEffects["pickup3"];
            pickUp4 = GameContent.soundEffects["pickup4"];
            place1 = GameContent.soundEffects["place1"];
            place2 = GameContent.soundEffects["place2"];
            place3 = GameContent.soundEffects["place3"];
            cantPlace = GameContent.soundEffects["place4"];
            remove1 = GameContent.soundEffects["remove1"];
            remove2 = GameContent.soundEffects["remove2"];
            remove3 = GameContent.soundEffects["remove3"];
            remove4 = GameContent.soundEffects["remove4"];
        }

        /// <summary>
        /// Returns to player select with nobody joined and the title image showing. gameBlocks and
        /// blockTimer are left as they are, because startGame builds new ones when the next round
        /// begins.
        /// </summary>
        public void reset() {
            titleScreen = new Sprite(GameContent.textures["title"], new Vector2(0, 0));
            instructions = new Sprite(GameContent.textures["instructions"], new Vector2(0, 0));

            blackBG = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            blackBG.Color = Color.Black;

            cover = new Sprite(GameContent.textures["cover"], new Vector2(0, 0));

            started = false;
            players = new ArrayList();
            p1Added = false;
            p2Added = false;
            p3Added = false;
            p4Added = false;
            inInstructions = false;
            gameOver = false;

            random = new Random();
        }

        /// <summary>
        /// Runs once per frame. appUpdate comes first so the fade and pause state are current. Game
        /// logic only runs while neither the pause overlay nor an app fade is active, but draw and
        /// appUpdateOverlay run on every frame, so the game stays visible during fades and under
        /// the overlay.
        /// </summary>
        public void update(GameTime gameTime, SpriteBatch spriteBatch) {
            appUpdate(gameTime, spriteBatch);

            if (!inMenu && !inFade) {
                // A return request starts App's fade-out; when alphaValue reaches 0, appUpdate
                // sets complete.
                if (Settings.menuReturnRequested) {
                    Settings.menuReturnRequested = false;

                    inMenu = false;
                    fadeStatus = status.fadingOut;
                    inFade = true;
                } else {
                    if (!started) {
                        updateMainMenu();
                    } else {
                        // While a reset is pending, the round does not advance on this frame; the
                        // reset itself is handled below.
                        if (!Settings.apResetRequested) {
                            if (!gameOver) {                            
                                gameCheck();
                                updateBlockCreation(gameTime);
                                updateBlocks(gameTime);
                                respondToPlayerInput(gameTime);
                            } else {
                                updateGameOver();
                            }
                        } else {
                            updatePreGame();
                        }
                    }
                }
            }

            // This sits outside the pause check, so it also runs while inMenu is set. Setting
            // menuFaderStatus to fadingOut lets appUpdate fade the overlay back down, and reset
            // sends everyone back to player select.
            if (Settings.apResetRequested) {
                menuFaderStatus = status.fadingOut;
                reset();
                Settings.apResetRequested = false;
            }

            // draw must come before appUpdateOverlay so the black overlay and the pause menu cover
            // the game.
            draw(gameTime, spriteBatch);

            appUpdateOverlay(gameTime, spriteBatch);
        }

        /// <summary>
        /// A fresh press of Back on any pad leaves the results screen for player select. Every
        /// player is dropped, so each must join again with A.
        /// </summary>
        private void updateGameOver() {
            if (GameInfo.getCurrentInput(PlayerIndex.One).back && !GameInfo.getPreviousInput(PlayerIndex.One).back || GameInfo.getCurrentInput(PlayerIndex.Two).back && !GameInfo.getPreviousInput(PlayerIndex.Two).back || GameInfo.getCurrentInput(PlayerIndex.Three).back && !GameInfo.getPreviousInput(PlayerIndex.Three).back || GameInfo.getCurrentInput(PlayerIndex.Four).back && !GameInfo.getPreviousInput(PlayerIndex.Four).back) {
                started = false;
                players = new ArrayList();
                p1Added = false;
                p2Added = false;
                p3Added = false;
                p4Added = false;
                gameOver = false;

                random = new Random();
            }
        }

        /// <summary>
        /// Called before blocks move on each round frame, so it judges deaths from earlier frames.
        /// Example: with three players and two dead, 3 - 2 = 1 passes the first test, the round
        /// ends, and the loop below makes the survivor the winner. If nobody is alive, winner keeps
        /// its earlier value.
        /// </summary>
        private void gameCheck() {
            int playerCount = players.Count;
            int deadCount = 0;

            foreach (player p in players) {
                if (!p.isAlive()) {
                    deadCount++;
                }
            }

            // The game ends when one or none of two or more players survives, or when a single
            // registered player has died.
            if (playerCount - deadCount <= 1 && playerCount != 1 || playerCount == 1 && deadCount == 1) {
                gameOver = true;

                foreach (player p in players) {
                    if (p.isAlive()) {
                        winner = p.getPlayerID();
                    }
                }
            }
        }

        /// <summary>
        /// Player select screen. Toggling and starting use edge-detected presses from GameInfo, but
        /// joining and leaving read the raw pad state, so they act on every frame a button is held.
        /// </summary>
        private void updateMainMenu() {
            // A fresh Back on any pad switches between the title and instructions images; joining
            // and starting are ignored while the instructions show.
            if (GameInfo.getCurrentInput(PlayerIndex.One).back && !GameInfo.getPreviousInput(PlayerIndex.One).back || GameInfo.getCurrentInput(PlayerIndex.Two).back && !GameInfo.getPreviousInput(PlayerIndex.Two).back || GameInfo.getCurrentInput(PlayerIndex.Three).back && !GameInfo.getPreviousInput(PlayerIndex.Three).back || GameInfo.getCurrentInput(PlayerIndex.Four).back && !GameInfo.getPreviousInput(PlayerIndex.Four).back) {
                if (inInstructions)
                    inInstructions = false;
                else
                    inInstructions = true;
            }

            if (!inInstructions) {
                // A fresh X on any pad starts the round, but only when at least two players have
                // joined.
                if ((GameInfo.getCurrentInput(PlayerIndex.One).x && !GameInfo.getPreviousInput(PlayerIndex.One).x || GameInfo.getCurrentInput(PlayerIndex.Two).x && !GameInfo.getPreviousInput(PlayerIndex.Two).x || GameInfo.getCurrentInput(PlayerIndex.Three).x && !GameInfo.getPreviousInput(PlayerIndex.Three).x || GameInfo.getCurrentInput(PlayerIndex.Four).x && !GameInfo.getPreviousInput(PlayerIndex.Four).x) && players.Count > 1) {
                    started = true;
                    startGame();
                } else {
                    // This else branch is only reached on a fresh X press when fewer than two
                    // players have joined, so the refusal sound plays in that case.
                    if (GameInfo.getCurrentInput(PlayerIndex.One).x && !GameInfo.getPreviousInput(PlayerIndex.One).x || GameInfo.getCurrentInput(PlayerIndex.Two).x && !GameInfo.getPreviousInput(PlayerIndex.Two).x || GameInfo.getCurrentInput(PlayerIndex.Three).x && !GameInfo.getPreviousInput(PlayerIndex.Three).x || GameInfo.getCurrentInput(PlayerIndex.Four).x && !GameInfo.getPreviousInput(PlayerIndex.Four).x && players.Count <= 1) {
                        cantPlace.Play();
                    }

                    // If A and B are both held on one pad in the same frame, the player is added
                    // here and then removed again below.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed && !p1Added) {
                        players.Add(new player(1));
                        p1Added = true;
                    }

                    if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed && !p2Added) {
                        players.Add(new player(2));
                        p2Added = true;
                    }

                    if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed && !p3Added) {
                        players.Add(new player(3));
                        p3Added = true;
                    }

                    if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed && !p4Added) {
                        players.Add(new player(4));
                        p4Added = true;
                    }

                    if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed) {
                        // Walks the list backwards so that removing an entry does not shift the
                        // entries still to be checked.
                        for (int i = players.Count - 1; i >= 0; i--) {
                            if (((player)players[i]).getPlayerID() == 1)
                                players.Remove(players[i]);
                        }
                        p1Added = false;
                    }

                    if (GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed) {
                        for (int i = players.Count - 1; i >= 0; i--) {
                            if (((player)players[i]).getPlayerID() == 2)
                                players.Remove(players[i]);
                        }
                        p2Added = false;
                    }

                    if (GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed) {
                        for (int i = players.Count - 1; i >= 0; i--) {
                            if (((player)players[i]).getPlayerID() == 3)
                                players.Remove(players[i]);
                        }
                        p3Added = false;
                    }

                    if (GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed) {
                        for (int i = players.Count - 1; i >= 0; i--) {
                            if (((player)players[i]).getPlayerID() == 4)
                                players.Remove(players[i]);
                        }
                        p4Added = false;
                    }
                }
            }
        }

        /// <summary>
        /// First hands touched treasure to players, then prunes and moves blocks. The arrows of
        /// every player go into one list, because a block turns on any arrow no matter who placed
        /// it.
        /// </summary>
        private void updateBlocks(GameTime gameTime) {
            ArrayList arrows = new ArrayList();

            foreach (player p in players) {
                arrows.AddRange(p.getArrows());
            }

            foreach (gameBlock gb in gameBlocks) {
                ArrayList collidedPlayers = new ArrayList();

                foreach (player p in players) {
                    if (p.isAlive()) {
                        int pX = p.getX(), pY = p.getY();

                        if (gb is treasure) {
                            int gbX = gb.getX(), gbY = gb.getY();

                            // A player touches a treasure when the treasure's centre lies strictly
                            // inside the player's 80x80 square. Example: a player at (100, 100)
                            // and a treasure at (120, 130) give a centre of (160, 170), which is
                            // inside 100 to 180 on both axes, so the player is caught.
                            if (pX + 80 > gbX + 40 && pX < gbX + 40 && pY + 80 > gbY + 40 && pY < gbY + 40) {
                                collidedPlayers.Add(p);
                            }
                        }
                    }
                }

                if (collidedPlayers.Count != 0) {
                    treasure t = (treasure)gb;
                    // When several players touch the same treasure, one of them is picked at
                    // random to receive it. Next's upper bound is exclusive, so every index from 0
                    // to Count - 1 can be picked.
                    int victim = random.Next(0, collidedPlayers.Count);
                    ((player)collidedPlayers[victim]).pickupGold(t.getValue());
                    // Marking the treasure destroyed lets the removal loop below drop it on this
                    // same frame.
                    t.destroy();
                    playPickUp();
                }
            }

            // Runs backwards so Remove does not shift blocks not yet visited. A block is dropped
            // once it is destroyed or lies wholly more than a pixel off screen. Fresh spawns
            // survive this test: at x = -80 or y = -80 the far edge is 0, and 1280 or 720 sit
            // exactly on the limit.
            for (int i = gameBlocks.Count - 1; i >= 0; i--) {
                gameBlock gb = (gameBlock)gameBlocks[i];
                bool update = true;

                if (gb.isDestroyed()) {
                    gameBlocks.Remove(gb);
                    update = false;
                }

                if (gb.getX() + 80 < -1 || gb.getX() > 1281 || gb.getY() + 80 < -1 || gb.getY() > 721) {
                    gameBlocks.Remove(gb);
                    update = false;
                }

                // move turns the block on arrows and may score it in a base, so any block it
                // destroys is removed on the next call.
                if (update)
                    gb.move(players, arrows, gameTime);
            }
        }

        /// <summary>
        /// Called once when a round starts, with a fresh block list and a new spawn timer.
        /// </summary>
        private void startGame() {
            gameBlocks = new ArrayList();

            blockTimer = new gameTimer(1000);
            blockTimer.start();
        }

        private void updatePreGame() {

        }

        /// <summary>
        /// Spawns one block each time blockTimer triggers. On the frame it triggers, the timer is
        /// replaced rather than advanced.
        /// </summary>
        private void updateBlockCreation(GameTime gameTime) {
            if (blockTimer.hasTriggered()) {
                int spawnSide = 0;
                // Next's upper bound is exclusive, so this gives 1 to 4, one per screen edge.
                // Spawn points sit one block outside the edge and centred on it: y=320 puts the
                // centre at 360, and x=600 puts it at 640. direction is the block's starting
                // direction, in gameBlock's numbering.
                spawnSide = random.Next(1, 5);
                int x = 0;
                int y = 0;
                int direction = 0;
                switch (spawnSide) {
                    case 1:
                        x = 1280;
                        y = 320;
                        direction = 3;
                        break;
                    case 2:
                        x = 600;
                        y = -80;
                        direction = 2;
                        break;
                    case 3:
                        x = -80;
                        y = 320;
                        direction = 1;
                        break;
                    case 4:
                        x = 600;
                        y = 720;
                        direction = 4;
                        break;
                }

                // Next(1, 3) yields 1 or 2 with equal odds: 1 makes a bomb and 2 makes a treasure.
                int blockType = 1;
                blockType = random.Next(1, 3);

                // Count <= 100 allows up to 101 blocks at once. When the list is full the spawn is
                // skipped, but the timer still restarts.
                if (gameBlocks.Count <= 100) {
                    if (blockType == 1)
                        gameBlocks.Add(new bomb(x, y, direction));

                    if (blockType == 2)
                        gameBlocks.Add(new treasure(x, y, direction));
                }

                blockTimer = new gameTimer(1000);
                blockTimer.start();
            } else {
                blockTimer.update(gameTime.ElapsedGameTime.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Handles movement, arrow placement and arrow removal for each living player. The pad
        /// comes from the player's ID, so the player with ID 3 is always driven by the third
        /// gamepad.
        /// </summary>
        private void respondToPlayerInput(GameTime gameTime) {
            foreach (player p in players) {
                if (p.isAlive()) {
                    GamePadState gamePadState = new GamePadState();
                    PlayerIndex playerIndex = PlayerIndex.One;

                    switch (p.getPlayerID()) {
                        case 1:
                            gamePadState = GamePad.GetState(PlayerIndex.One);
                            playerIndex = PlayerIndex.One;
                            break;
                        case 2:
                            gamePadState = GamePad.GetState(PlayerIndex.Two);
                            playerIndex = PlayerIndex.Two;
                            break;
                        case 3:
                            gamePadState = GamePad.GetState(PlayerIndex.Three);
                            playerIndex = PlayerIndex.Three;
                            break;
                        case 4:
                            gamePadState = GamePad.GetState(PlayerIndex.Four);
                            playerIndex = PlayerIndex.Four;
                            break;
                    }

                    // Stick Y is negated because the stick reports up as positive, while screen y
                    // grows downward.
                    p.move(gamePadState.ThumbSticks.Left.X, gamePadState.ThumbSticks.Left.Y * -1, gameBlocks, gameTime);

                    // Any fresh face-button press asks to place an arrow. The direction is read
                    // below from the buttons held in the raw pad state.
                    if (GameInfo.getCurrentInput(playerIndex).a && !GameInfo.getPreviousInput(playerIndex).a || GameInfo.getCurrentInput(playerIndex).b && !GameInfo.getPreviousInput(playerIndex).b || GameInfo.getCurrentInput(playerIndex).x && !GameInfo.getPreviousInput(playerIndex).x || GameInfo.getCurrentInput(playerIndex).y && !GameInfo.getPreviousInput(playerIndex).y) {
                        bool place = true;

                        ArrayList arrows = new ArrayList();

                        foreach (player p2 in players) {
                            arrows.AddRange(p2.getArrows());
                        }

                        // Placement is refused if the player's square overlaps any existing
                        // arrow's 80x80 square, so arrows placed this way never overlap one
                        // another.
                        foreach (arrow a in arrows) {
                            int aX = a.getX(), aY = a.getY();

                            if (p.getX() + 80 > aX && p.getX() < aX + 80 && p.getY() + 80 > aY && p.getY() < aY + 80) {
                                place = false;
                            }
                        }

                        int pX = p.getX(), pY = p.getY();

                        // The four tests match the 400x200 corner bases drawn by drawBases: a
                        // square that touches a base refuses placement. Example: a player at (350,
                        // 150) is refused by the first test, while one at (330, 210) passes all
                        // four.
                        if (pX < 400 && pY < 200 || pX + 80 > 880 && pY < 200 || pX < 400 && pY + 80 > 520 || pX + 80 > 880 && pY + 80 > 520) {
                            place = false;
                        }

                        // Placing costs 10 gold. If several face buttons are held, A wins, then B,
                        // X and Y. Through arrow.getDirection the rotations become block
                        // directions: A gives pi/2 (down), B gives 0 (right), X gives pi (left)
                        // and Y gives 3pi/2 (up).
                        if (place && p.getGold() >= 10) {
                            if (gamePadState.Buttons.A == ButtonState.Pressed) {
                                p.addArrow(new arrow(p.getX(), p.getY(), ((float)Math.PI / 2)));
                            } else if (gamePadState.Buttons.B == ButtonState.Pressed) {
                                p.addArrow(new arrow(p.getX(), p.getY(), 0));
                            } else if (gamePadState.Buttons.X == ButtonState.Pressed) {
                                p.addArrow(new arrow(p.getX(), p.getY(), (float)Math.PI));
                            } else if (gamePadState.Buttons.Y == ButtonState.Pressed) {
                                p.addArrow(new arrow(p.getX(), p.getY(), ((float)Math.PI * 1.5f)));
                            }
                            p.spendGold(10);
                            playPlace();
                        } else {
                            cantPlace.Play();
                        }
                    }

                    // The trigger is read while held, not as a fresh press, so holding it removes
                    // one arrow per frame while an arrow is in reach and the player has at least
                    // 15 gold. Any player's arrow can be removed. An arrow is in reach when its
                    // corner is less than 40 pixels from the player's corner on both axes.
                    if (gamePadState.Triggers.Left > 0.5 && p.getGold() >= 15) {
                        foreach (player p2 in players) {
                            foreach (arrow a in p2.getArrows()) {
                                int aX = a.getX(), aY = a.getY();

                                if (p.getX() + 40 > aX && p.getX() < aX + 40 && p.getY() + 40 > aY && p.getY() < aY + 40) {
                                    p2.getArrows().Remove(a);
                                    p.spendGold(15);
                                    playRemove();
                                    // Returning at once stops enumerating the arrow list that was
                                    // just changed. It also skips input for every later player in
                                    // the list on this frame.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the tinted colours first, because every drawing helper reads them; this is how
        /// the whole game fades with App's alphaValue. blackBG is drawn first as the backdrop for
        /// every screen.
        /// </summary>
        public void draw(GameTime gameTime, SpriteBatch spriteBatch) {
            whiteC = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            blackC = new Color((byte)0, (byte)0, (byte)0, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            redC = new Color(Color.Red.R, Color.Red.G, Color.Red.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            blueC = new Color(Color.Blue.R, Color.Blue.G, Color.Blue.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            greenC = new Color(Color.Green.R, Color.Green.G, Color.Green.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            purpleC = new Color(Color.Purple.R, Color.Purple.G, Color.Purple.B, (byte)MathHelper.Clamp(alphaValue, 0, 255));

            blackBG.Draw(spriteBatch);

            if (started) {
                if (!gameOver) {
                    spriteBatch.Draw(background, new Vector2(0, 0), whiteC);

                    drawBases(spriteBatch);
                    drawArrows(spriteBatch);
                    drawBlocks(spriteBatch);
                    drawPlayers(spriteBatch);
                    drawText(spriteBatch);

                    // The cover is drawn last in the round, after players and text.
                    cover.Color = whiteC;
                    cover.Draw(spriteBatch);
                } else {
                    drawGameOver(spriteBatch);
                }
            } else {
                drawMainMenu(spriteBatch);
            }
        }

        /// <summary>
        /// A winner outside 1 to 4 leaves the block white. Each string is centred by subtracting
        /// half its measured size from the target point, here (640, 360) and (640, 480).
        /// </summary>
        private void drawGameOver(SpriteBatch spriteBatch) {
            Color col = whiteC;
            switch (winner) {
                case 1:
                    col = redC;
                    break;
                case 2:
                    col = blueC;
                    break;
                case 3:
                    col = greenC;
                    break;
                case 4:
                    col = purpleC;
                    break;
            }

            spriteBatch.Draw(playerBlock, new Vector2(600f, 240f), col);

            string str = "Player " + winner + " wins!";
            Vector2 v2 = textFontLarge.MeasureString(str);
            spriteBatch.DrawString(textFontLarge, str, new Vector2(640f - v2.X / 2f, 360f - v2.Y / 2f), whiteC);

            Vector2 d2 = textFont.MeasureString("Press Back to return to player select.");
            spriteBatch.DrawString(textFont, "Press Back to return to player select.", new Vector2(640f - d2.X / 2f, 480f - d2.Y / 2f), whiteC);
        }

        /// <summary>
        /// Each Ready label is centred 150 pixels in from its player's corner: player 1 at (150,
        /// 150), 2 at (1130, 150), 3 at (150, 570) and 4 at (1130, 570).
        /// </summary>
        private void drawMainMenu(SpriteBatch spriteBatch) {
            if (!inInstructions) {
                titleScreen.Color = whiteC;
                titleScreen.Draw(spriteBatch);

                if (p1Added) {
                    Vector2 v2 = textFont.MeasureString("Player 1 Ready");
                    spriteBatch.DrawString(textFont, "Player 1 Ready", new Vector2(150f - v2.X / 2, 150f - v2.Y / 2), whiteC);
                }

                if (p2Added) {
                    Vector2 v2 = textFont.MeasureString("Player 2 Ready");
                    spriteBatch.DrawString(textFont, "Player 2 Ready", new Vector2(1280f - 150f - v2.X / 2, 150f - v2.Y / 2), whiteC);
                }

                if (p3Added) {
                    Vector2 v2 = textFont.MeasureString("Player 3 Ready");
                    spriteBatch.DrawString(textFont, "Player 3 Ready", new Vector2(150f - v2.X / 2, 720f - 150f - v2.Y / 2), whiteC);
                }

                if (p4Added) {
                    Vector2 v2 = textFont.MeasureString("Player 4 Ready");
                    spriteBatch.DrawString(textFont, "Player 4 Ready", new Vector2(1280f - 150f - v2.X / 2, 720f - 150f - v2.Y / 2), whiteC);
                }
            } else {
                instructions.Color = whiteC;
                instructions.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// These are the same corner rectangles that respondToPlayerInput keeps arrows out of and
        /// that gameBlock.move scores blocks in.
        /// </summary>
        private void drawBases(SpriteBatch spriteBatch) {
            spriteBatch.Draw(playerBase, new Rectangle(0, 0, 400, 200), redC);
            spriteBatch.Draw(playerBase, new Rectangle(880, 0, 400, 200), blueC);
            spriteBatch.Draw(playerBase, new Rectangle(0, 520, 400, 200), greenC);
            spriteBatch.Draw(playerBase, new Rectangle(880, 520, 400, 200), purpleC);
        }

        /// <summary>
        /// Carried treasure from getPickedUpGold is printed on the block when it is not zero,
        /// centred 40 pixels in from the block's corner on each axis.
        /// </summary>
        private void drawPlayers(SpriteBatch spriteBatch) {
            foreach (player p in players) {
                if (p.isAlive()) {
                    switch (p.getPlayerID()) {
                        case 1:
                            if (p.getPickedUpGold() == 0)
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), redC);
                            else {
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), redC);

                                Vector2 d = textFont.MeasureString("$" + p.getPickedUpGold());
                                spriteBatch.DrawString(textFont, "$" + p.getPickedUpGold(), new Vector2(p.getX() + 40 - d.X / 2, p.getY() + 40 - d.Y / 2), whiteC);
                            }
                            break;
                        case 2:
                            if (p.getPickedUpGold() == 0)
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), blueC);
                            else {
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), blueC);

                                Vector2 d = textFont.MeasureString("$" + p.getPickedUpGold());
                                spriteBatch.DrawString(textFont, "$" + p.getPickedUpGold(), new Vector2(p.getX() + 40 - d.X / 2, p.getY() + 40 - d.Y / 2), whiteC);
                            }
                            break;
                        case 3:
                            if (p.getPickedUpGold() == 0)
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), greenC);
                            else {
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), greenC);

                                Vector2 d = textFont.MeasureString("$" + p.getPickedUpGold());
                                spriteBatch.DrawString(textFont, "$" + p.getPickedUpGold(), new Vector2(p.getX() + 40 - d.X / 2, p.getY() + 40 - d.Y / 2), whiteC);
                            }
                            break;
                        case 4:
                            if (p.getPickedUpGold() == 0)
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), purpleC);
                            else {
                                spriteBatch.Draw(playerBlock, new Rectangle(p.getX(), p.getY(), 80, 80), purpleC);

                                Vector2 d = textFont.MeasureString("$" + p.getPickedUpGold());
                                spriteBatch.DrawString(textFont, "$" + p.getPickedUpGold(), new Vector2(p.getX() + 40 - d.X / 2, p.getY() + 40 - d.Y / 2), whiteC);
                            }
                            break;
                    }
                }
            }
        }

        private void drawBlocks(SpriteBatch spriteBatch) {
            foreach (gameBlock gb in gameBlocks) {
                if (gb is bomb)
                    spriteBatch.Draw(bombBlock, new Rectangle(gb.getX(), gb.getY(), 80, 80), whiteC);
                if (gb is treasure)
                    spriteBatch.Draw(treasureBlock, new Rectangle(gb.getX(), gb.getY(), 80, 80), whiteC);
            }
        }

        /// <summary>
        /// The rectangle is moved 40 pixels along each axis to offset the (40, 40) origin the arrow
        /// rotates about.
        /// </summary>
        private void drawArrows(SpriteBatch spriteBatch) {
            foreach (player p in players) {
                foreach (arrow a in p.getArrows()) {
                    spriteBatch.Draw(arrowBlock, new Rectangle(a.getX() + 40, a.getY() + 40, 80, 80), null, whiteC, a.getRotation(), new Vector2(40, 40), SpriteEffects.None, 0f);
                }
            }
        }

        /// <summary>
        /// Each player's text is centred on their base: (200, 100), (1080, 100), (200, 620) and
        /// (1080, 620) are the middles of the 400x200 corner rectangles. Gold is drawn 20 pixels
        /// above that point and HP 20 pixels below it; a dead player gets You Lose there instead.
        /// </summary>
        private void drawText(SpriteBatch spriteBatch) {
            foreach (player p in players) {
                int posX = 0,
                    posY = 0;

                switch (p.getPlayerID()) {
                    case 1:
                        posX = 200;
                        posY = 100;
                        break;
                    case 2:
                        posX = 1080;
                        posY = 100;
                        break;
                    case 3:
                        posX = 200;
                        posY = 620;
                        break;
                    case 4:
                        posX = 1080;
                        posY = 620;
                        break;
                }

                if (p.isAlive()) {
                    Vector2 size = textFontLarge.MeasureString("$" + p.getGold());
                    Vector2 size2 = textFontLarge.MeasureString(p.getHealth() + "HP");
                    spriteBatch.DrawString(textFontLarge, "$" + p.getGold(), new Vector2(posX - size.X / 2, posY - size.Y / 2 - 20), whiteC);
                    spriteBatch.DrawString(textFontLarge, p.getHealth() + "HP", new Vector2(posX - size2.X / 2, posY - size2.Y / 2 + 20), whiteC);
                } else {
                    Vector2 size = textFontLarge.MeasureString("You Lose");
                    spriteBatch.DrawString(textFontLarge, "You Lose", new Vector2(posX - size.X / 2, posY - size.Y / 2), whiteC);
                }
            }
        }

        /// <summary>
        /// Each play helper picks one variant with a new Random and plays it. Next(4) returns 0 to
        /// 3, so every case can be reached.
        /// </summary>
        public static void playCashIn() {
            Random rand = new Random();
            switch (rand.Next(4)) {
                case 0:
                    cashIn1.Play();
                    break;
                case 1:
                    cashIn2.Play();
                    break;
                case 2:
                    cashIn3.Play();
                    break;
                case 3:
                    cashIn4.Play();
                    break;
            }
        }

        public static void playExplosion() {
            Random rand = new Random();
            switch (rand.Next(4)) {
                case 0:
                    explosion1.Play();
                    break;
                case 1:
                    explosion2.Play();
                    break;
                case 2:
                    explosion3.Play();
                    break;
                case 3:
                    explosion4.Play();
                    break;
            }
        }

        public static void playPickUp() {
            Random rand = new Random();
            switch (rand.Next(4)) {
                case 0:
                    pickUp1.Play();
                    break;
                case 1:
                    pickUp2.Play();
                    break;
                case 2:
                    pickUp3.Play();
                    break;
                case 3:
                    pickUp4.Play();
                    break;
            }
        }

        /// <summary>
        /// Only three placement sounds are used, so Next(3) chooses among them.
        /// </summary>
        public static void playPlace() {
            Random rand = new Random();
            switch (rand.Next(3)) {
                case 0:
                    place1.Play();
                    break;
                case 1:
                    place2.Play();
                    break;
                case 2:
                    place3.Play();
                    break;
            }
        }

        public static void playRemove() {
            Random rand = new Random();
            switch (rand.Next(4)) {
                case 0:
                    remove1.Play();
                    break;
                case 1:
                    remove2.Play();
                    break;
                case 2:
                    remove3.Play();
                    break;
                case 3:
                    remove4.Play();
                    break;
            }
        }
    }
}

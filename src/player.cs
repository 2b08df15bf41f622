/*
 * Tracks one player of ArrowPanicApp: position, speed, banked and carried gold, base health, an
 * arrow list and a fire-ready flag. move shifts the player by xMove and yMove, scaled by speed and
 * frame time, and keeps it inside the arena border. When the player stands in its own corner zone
 * carrying gold, move banks that gold and plays the cash-in sound. Picked-up gold counts towards
 * gold only after it is banked.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections;

namespace _360MegaAppPackHD
{
    class player
    {
        int playerId;
        int x, y;
        /// <summary>
        /// Pixels per second, since move scales it by elapsed milliseconds over 1000.
        /// </summary>
        int speed;
        int gold;
        int baseHealth;
        /// <summary>
        /// Gold picked up but not yet banked; depositGold moves it into gold.
        /// </summary>
        int carriedGold;

        bool alive;

        /// <summary>
        /// Cleared and set again through setReadyForInput; the class itself only starts it true.
        /// </summary>
        bool readyForInput;

        ArrayList arrows;
        
        public player(int playerIdGiven)
        {
            // defines player position in relation to their player ids
            playerId = playerIdGiven;

            // Ids 1 to 4 start just outside their 400 by 200 corner zones; any other id leaves x
            // and y at 0.
            switch (playerId)
            {
                case 1:
                    x = 401;
                    y = 201;
                    break;
                case 2:
                    x = 799;
                    y = 201;
                    break;
                case 3:
                    x = 401;
                    y = 519;
                    break;
                case 4:
                    x = 799;
                    y = 519;
                    break;
            }

            speed = 350;        

            // create the array list of arrows
            arrows = new ArrayList();

            // will be switched to true after cooldown elapses, arrows fired off
            readyForInput = true;

            // start life with  $25 gold
            gold = 25;

            // set default base health, and default picked up gold
            baseHealth = 50;
            carriedGold = 0;

            alive = true;
        }

        public int getPlayerID()
        {
            return playerId;
        }
        public int getX()
        {
            return x;
        }
        public int getY()
        {
            return y;
        }

        public int getGold()
        {
            return gold;
        }

        public int getHealth()
        {
            return baseHealth;
        }

        public bool isAlive()
        {
            return alive;
        }

        // adding picked up gold
        public void pickupGold(int pickedGold)
        {
            carriedGold += pickedGold;
        }

        // stuff related to the launching of arrows
        public bool isReadyForInput()
        {
            return readyForInput;
        }

        public void setReadyForInput(bool readyForInputGiven)
        {
            readyForInput = readyForInputGiven;
        }

        public ArrayList getArrows()
        {
            // Returns the list itself, so callers' changes affect this player's arrows.
            return arrows;
        }

        public void addArrow(arrow arrowGiven)
        {
            arrows.Add(arrowGiven);
        }

        public int getPickedUpGold()
        {
            return carriedGold;
        }

        public void spendGold(int goldSpent)
        {
            gold -= goldSpent;
        }

        public void depositGold()
        {
            gold += carriedGold;
            carriedGold = 0;
        }

        public void addGold(int goldGot)
        {
            gold += goldGot;
        }

        public void speedUp(int speedSped)
        {
            speed += speedSped;
        }

        public void dealDamage(int damageDealt)
        {
            // alive only ever goes from true to false here; e.g. 50 health and two hits of 25 kill
            // the player.
            baseHealth -= damageDealt;
            if (baseHealth <= 0)
                alive = false;
        }

        public void setX(int xGiven)
        {
            x = xGiven;
        }

        public void setY(int yGiven)
        {
            y = yGiven;
        }

        public int getSpeed()
        {
            return speed;
        }

        public void move(double xMove, double yMove, ArrayList blockList, GameTime gameTime)
        {
            // speed * ms is integer-divided by 1000 before xMove scales it: at speed 350 and 16 ms
            // that is 5600/1000 = 5, so xMove 0.5 moves (int)2.5 = 2 pixels.
            x += (int)(xMove * (speed * (gameTime.ElapsedGameTime.Milliseconds) / 1000));
            y += (int)(yMove * (speed * (gameTime.ElapsedGameTime.Milliseconds) / 1000));

            // The bounds keep an 80-pixel player 51 pixels from every edge: x at most 1149 puts
            // its right side at 1229.
            if (x < 51)
                x = 51;
            if (x > 1280 - 131)
                x = 1280 - 131;
            if (y < 51)
                y = 51;
            if (y > 720 - 131)
                y = 720 - 131;

            // Each player banks only in its own 400 by 200 corner zone, with its whole 80-pixel
            // body inside; e.g. player 1 needs x at most 320 and y at most 120. Requiring carried
            // gold makes the sound play once per deposit, not on every frame spent in the zone.
            switch (playerId)
            {
                case 1:
                    if (x + 80 <= 400 && y + 80 <= 200)
                        if (carriedGold > 0)
                        {
                            depositGold();
                            ArrowPanicApp.playCashIn();
                        }
                    break;
                case 2:
                    if (x >= 1280 - 400 && y + 80 <= 200)
                        if (carriedGold > 0)
                        {
                            depositGold();
                            ArrowPanicApp.playCashIn();
                        }
                    break;
                case 3:
                    if (x + 80 <= 400 && y >= 720 - 200)
                        if (carriedGold > 0)
                        {
                            depositGold();
                            ArrowPanicApp.playCashIn();
                        }
                    break;
                case 4:
                    if (x >= 1280 - 400 && y >= 720 - 200)
                        if (carriedGold > 0)
                        {
                            depositGold();
                            ArrowPanicApp.playCashIn();
                        }
                    break;
            }
        }
    }
}

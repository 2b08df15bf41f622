using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections;
using System.Runtime.CompilerServices;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// An 80x80 block that moves in one of four directions: 1 right, 2 down, 3 left, 4 up. Arrows
    /// turn it, and it scores when it reaches a player's corner.
    /// </summary>
    class gameBlock
    {
        private int x; //x position
        private int y; //y position
        private int direction; //Direction gameBlock is moving
        private int velocity; //Velocity of gameBlock
        private bool destroyed;

        public gameBlock(int xGiven, int yGiven, int directionGiven) //Constructor
        {
            x = xGiven;
            y = yGiven;
            direction = directionGiven;
            // Measured in pixels per second.
            velocity = 250;
            destroyed = false;
        }

        public int getX() //Accessor
        {
            return x;
        }

        public int getY() //Accessor
        {
            return y;
        }

        public int getDirection() //Accessor
        {
            return direction;
        }

        public void destroy() //Mutator
        {
            destroyed = true;
        }

        public bool isDestroyed() //Accessor
        {
            return destroyed;
        }

        public void move(ArrayList players, ArrayList arrows, GameTime gameTime) //Method to move the gameBlock
        {
            switch (direction) //Move physically
            {
                case (1):
                    // Integer maths: 250 * 16 ms / 1000 = 4 pixels. Multiplying before dividing
                    // keeps sub-second frames from rounding to 0.
                    x = x + velocity * gameTime.ElapsedGameTime.Milliseconds / 1000;
                    break;
                case (2):
                    y = y + velocity * gameTime.ElapsedGameTime.Milliseconds / 1000;
                    break;
                case (3):
                    x = x - velocity * gameTime.ElapsedGameTime.Milliseconds / 1000;
                    break;
                case (4):
                    y = y - velocity * gameTime.ElapsedGameTime.Milliseconds / 1000;
                    break;
            }

            foreach (arrow currentArrow in arrows) //For each arrow in the level
            {
                int arrowX = currentArrow.getX(); //x and y of current arrow
                int arrowY = currentArrow.getY();

                // This tests whether the arrow's centre (its top-left + 40) lies inside the
                // block's 80x80 box.
                if (x + 80 > arrowX + 40 && x < arrowX + 40 && y + 80 > arrowY + 40 && y < arrowY + 40)
                //If the two arrows intersect, then handle the collision
                {
                    switch (direction) //Determine which direction the gameBlock is facing to determine the collision
                    {
                        case (1): //Facing right, arrow is at arrowX, arrowY
                            // The block turns only once it has fully covered the arrow's tile. It
                            // is then snapped onto the arrow on the axis it was moving along. An
                            // arrow that points the same way lets the block pass.
                            if (x + 81 > arrowX + 80 && currentArrow.getDirection() != 1)
                            {//If the gameBlock has traveled into the arrow's sprite by at least 1 pixel,
                            //the program can continue, as long as the arrow is not facing the same way
                            //as the gameBlock, in which case do nothing and let the game block pass through
                                direction = currentArrow.getDirection();
                                x = arrowX;
                            }
                            break;
                        case (2): //Facing down
                            if (y + 81 > arrowY + 80 && currentArrow.getDirection() != 2)
                            {
                                direction = currentArrow.getDirection();
                                y = arrowY;
                            }
                            break;
                        case (3): //Facing left
                            if (x - 1 < arrowX && currentArrow.getDirection() != 3)
                            {
                                direction = currentArrow.getDirection();
                                x = arrowX;
                            }
                            break;
                        case (4): //Facing up
                            if (y - 1 < arrowY && currentArrow.getDirection() != 4)
                            {
                                direction = currentArrow.getDirection();
                                y = arrowY;
                            }
                            break;
                    }
                }
            }

            player player1 = null;
            player player2 = null;
            player player3 = null;
            player player4 = null;

            // With duplicate IDs, the last matching player wins.
            foreach (player currentPlayer in players) //Separate the blocks being managed based upon their appropriate player
            {
                if (currentPlayer.getPlayerID() == 1) //They will be managed only by the player that they will be scored in
                    player1 = currentPlayer;
                if (currentPlayer.getPlayerID() == 2)
                    player2 = currentPlayer;
                if (currentPlayer.getPlayerID() == 3)
                    player3 = currentPlayer;
                if (currentPlayer.getPlayerID() == 4)
                    player4 = currentPlayer;
            }

            player playerToSwitch = null; //This variable determines if any player's scroll is triggered

            // Corner goals: top-left x+80<400, y+80<200; top-right x>880; bottom y>520. A dead
            // player's corner does not score. If corners overlap, the later check wins.
            if (player1 != null && player1.isAlive() && x + 80 < 800 / 2 && y + 80 < 400 / 2) //For player 1, determine if 
                //the block has made it to the end of the scroll
            {
                playerToSwitch = player1; //If it has, set the player to play the appropriately colored animation
            }
            if (player2 != null && player2.isAlive() && x > 1760 / 2 && y + 80 < 400 / 2) //For player 2
            {
                playerToSwitch = player2;
            }
            if (player3 != null && player3.isAlive() && x + 80 < 800 / 2 && y > 1040 / 2) //For player 3
            {
                playerToSwitch = player3;
            }
            if (player4 != null && player4.isAlive() && x > 1760 / 2 && y > 1040 / 2) //For player 4
            {
                playerToSwitch = player4;
            }

            if (playerToSwitch != null) //If any player has gotten a block into the scroll
            {
                // The type is checked at runtime. A plain gameBlock scores nothing but is still
                // destroyed.
                if (this is bomb)
                {
                    playerToSwitch.dealDamage(5); //Deal damage if it was a bomb
                    ArrowPanicApp.playExplosion();
                }
                else if (this is treasure)
                {
                    // 10 is passed here directly; the treasure's getValue is not used.
                    playerToSwitch.addGold(10); //Add 10 gold if it was a treasure
                    ArrowPanicApp.playPickUp();
                }

                destroy(); //Destroy the block
            }
        }
    }
    class treasure : gameBlock
    {
        private int value; //The amount of gold the player will get for successfully scrolling this block

        public treasure(int xGiven, int yGiven, int directionGiven) : base(xGiven, yGiven, directionGiven)
        {
            value = 10; //10 gold for each treasure
        }

        public int getValue() //Accessor
        {
            return value;
        }
    }

    class bomb : gameBlock
    {
        // A bomb that reaches a base takes 5 of that player's health; see gameBlock.move.
        public bomb(int xGiven, int yGiven, int directionGiven) : base(xGiven, yGiven, directionGiven)
        {
        }
    }

    /// <summary>
    /// An 80x80 arrow placed by a player. Blocks that run over it turn to its direction.
    /// </summary>
    class arrow
    {
        private int x; //x position
        private int y; //y position
        private float rotation; //Rotation in radians, a whole number of quarter turns

        public arrow(int xGiven, int yGiven, float rotationGiven) //Constructor
        {
            x = xGiven;
            y = yGiven;
            rotation = rotationGiven;
        }

        public int getX() //Accessor
        {
            return x;
        }

        public int getY() //Accessor
        {
            return y;
        }

        public float getRotation() //Accessor
        {
            return rotation;
        }

        public int getDirection() //Accessor
        {
            // In gameBlock's numbering: 0 is 1 (right), pi/2 is 2 (down), pi is 3 (left) and 3pi/2
            // is 4 (up).
            return (int)System.Math.Round(rotation / MathHelper.PiOver2) % 4 + 1;
        }
    }
}

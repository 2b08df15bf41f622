using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// A game block with a fixed value of 10, returned by getValue; its position and direction go
    /// to the gameBlock base.
    /// </summary>
    class chest : gameBlock
    {
        private int value;

        public chest(int xGiven, int yGiven, int directionGiven)
            : base(xGiven, yGiven, directionGiven)
        {
            value = 10;
        }

        public int getValue()
        {
            return value;
        }
    }
}

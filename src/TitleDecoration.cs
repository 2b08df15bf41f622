using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    class TitleDecoration //Decoration for the title screen
    {
        public bool complete; //Says if the decoration has moved off the screen
        private DestinationSprite representingSprite; //Decoration sprite
        private float rotation; //Rotation of sprite

        public TitleDecoration() //Constructor
        {
            complete = false;
            // Each instance makes its own time-seeded Random. Decorations made in the same tick
            // therefore share a colour, height and rotation.
            Random random = new Random();

            // Next(2) returns 0 or 1, so both switch cases are covered and the sprite is always
            // assigned.
            int color = random.Next(2); //Determines the color of the decoration
            int y = random.Next(720); //y value for the decoration

            switch (color)
            {
                case (0):
                    // Travels from 200 px off the left edge to 200 px past the right edge at the
                    // same height, so it enters and leaves off-screen.
                    representingSprite = new DestinationSprite(GameContent.textures["whitedB"], new Vector2(-200, (float)y),
                    new Vector2(GameContent.textures["whitedB"].Width / 2, GameContent.textures["whitedB"].Height / 2),
                    new Vector2(1280 + 200, (float)y));
                    break;
                case (1):
                    representingSprite = new DestinationSprite(GameContent.textures["blackedW"], new Vector2(-200, (float)y),
                    new Vector2(GameContent.textures["blackedW"].Width / 2, GameContent.textures["blackedW"].Height / 2),
                    new Vector2(1280 + 200, (float)y));
                    break;
            }
            
            rotation = (float)(random.NextDouble()*Math.PI*2);
            representingSprite.speed = 1000;
        }

        public void update(GameTime gameTime) //Update the decoration's movement
        {
            // Spins at pi/2 per second, a quarter turn, based on elapsed time.
            rotation = rotation + (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000 * Math.PI / 2);
            representingSprite.update(gameTime);

            if (representingSprite.moveComplete) //If the sprite has moved off the screen
                complete = true;
        }

        public void draw(SpriteBatch spriteBatch, int alphaValue) //Draws the sprite appropriately
        {
            representingSprite.Rotation = rotation;
            representingSprite.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            representingSprite.Draw(spriteBatch);
        }
    }

    class Star //Decoration object for on the title screen
    {
        private DestinationSprite representingSprite; //Decoration sprite
        public bool complete; //Says if the decoration has moved off the screen
        private float scale; //Scale of the sprite

        public Star() //Constructor
        {
            Random random = new Random();

            // NextDouble is in [0, 1), so a star can be scaled to almost nothing.
            scale = (float)random.NextDouble(); //Randomize values
            int y = random.Next(0, 720);

            representingSprite = new DestinationSprite(GameContent.textures["star"], new Vector2(1280 + 40, y),
                new Vector2(GameContent.textures["star"].Width / 2, GameContent.textures["star"].Height / 2),
                new Vector2(0 - 40, y));
            complete = false;
            representingSprite.Scale = scale;
        }

        public void update(GameTime gameTime) //Update the decoration's movement
        {
            // complete is checked before the move, so it is set one frame after the sprite
            // arrives.
            if (representingSprite.moveComplete) //If the sprite has moved off the screen
                complete = true;
            representingSprite.update(gameTime);
        }

        public void draw(SpriteBatch spriteBatch, int alphaValue) //Draws the sprite appropriately
        {
            representingSprite.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            representingSprite.Draw(spriteBatch);
        }
    }
}

/*
 * Draws a coloured spiral sprite that drops from above the screen to below it at a random x,
 * spinning as it falls. reachedDestination turns true once the sprite's move is complete, and the
 * owner can poll it.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _360MegaAppPackHD
{
    class MiniSpiral
    {
        DestinationSprite representingSprite;

        float rotation;

        public Boolean reachedDestination;

        int r, g, b;
        
        public MiniSpiral()
        {
            Random random = new Random();
            // x runs from 0 to 1280 inclusive; the start at y -100 and the end at y 820 are both
            // off a 720-high screen.
            int position = random.Next(1281);

            representingSprite = new DestinationSprite(
                GameContent.textures["minispiral"],
                new Vector2(position, -100),
                new Vector2(GameContent.textures["minispiral"].Width / 2, GameContent.textures["minispiral"].Height / 2),
                new Vector2(position, 820));

            rotation = 0;

            this.r = random.Next(256);
            this.g = random.Next(256);
            this.b = random.Next(256);

            reachedDestination = false;

            representingSprite.speed = 200;
        }

        public void update(GameTime gameTime)
        {
            // One full turn per 10 seconds: 16 ms adds 16/10000 of 2π, and the angle wraps after
            // each turn.
            rotation += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000 * (2*Math.PI));
            if (rotation >= 2*Math.PI)
                rotation -= (float)(2*Math.PI);

            representingSprite.Rotation = rotation;

            representingSprite.update(gameTime);

            if (representingSprite.moveComplete)
                reachedDestination = true;
        }

        public void draw(SpriteBatch spriteBatch, int alphaValue)
        {
            // The colour is fixed at creation; only alpha comes from the caller, clamped to 0 to
            // 255.
            representingSprite.Color = new Color((byte)this.r, (byte)this.g, (byte)this.b, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            representingSprite.Draw(spriteBatch);
        }
    }
}

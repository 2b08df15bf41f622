using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Fades in by 5 every 30 ms (51 steps, about 1.5 s). Any pad's Start fades it out, and
    /// titleComplete is set when the alpha reaches 0.
    /// </summary>
    class TitleScreen
    {
        private SpriteBatch spriteBatch; //XNA images to the screen
        /// <summary>
        /// This is never cleared. After the first press, the fade is forced to fadingOut on every
        /// frame and assignMainPlayer is called on every frame.
        /// </summary>
        private bool startPressed; //Detects if a player has pressed start
        private status currentStatus; //Alpha status
        private int alphaValue = 0; //Alpha value for things to be drawn
        public bool titleComplete; //Used by main game class to detect when to initiate the main menu
        public PlayerIndex player; //Player that pressed start
        private Sprite spiral; //Full screen spiral
        private Sprite background; //Background for full screen spiral
        private DestinationSprite neon360; //Sprite drawn on title screen
        private DestinationSprite megaAppPack; //Sprite drawn on title screen
        private DestinationSprite hd; //Sprite drawn on title screen
        private double timer; //Timer to keep fade animations smooth

        public TitleScreen(SpriteBatch spriteBatchGiven) 
        {
            currentStatus = status.fadingIn;
            spriteBatch = spriteBatchGiven;
            titleComplete = false;
            spiral = new Sprite(GameContent.textures["spiral"], new Vector2(1280 / 2, 720 / 2),
                new Vector2(GameContent.textures["spiral"].Width / 2, GameContent.textures["spiral"].Height / 2));
            background = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            background.Color = Color.White;
            timer = 30;

            neon360 = new DestinationSprite(GameContent.textures["360"],
                new Vector2(1280 / 2, 0 - 400 / 2), new Vector2(100, 0));
            megaAppPack = new DestinationSprite(GameContent.textures["megaapppack"],
                new Vector2(-1000, -1000), new Vector2(0, 0 - 100));
            hd = new DestinationSprite(GameContent.textures["hd"],
                new Vector2(1280/2 - GameContent.textures["hd"].Width / 2, -1000), new Vector2(1280/2 - GameContent.textures["hd"].Width / 2, 150));
        }

        public void update(GameTime gameTime)
        {
            timer = timer - gameTime.ElapsedGameTime.TotalMilliseconds;
            if (timer <= 0) //Smooth timer
            {
                timer = 30;

                // Turns pi/1000 per 30 ms tick, so a full turn takes 2000 ticks, about 60 s.
                spiral.Rotation = spiral.Rotation + ((float)Math.PI / 1000); //Rotate the spiral
                if (spiral.Rotation >= (Math.PI * 2))
                {
                    spiral.Rotation = spiral.Rotation - 2 * (float)Math.PI; //Keep rotation value clear
                }

                switch (currentStatus) //Handle fading
                {
                    case (status.fadingIn):
                        alphaValue = alphaValue + 5;
                        break;
                    case (status.fadingOut):
                        alphaValue = alphaValue - 5;
                        break;
                }

                // Only a fade-out can reach 0, because the fade-in starts at 0 and adds 5 before
                // this check.
                if (alphaValue <= 0)
                {
                    alphaValue = 0;
                    currentStatus = status.fadeComplete;
                    titleComplete = true;
                }
                if (alphaValue >= 255)
                {
                    alphaValue = 255;
                    currentStatus = status.fadeComplete; //No more fading
                }
            }

            //Players can press "Start" on their controllers to get the program to the next stage
            if (GameInfo.p1CurrentInput.start && !GameInfo.p1PreviousInput.start) //Player 1
            {
                player = PlayerIndex.One;
                startPressed = true;
            }
            if (GameInfo.p2CurrentInput.start && !GameInfo.p2PreviousInput.start) //Player 2
            {
                player = PlayerIndex.Two;
                startPressed = true;
            }
            if (GameInfo.p3CurrentInput.start && !GameInfo.p3PreviousInput.start) //Player 3
            {
                player = PlayerIndex.Three;
                startPressed = true;
            }
            if (GameInfo.p4CurrentInput.start && !GameInfo.p4PreviousInput.start) //Player 4
            {
                player = PlayerIndex.Four;
                startPressed = true;
            }

            if (startPressed) //If Start is pressed
            {
                currentStatus = status.fadingOut; //Fade out
                GameInfo.assignMainPlayer(player); //Indicate which player should control the program
            }

            megaAppPack.update(gameTime); //Update the sprites
            neon360.update(gameTime); //Update the sprites
            hd.update(gameTime); //Update the sprites
            megaAppPack.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)); //Update the fades
            neon360.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)); //Update the fades
            hd.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)); //Update the fades
            spiral.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)); //Update the fade
            spiral.Draw(spriteBatch); //Draw the sprites
            neon360.Draw(spriteBatch); //Draw the sprites
            hd.Draw(spriteBatch); //Draw the sprites
            megaAppPack.Draw(spriteBatch); //Draw the sprites
            // Half of the text size is used as the origin, so the string is centred on x 640.
            Vector2 size = GameContent.fonts["defaultfont"].MeasureString("Press Start")/2;
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], "Press Start", new Vector2(1280 / 2, 600),
                new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255)), 0, size, 1, SpriteEffects.None, 0); //Draw the string
        }
    }
}

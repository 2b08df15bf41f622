/*
 * Shows a crystal ball that gives a random answer. Pressing A starts a white flash that rises over
 * the screen and picks a new answer while the screen is fully white. The flash then fades back to
 * reveal the answer. update runs appUpdate and lets input through only outside the menu and fades,
 * except that a running flash keeps being stepped; then it draws. inFade stays set for the whole
 * flash, so a second A press cannot restart it.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _360MegaAppPackHD
{
    class FortuneTellerApp : App
    {
        /// <summary>
        /// waiting accepts A; flashing steps the flash alpha until it returns to 0.
        /// </summary>
        fortuneStatus currentStatus;

        Sprite background, whiteFlash;
        
        Color alphaLevel;
        /// <summary>
        /// Flash alpha, stepped by 10; it goes past 255 to 260 before turning, and drawing clamps
        /// it to 255.
        /// </summary>
        int flashAlphaValue;

        /// <summary>
        /// timer is the step interval in milliseconds, 20; currentTimer counts down to the next
        /// step.
        /// </summary>
        double timer, currentTimer;
        /// <summary>
        /// True while the flash brightens, false while it fades.
        /// </summary>
        Boolean increasing;

        string fortune;

        public FortuneTellerApp()
        {
            this.flashAlphaValue = 0;
            currentStatus = fortuneStatus.waiting;
            background = new Sprite(GameContent.textures["crystalball"], new Vector2(0, 0));
            whiteFlash = new Sprite(GameContent.textures["pixel"], new Rectangle(0, 0, 1280, 720));
            alphaLevel = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(flashAlphaValue, 0, 255));

            timer = 20.0;
            currentTimer = timer;
            increasing = true;

            currentMenu = new Menu(type.fortuneTeller);

            fortune = "";
        }

        /// <summary>
        /// Each of five answers is equally likely; a new Random is made per call.
        /// </summary>
        public string getFortune()
        {
            string fortune = "";
            Random random = new Random();
            switch (random.Next(5))
            {
                case 0: fortune = "Most Certainly"; break;
                case 1: fortune = "Not a Chance"; break;
                case 2: fortune = "Answer Uncertain"; break;
                case 3: fortune = "Doubtful"; break;
                case 4: fortune = "Highly Likely"; break;
            }

            return fortune;
        }

        public void draw(SpriteBatch spriteBatch)
        {
            Vector2 measurements;
        
            // stuff done inside
            if (fadeStatus == status.fadeComplete)
            {
                // With the app fully faded in, the ball and answer draw at full strength and the
                // flash rectangle covers them at its own alpha.
                alphaLevel = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(flashAlphaValue, 0, 255));
                whiteFlash.Color = alphaLevel;

                background.Draw(spriteBatch);

                measurements = GameContent.fonts["defaultfont"].MeasureString(fortune);
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], fortune, new Vector2(660 - measurements.X / 2, 250 - measurements.Y / 2), Color.White);

                whiteFlash.Draw(spriteBatch);
            }
            else
            {
                // During app fades the ball and answer take the app's alpha, and the flash is not
                // drawn.
                alphaLevel = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));

                background.Color = alphaLevel;
                background.Draw(spriteBatch);


                measurements = GameContent.fonts["defaultfont"].MeasureString(fortune);
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], fortune, new Vector2(660 - measurements.X / 2, 250 - measurements.Y / 2), alphaLevel);
            }
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            appUpdate(gameTime, spriteBatch);

            // The flashing clause keeps the flash stepping even though inFade is set during it,
            // which would otherwise shut this block.
            if ((inMenu == false && inFade == false) || currentStatus == fortuneStatus.flashing)
            {
                if (Settings.menuReturnRequested == true)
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
                            case fortuneStatus.waiting:
                                // Starts only on the A press edge and only when no fade is
                                // running.
                                if (GameInfo.mainPlayerCurrentInput.a == true && GameInfo.mainPlayerPreviousInput.a == false && inFade == false)
                                {
                                    currentStatus = fortuneStatus.flashing;
                                    inFade = true;

                                    GameContent.soundEffects["flash"].Play();
                                }
                                break;
                            case fortuneStatus.flashing:
                                // At most one step per update: when the countdown passes zero it
                                // resets to 20 ms and leftover time is dropped.
                                currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                                if (currentTimer <= 0)
                                {
                                    currentTimer = timer;
                                    if (increasing == true)
                                        flashAlphaValue += 10;
                                    else
                                        flashAlphaValue -= 10;

                                    // Rising from 0 in steps of 10, alpha reaches 260 after 26
                                    // steps, at least 520 ms; the answer changes there, while the
                                    // screen is fully white.
                                    if (flashAlphaValue > 255)
                                    {
                                        increasing = false;
                                        fortune = getFortune();
                                    }
                                    // Falling back from 260 reaches 0 after 26 more steps, which
                                    // ends the flash and lets input in again.
                                    if (flashAlphaValue <= 0)
                                    {
                                        increasing = true;
                                        currentStatus = fortuneStatus.waiting;
                                        inFade = false;
                                    }
                                }
                                break;
                        }

                }
            }

            draw(spriteBatch);
            appUpdateOverlay(gameTime, spriteBatch);

        }
    }
}

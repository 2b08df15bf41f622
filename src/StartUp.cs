using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Logo intro: fade in, hold, fade out, then finish. Any Start press skips it and stops the
    /// music.
    /// </summary>
    class StartUp
    {
        public bool startUpComplete; //Value to denote the end of the start up for the main game to use
        private SpriteBatch spriteBatch; //Values to draw XNA images to the screen
        private Sprite logo; //Several values to determine detect the current stage of the start up program
        private bool fadeInComplete;
        private bool appearanceComplete;
        private bool fadeOutComplete;
        private double fadeTimer; //Controls the rate of the alpha fade
        private int alphaValue; //Alpha value to draw things
        private int numAppearances; //Counter for how long the logo stays fully shown
        private bool musicStarted; //Used to determine if the music of the starting program must be started

        public StartUp(SpriteBatch spriteBatchGiven) //Constructor
        {
            musicStarted = false;
            fadeInComplete = false;
            appearanceComplete = false;
            fadeOutComplete = false;
            spriteBatch = spriteBatchGiven;
            startUpComplete = false;
            logo = new Sprite(GameContent.textures["dalrenor"], new Vector2(0, 0));

            // Starting at -100 is drawn clamped to 0, which gives a blank delay of about 100 steps
            // before the logo appears.
            alphaValue = 0 - 100;
            // With a 1 ms timer, a step happens at most once per frame. The timing therefore
            // depends on frames, not milliseconds: about 350 frames to fade in.
            fadeTimer = 1;
            // 100 to 200 in steps of 15 is 7 frames of hold.
            numAppearances = 100;
        }

        public void update(GameTime gameTime) //Update the start up program
        {
            // The music is started on the first update, not in the constructor, so it begins when
            // the intro is first shown.
            if (!musicStarted)
            {
                musicStarted = true;
                MusicControl.temporaryPlay(GameContent.music["logoriff"]);
            }

            if (GameInfo.p1CurrentInput.start && !GameInfo.p1PreviousInput.start || //If any player has pressed the start button
                GameInfo.p2CurrentInput.start && !GameInfo.p2PreviousInput.start ||
                GameInfo.p3CurrentInput.start && !GameInfo.p3PreviousInput.start ||
                GameInfo.p4CurrentInput.start && !GameInfo.p4PreviousInput.start)
            {
                startUpComplete = true; //Start up the main game
                MediaPlayer.Stop();
            }


            fadeTimer = fadeTimer - gameTime.ElapsedGameTime.TotalMilliseconds;

            if (fadeTimer <= 0) //When the timer gets to 0, slightly update the logo fading to give a smooth animation effect
            {
                fadeTimer = 1;

                if (!fadeInComplete) //Fade the logo in completely
                {
                    alphaValue++;
                    if (alphaValue >= 250)
                        fadeInComplete = true;
                }
                else if (!appearanceComplete) //Hold the logo on the screen
                {
                    numAppearances = numAppearances + 15;
                    if (numAppearances >= 200)
                        appearanceComplete = true;
                }
                else if (!fadeOutComplete) //Fade out the logo
                {
                    // Fading out from 250 to 0 takes 250 frames.
                    alphaValue--;
                    if (alphaValue <= 0)
                        fadeOutComplete = true;
                }
                else //The start up is complete
                {
                    startUpComplete = true;
                }
            }

            logo.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0, 255));
            logo.Draw(spriteBatch);
        }
    }
}

/*
 * Draws textures either at a point or stretched into a rectangle, moves them by a velocity in
 * units per second, and steers DestinationSprite toward a target while it steps an alpha fade.
 * ClockApp and the menu option classes build on this. They read fonts and textures from
 * GameContent and controller input from GameInfo, and they write choices and request flags into
 * Settings. The update methods set the colors, rotations and positions that the draw calls then
 * read. ClockApp.update draws as it goes, so it must run between the SpriteBatch's Begin and End
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// A texture with everything needed to draw it. It is drawn into Destination when one is set,
    /// otherwise at Position with the scale.
    /// </summary>
    class Sprite
    {
        public Texture2D Texture;
        public Vector2 Position;
        /// <summary>
        /// Origin is measured in texture pixels. It is the point placed at Position and the pivot
        /// for Rotation. ClockApp sets it to the texture's center so the hands turn about their
        /// middle.
        /// </summary>
        public Vector2 Origin;
        public Rectangle? Destination;
        public Color Color = Color.White;
        public float Rotation;
        public float Scale = 1.0f;
        public SpriteEffects Effects;

        //Constructors
        public Sprite(Texture2D textureGiven, Vector2 positionGiven)
        {
            Texture = textureGiven;
            Position = positionGiven;
        }

        /// <summary>
        /// Position is left at zero here, so Draw relies on the rectangle alone.
        /// </summary>
        public Sprite(Texture2D textureGiven, Rectangle destinationGiven)
        {
            Texture = textureGiven;
            Destination = destinationGiven;
        }

        public Sprite(Texture2D textureGiven, Vector2 positionGiven, Vector2 originGiven)
        {
            Texture = textureGiven;
            Position = positionGiven;
            Origin = originGiven;
        }

        /// <summary>
        /// Both a position and a rectangle are stored. Draw uses the rectangle while it is set, so
        /// Position is used only for drawing if Destination is cleared. MovingSprite's movement
        /// also picks its branch on whether Destination is set.
        /// </summary>
        public Sprite(Texture2D textureGiven, Vector2 positionGiven, Rectangle destinationGiven, Color colorGiven)
        {
            Texture = textureGiven;
            Position = positionGiven;
            Destination = destinationGiven;
            Color = colorGiven;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // In the rectangle branch, the texture is stretched to the rectangle's size, and
            // Rotation, Origin and Effects still apply. Both calls draw the whole texture (no
            // source rectangle) at layer depth 0.
            if (Destination.HasValue)
                spriteBatch.Draw(Texture, Destination.Value, null, Color, Rotation, Origin, Effects, 0);
            else
                spriteBatch.Draw(Texture, Position, null, Color, Rotation, Origin, Scale, Effects, 0);
        }
    }

    /// <summary>
    /// Adds a velocity, in units per second, that update scales by the frame's elapsed time. It
    /// moves either the float Position or the integer Destination rectangle.
    /// </summary>
    class MovingSprite : Sprite
    {
        public Vector2 velocity;
        /// <summary>
        /// Holds the sub-unit movement that the integer rectangle could not take yet, so slow
        /// velocities still add up to movement over several frames.
        /// </summary>
        Vector2 destinationRemainder;

        //Constructor
        public MovingSprite(Texture2D textureGiven, Vector2 positionGiven) : base(textureGiven, positionGiven)
        {
            velocity = new Vector2(0, 0);
        }

        public MovingSprite(Texture2D textureGiven, Rectangle destinationGiven) : base(textureGiven, destinationGiven)
        {
            velocity = new Vector2(0, 0);
        }

        /// <summary>
        /// Predicts how many frames of the given velocity it takes to reach destinationVector,
        /// using the X axis only. It takes one frame's displacement from hypotheticalUpdate and
        /// divides the remaining X distance by it. The velocity parameter hides the field of the
        /// same name, so the sprite's own velocity is not used here.
        /// </summary>
        public int getNumUpdates(GameTime gameTime, Vector2 velocity, Vector2 destinationVector)
        {
            Vector2 newPosition = hypotheticalUpdate(gameTime, velocity);
            Vector2 travelDistance = Position - newPosition;
            Vector2 distanceToGo = Position - destinationVector;

            // Example: Position.X 100, velocity.X 200 and a 0.05 s frame give newPosition.X 110,
            // so travelDistance.X is -10. A destination X of 150 gives distanceToGo.X of -50. That
            // makes 5 updates, and the int cast truncates any fraction.
            int numUpdates = (int)((distanceToGo.X / travelDistance.X));
            return numUpdates;
        }
        public MovingSprite(Texture2D textureGiven, Vector2 positionGiven, Vector2 originGiven)
            : base(textureGiven, positionGiven, originGiven)
        {
            velocity = new Vector2(0, 0);
        }

        public MovingSprite(Texture2D textureGiven, Rectangle destinationRectangleGiven, Vector2 positionGiven, Vector2 originGiven)
            : base(textureGiven, positionGiven, destinationRectangleGiven, Color.White)
        {
            Origin = originGiven;
            velocity = new Vector2(0, 0);
        }


        //Methods
        public Vector2 hypotheticalUpdate(GameTime gameTime, Vector2 hypotheticalVelocity)
        {
            Vector2 nextPosition = new Vector2(Position.X, Position.Y);
            double seconds = gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0;
            nextPosition.X += (float)(hypotheticalVelocity.X * seconds);
            nextPosition.Y += (float)(hypotheticalVelocity.Y * seconds);

            return nextPosition;
        }

        public void update(GameTime gameTime)
        {
            double seconds = gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0;
            // Position moves by exact float amounts. The rectangle path below can only move in
            // whole units, so it goes through destinationRemainder.
            if (!Destination.HasValue)
            {
                Position.X += (float)(velocity.X * seconds);
                Position.Y += (float)(velocity.Y * seconds);
            }
            else
            {
                // The rectangle is rebuilt at the texture's own width and height on every call. It
                // moves in whole units, and the fraction left over is kept for the next call.
                destinationRemainder += velocity * (float)seconds;
                Destination = new Rectangle(Destination.Value.X + (int)destinationRemainder.X, Destination.Value.Y + (int)destinationRemainder.Y, Texture.Width, Texture.Height);
                // The int casts truncate toward zero, so negative fractions are kept the same way.
                // Example: a velocity of 30 at 1/60 s adds 0.5 per frame. The first frame moves 0
                // and keeps 0.5, and the second moves 1 and keeps 0. A remainder of -0.7 moves 0
                // and keeps -0.7.
                destinationRemainder -= new Vector2((int)destinationRemainder.X, (int)destinationRemainder.Y);
            }

        }
    }

    /// <summary>
    /// Recomputes its velocity each frame to move toward destination at a fixed speed until the
    /// next step would end farther from the target. It also fades the alpha up or down in steps of
    /// 10 when currentStatus is fadingOut or fadingIn.
    /// </summary>
    class DestinationSprite : MovingSprite
    {
        public status currentStatus;
        public int alphaValue;
        public bool velocitySet;
        public bool moveComplete;
        public Vector2 destination;
        public float speed;
        float destinationSize;
        float sizeIncrement;
        /// <summary>
        /// Both are in milliseconds. currentTimer counts down, and each time it reaches zero the
        /// alpha takes one step and currentTimer is reset to timer.
        /// </summary>
        double timer, currentTimer;

        /// <summary>
        /// The sprite starts fully opaque with no fade running. A fade starts only when another
        /// piece of code sets currentStatus.
        /// </summary>
        public DestinationSprite(Texture2D textureGiven, Vector2 positionGiven, Vector2 destinationGiven) : base(textureGiven, positionGiven)
        {
            currentStatus = status.fadeComplete;
            alphaValue = 255;
            velocitySet = false;
            moveComplete = false;
            destination = destinationGiven;
            destinationSize = 1.0f;
            speed = 1000.0f;
            sizeIncrement = 0.0f;
            timer = 10.0;
            currentTimer = timer;

        }

        public DestinationSprite(Texture2D textureGiven, Vector2 positionGiven, Vector2 originGiven, Vector2 destinationGiven) : base(textureGiven, positionGiven, originGiven)
        {
            velocitySet = false;
            moveComplete = false;
            destination = destinationGiven;
            speed = 1000.0f;
        }

        /// <summary>
        /// The move restarts only when the target actually changes. Calling this every frame with
        /// the same target leaves a finished move finished, and it does not reset velocitySet or
        /// moveComplete.
        /// </summary>
        public void setDestination(Vector2 destinationGiven, float sizeGiven)
        {
            if(destination != destinationGiven)
            {
                destinationSize = sizeGiven;
                destination = destinationGiven;
                velocitySet = false;
                moveComplete = false;
            }
            
        }


        public void update(GameTime gameTime)
        {
            if (!moveComplete)
            {
                // The velocity is recomputed from the current position every frame, so the sprite
                // heads straight at the target even if Position was changed from outside.
                // getVelocity may set moveComplete and return zero, in which case base.update does
                // not move the sprite.
                velocity = getVelocity(Position, destination,
                        speed, gameTime);
                base.update(gameTime);
                Scale += sizeIncrement;
            }

            // Leftover time below zero is dropped when the timer resets, so at 60 frames per
            // second with a 10 ms timer the alpha drops once per frame. From 255 it passes 5 and
            // then reaches -5, where the fade ends after 26 steps.
            if (currentStatus == status.fadingOut)
            {
                currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (currentTimer <= 0)
                {
                    alphaValue -= 10;
                    currentTimer = timer;
                    if (alphaValue <= 0)
                        currentStatus = status.fadeComplete;
                }





            }



            // Fading in starts from whatever alphaValue holds, which can be below zero after a
            // fade-out. From 0 it climbs by 10 until 260, where the fade ends.
            if (currentStatus == status.fadingIn)
            {
                currentTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (currentTimer <= 0)
                {
                    alphaValue += 10;
                    currentTimer = timer;
                    if (alphaValue >= 255)
                        currentStatus = status.fadeComplete;
                }





            }

            // The tint is rebuilt as white every frame, which replaces any Color set elsewhere.
            // The clamp keeps the overshoot (for example -5 or 260) inside the byte range, so -5
            // draws as 0 and 260 as 255.
            Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
        }

        /// <summary>
        /// Simulates one frame at full speed toward the target and compares the new distance with
        /// the current one. With step s and distance d along the line, it keeps moving while s ≤
        /// 2d, so it stops within half a step of the target, possibly just past it, without
        /// snapping to it.
        /// </summary>
        private Vector2 getVelocity(Vector2 aPosition, Vector2 aTarget, float aSpeed, GameTime gameTime)
        {
            Vector2 aVelocity = Vector2.Zero;

            Vector2 direction = aTarget - aPosition;
            float distance = direction.Length();
            direction.Normalize();
            Vector2 hypotheticalVelocity = direction * aSpeed;

            Vector2 newPosition = hypotheticalUpdate(gameTime, hypotheticalVelocity);

            Vector2 directionNew = aTarget - newPosition;

            float hypotheticalDistance = directionNew.Length();

            float sizeDifference = destinationSize - Scale;

            // Example: at speed 1000 and 1/60 s, the step is about 16.7 units. From 10 away, the
            // new distance is 6.7, which is less than 10, so it moves and ends 6.7 past the
            // target. The next check gives 10 against 6.7, so the move completes there.
            if (hypotheticalDistance <= distance)
            {
                aVelocity = direction * aSpeed;
            }
            else
            {
                // If Position already equals the target, normalizing the zero direction gives NaN
                // components. The comparison above is then false, so the move is marked complete
                // here and the velocity stays zero.
                moveComplete = true;
            }



            return aVelocity;
        }
    }

    /// <summary>
    /// Draws the current time centered on screen as either red digital text or an analog face with
    /// two rotating hands. The choice comes from Settings.currentClockType, and the inherited
    /// alphaValue gives the transparency.
    /// </summary>
    class ClockApp : App
    {
        Sprite frame;
        Sprite minuteHand;
        Sprite hourHand;
        public ClockApp()
        {
            currentMenu = new Menu(type.clock);
            // All three sprites sit at the same point with their origin at the texture's center,
            // so the frame is centered on that point and the hands pivot about it.
            frame = new Sprite(GameContent.textures["clockframe"], new Vector2(640, 360), new Vector2(GameContent.textures["clockframe"].Width / 2, GameContent.textures["clockframe"].Height / 2));
            minuteHand = new Sprite(GameContent.textures["minutehand"], new Vector2(640, 360), new Vector2(GameContent.textures["minutehand"].Width / 2, GameContent.textures["minutehand"].Height / 2));
            hourHand = new Sprite(GameContent.textures["hourhand"], new Vector2(640, 360), new Vector2(GameContent.textures["hourhand"].Width / 2, GameContent.textures["hourhand"].Height / 2));
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The base update runs first and appUpdateOverlay runs last, so the overlay is drawn
            // above the clock.
            this.appUpdate(gameTime, spriteBatch);
            int hour;
            Vector2 measureSize;
            // menuReturnRequested is set by a SelectableOption with returnToMenu. Clearing it here
            // means one press starts one fade-out.
            if (Settings.menuReturnRequested && !inMenu)
            {
                Settings.menuReturnRequested = false;
                inMenu = false;
                fadeStatus = status.fadingOut;
                inFade = true;
            }
            // The time is read once, so the hour and the minute drawn come from the same moment.
            DateTime now = DateTime.Now;
            switch (Settings.currentClockType)
            {
                case clockType.digital:
                    
                    hour = now.Hour;
                    // Hours 13 to 23 become 1 to 11, and hour 0 becomes 12. Hour 12 is left as 12.
                    if (hour > 12)
                        hour -= 12;
                    if (hour == 0)
                        hour = 12;
                    // The minute is padded to two digits and the hour is not. For example, 14:05
                    // becomes "2:05", while 10:30 stays "10:30".
                    if (now.Minute < 10)
                    {
                        measureSize = GameContent.fonts["digitalclockfont"].MeasureString(hour + ":0" + now.Minute);
                        // Half of the measured text size is subtracted from the point, so the
                        // text's center lands on it.
                        spriteBatch.DrawString(GameContent.fonts["digitalclockfont"], hour + ":0" + now.Minute, new Vector2(640, 360) - measureSize / 2.0f, new Color(Color.Red.R, Color.Red.G, Color.Red.B, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)));
                    }
                    else
                    {
                        measureSize = GameContent.fonts["digitalclockfont"].MeasureString(hour + ":" + now.Minute);
                        spriteBatch.DrawString(GameContent.fonts["digitalclockfont"], hour + ":" + now.Minute, new Vector2(640, 360) - measureSize / 2.0f, new Color(Color.Red.R, Color.Red.G, Color.Red.B, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)));
                    }                                      
                    break;
                case clockType.analog:
                    // The hour hand's angle is the fraction of the 720 minutes in a half day.
                    // Example: 15:30 gives 3 hours, 210 minutes and 210/720 ≈ 0.29 of a turn,
                    // about 1.83 radians (105 degrees).
                    float total_minutes = 720;
                    float current_hours = now.Hour;
                    if (current_hours >= 12)
                        current_hours -= 12;
                    float current_minutes = (current_hours * 60) + (now.Minute);
                    float fraction = (current_minutes / total_minutes);
                    float rotation_angle = (float)(fraction * (2 * Math.PI));
                    hourHand.Rotation = rotation_angle;
                    
                    // Only whole minutes are used, so the minute hand jumps once a minute. For
                    // example, 30 minutes gives π radians.
                    float minute_fraction = (float)(now.Minute / 60.0);
                    float minute_rotation_angle = (float)(minute_fraction * (2 * Math.PI));
                    minuteHand.Rotation = minute_rotation_angle;


                    // All three sprites take the inherited fade alpha, clamped into the byte
                    // range.
                    frame.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                    hourHand.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
                    minuteHand.Color = new Color((byte)255, (byte)255, (byte)255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));

                    // The minute hand is drawn last, so it sits above the hour hand and the frame.
                    frame.Draw(spriteBatch);
                    hourHand.Draw(spriteBatch);
                    minuteHand.Draw(spriteBatch);
                    break;
            }
           
            appUpdateOverlay(gameTime, spriteBatch);

        }



    }

    /// <summary>
    /// Common base for menu entries. It holds the selection flag, the text color that the flag
    /// picks, and the screen y the entry is centered on.
    /// </summary>
    class MenuOption
    {
        public Color textColor;
        public bool isSelected;

        /// <summary>
        /// Maps an option to its display text. In trial mode, four options (FullBlast, HappyEnding,
        /// Swedish, Pounding) get a purchase note added. Any option not listed falls back to "A".
        /// </summary>
        public static string getString(options aOption)
        {
            switch (aOption)
            {
                case options.Analog:
                    return "Analog";
                case options.Digital:
                    return "Digital";
                case options.FullBlast:
                    if (!Guide.IsTrialMode)
                        return "Full Blast";
                    else
                        return "Full Blast (Purchase to Unlock)";
                case options.HappyEnding:
                    if (!Guide.IsTrialMode)
                        return "Happy Endings";
                    else
                        return "Happy Endings (Purchase to Unlock)";                    
                case options.Pulse:
                    return "Pulse";
                case options.Swedish:
                    if (!Guide.IsTrialMode)
                        return "Swedish";
                    else
                        return "Swedish (Purchase to Unlock)";
                case options.Pounding:
                    if (!Guide.IsTrialMode)
                        return "Pounding";
                    else
                        return "Pounding (Purchase to Unlock)";
                case options.Shiatsu:
                    return "Shiatsu";
                case options.Custom:
                    return "Custom";
                case options.Game:
                    return "Game";
            }

            return "A";
        }

        public void setup()
        {
            if (isSelected)
            {
                textColor = Color.Black;
            }
            else
            {
                textColor = Color.White;
            }
        }

        
        /// <summary>
        /// Vertical center, in screen units, that the subclasses' draw methods center their text
        /// on.
        /// </summary>
        public int y;
        public MenuOption(int yGiven)
        {
            y = yGiven;
            isSelected = false;
        }
    }

    /// <summary>
    /// A menu entry that cycles through a value. It either steps through a list of options or
    /// through integers from low to high inclusive. While selected, it writes the current value
    /// into Settings every frame.
    /// </summary>
    class ToggleOption : MenuOption
    {
        ToggleType type;
        int low, high;
        int current;
        IntegerUse intUse;
        public string label;

        //Selection options
        public List<options> selectionOptions;
        int optionIndex;

        //Drawing
        Vector2 measurement;

        public ToggleOption(string labelGiven, List<options> optionsGiven, int yGiven, int indexGiven) : base(yGiven)
        {
            label = labelGiven;
            selectionOptions = optionsGiven;
            textColor = Color.White;
            optionIndex = indexGiven;
            type = ToggleType.optionBased;
        }

        public ToggleOption(string labelGiven, int lowGiven, int highGiven, int yGiven, int currentGiven, IntegerUse useGiven)
            : base(yGiven)
        {
            low = lowGiven;
            high = highGiven;
            current = currentGiven;
            label = labelGiven;
            type = ToggleType.integerBased;
            intUse = useGiven;

        }


        public void update()
        {
            if (isSelected)
            {
                textColor = Color.Black;
                

                if (type == ToggleType.optionBased)
                {
                    // Input is edge-triggered: the stick counts only on the frame it crosses 0.7
                    // from below (or -0.7 from above), so holding it steps once.
                    if (GameInfo.mainPlayerCurrentInput.lx >= 0.7 && GameInfo.mainPlayerPreviousInput.lx < 0.7)
                    {                     
                        optionIndex++;
                    }
                    if (GameInfo.mainPlayerCurrentInput.lx <= -0.7 && GameInfo.mainPlayerPreviousInput.lx > -0.7)
                    {
                        optionIndex--;
                    }

                    // A steps forward just like pushing right. Both on the same frame step twice.
                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                    {
                        optionIndex++;
                    }


                    // The index wraps at both ends, so stepping left from the first option reaches
                    // the last.
                    if (optionIndex < 0)
                        optionIndex = selectionOptions.Count - 1;
                    if (optionIndex >= selectionOptions.Count)
                        optionIndex = 0;


                }

                if (type == ToggleType.integerBased)
                {
                    if (GameInfo.mainPlayerCurrentInput.lx >= 0.7 && GameInfo.mainPlayerPreviousInput.lx < 0.7)
                    {
                        current++;
                    }
                    if (GameInfo.mainPlayerCurrentInput.lx <= -0.7 && GameInfo.mainPlayerPreviousInput.lx > -0.7)
                    {
                        current--;
                    }

                    if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                    {
                        current++;
                    }

                    // The range wraps at both ends. With low 1 and high 10, stepping up from 10
                    // gives 1, and stepping down from 1 gives 10.
                    if (current > high)
                        current = low;
                    if (current < low)
                        current = high;

                }




                // This runs on every frame the entry is selected, not only when the value changes.
                // Settings therefore keep matching the shown value for as long as the entry is
                // selected.
                updateSettings();
            }
            else
            {
                textColor = Color.White;
            }

        }

        /// <summary>
        /// Option-based entries map the current option onto the clock type, rumble type or
        /// soundtrack flag. Integer-based entries write only for maxNumber, into
        /// Settings.randomMax. Any other IntegerUse writes nothing.
        /// </summary>
        public void updateSettings()
        {
            if (type == ToggleType.optionBased)
            {
                switch (selectionOptions[optionIndex])
                {
                    case options.Analog:
                        Settings.currentClockType = clockType.analog;
                        break;
                    case options.Digital:
                        Settings.currentClockType = clockType.digital;
                        break;
                    case options.FullBlast:
                        Settings.currentRumbleType = autoRumbleType.constant;
                        break;
                    case options.Pulse:
                        Settings.currentRumbleType = autoRumbleType.pulse;
                        break;
                    case options.HappyEnding:
                        Settings.currentRumbleType = autoRumbleType.happyEndings;
                        break;
                    case options.Swedish:
                        Settings.currentRumbleType = autoRumbleType.Swedish;
                        break;
                    case options.Shiatsu:
                        Settings.currentRumbleType = autoRumbleType.Shiatsu;
                        break;
                    case options.Pounding:
                        Settings.currentRumbleType = autoRumbleType.pounding;
                        break;
                    case options.Game:
                        Settings.customSoundtrack = false;
                        break;
                    case options.Custom:
                        Settings.customSoundtrack = true;
                        break;
                }
            }

            if (type == ToggleType.integerBased)
            {
                switch (intUse)
                {
                    case IntegerUse.maxNumber:
                        Settings.randomMax = current;
                        break;
                }
            }
        }

        /// <summary>
        /// Draws "label: value" centered horizontally at x 640 and vertically on y, using the text
        /// color from update and the given alpha clamped into the byte range.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, int alphaValue)
        {
            Color drawColor = new Color(textColor.R, textColor.G, textColor.B, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));

            if (type == ToggleType.optionBased)
            {
                string currentOption = MenuOption.getString(selectionOptions[optionIndex]);
                measurement = GameContent.fonts["defaultfont"].MeasureString(label + ": " + currentOption);
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], label + ": " + currentOption, new Vector2(640 - measurement.X / 2.0f, y - measurement.Y / 2.0f), drawColor);
            }
            if (type == ToggleType.integerBased)
            {
                measurement = GameContent.fonts["defaultfont"].MeasureString(label + ": " + current);
                spriteBatch.DrawString(GameContent.fonts["defaultfont"], label + ": " + current, new Vector2(640 - measurement.X / 2.0f, y - measurement.Y / 2.0f), drawColor);
            }
        }
    }

    /// <summary>
    /// A menu entry that sets a request flag in Settings when A is pressed while it is selected.
    /// Other code reads and clears these flags.
    /// </summary>
    class SelectableOption : MenuOption
    {
        //Data
        string label;
        options option;

        //Draw stuff
        Vector2 measurement;

        //Constructor
        public SelectableOption(int yGiven, options optionGiven) : base(yGiven)
        {
            option = optionGiven;
            getLabel();
        }

        /// <summary>
        /// Options without a case here leave label unchanged.
        /// </summary>
        public void getLabel()
        {
            switch (option)
            {
                case options.returnToMenu:
                    label = "Return to Main Menu";
                    break;
                case options.returnToRumbleLoungeMenu:
                    label = "Return to Rumble Lounge Menu";
                    break;
                case options.Reset:
                    label = "Reset Super Button Mashing Bros";
                    break;
                case options.ResetAP:
                    label = "Reset Arrow Panic";
                    break;
                case options.Quit:
                    label = "Exit 360 Mega App Pack HD";
                    break;
                case options.resetMemory:
                    label = "Reset Memory Masters";
                    break;
                case options.FullBlast:
                    break;
                case options.Pulse:
                    break;
                case options.HappyEnding:
                    break;
            }

        }

        public void update()
        {
            if (isSelected)
            {
                // Edge-triggered, so holding A selects once.
                if (GameInfo.mainPlayerCurrentInput.a && !GameInfo.mainPlayerPreviousInput.a)
                {
                    select();
                }

                textColor = Color.Black;
            }
            else
            {
                textColor = Color.White;
            }

        }

        /// <summary>
        /// Only a flag is raised here. The action happens where the flag is read, as
        /// ClockApp.update does for menuReturnRequested.
        /// </summary>
        public void select()
        {
            switch (option)
            {
                case options.returnToMenu:
                    Settings.menuReturnRequested = true;
                    break;
                case options.returnToRumbleLoungeMenu:
                    Settings.rumbleLoungeMenuReturnRequested = true;
                    break;
                case options.Reset:
                    Settings.mashResetRequested = true;
                    break;
                case options.ResetAP:
                    Settings.apResetRequested = true;
                    break;
                case options.Quit:
                    Settings.gameQuitRequested = true;
                    break;
                case options.resetMemory:
                    Settings.memoryResetRequested = true;
                    break;
                case options.FullBlast:
                    break;
                case options.Pulse:
                    break;
                case options.HappyEnding:
                    break;
            }
        }

        /// <summary>
        /// The text is measured again on every draw, so it stays centered at x 640 and on y.
        /// </summary>
        public void draw(SpriteBatch spriteBatch, int alphaValue)
        {
            measurement = GameContent.fonts["defaultfont"].MeasureString(label);
            Color drawColor = new Color(textColor.R, textColor.G, textColor.B, (byte)MathHelper.Clamp(alphaValue, 0f, 255f));
            spriteBatch.DrawString(GameContent.fonts["defaultfont"], label, new Vector2(640 - measurement.X / 2.0f, y - measurement.Y / 2.0f), drawColor);
        }
    }

    /// <summary>
    /// Pairs an app with the sprite that stands for it on screen.
    /// </summary>
    class AppTitleCard
    {
        public App associatedApp;
        public DestinationSprite representingSprite;

        public AppTitleCard(App appGiven, Texture2D texture)
        {
            associatedApp = appGiven;
            // The sprite starts at the origin with the origin as its target, so its first update
            // marks the move complete. setDestination with any other point then restarts movement.
            representingSprite = new DestinationSprite(texture, Vector2.Zero, Vector2.Zero);
        }


    }
}

/*
 * Snapshot of one gamepad's buttons and stick positions for a fixed player index. update polls the
 * pad through GamePad.GetState and overwrites the button flags and the four stick axes. copy
 * produces a separate Input for the same player, so a frame's state can be kept as the previous
 * snapshot.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _360MegaAppPackHD
{
    // inputs object
    class Input
    {
        /// <summary>
        /// Fixed at construction and read by every update.
        /// </summary>
        PlayerIndex player;
        
        public Boolean a, b, x, y, rb, lb, start, back, dup, dright, ddown, dleft;
        /// <summary>
        /// Stick axes run from -1 to 1 with up positive on Y; the calculator compares them against
        /// 0.7.
        /// </summary>
        public double lx, ly, rx, ry, rt, lt;

        /// <summary>
        /// Leaves player at its default enum value.
        /// </summary>
        public Input()
        {
            a = b = x = y = rb = lb = start = back = dup = dright = ddown = dleft = false;
            lx = ly = rx = ry = rt = lt = 0.0;
        }

        public Input(PlayerIndex playerGiven)
        {
            this.player = playerGiven;
            a = b = x = y = rb = lb = start = back = dup = dright = ddown = dleft = false;
            lx = ly = rx = ry = rt = lt = 0.0;
        }

        public Input copy()
        {
            // A new object, so later updates of this Input leave the copy unchanged.
            Input copy = new Input(this.player);
            copy.a = this.a;
            copy.b = this.b;
            copy.x = this.x;
            copy.y = this.y;
            copy.start = this.start;
            copy.back = this.back;
            copy.lb = this.lb;
            copy.rb = this.rb;
            copy.lx = this.lx;
            copy.ly = this.ly;
            copy.rx = this.rx;
            copy.ry = this.ry;

            return copy;
        }

        public void update()
        {
            // Each button flag is true only while the button is held at this poll; presses are
            // found by comparing against the previous copy.
            GamePadState gamePadState = GamePad.GetState(player);
            
            if (gamePadState.Buttons.A == ButtonState.Pressed)
                this.a = true;
            else
                this.a = false;

            if (gamePadState.Buttons.B == ButtonState.Pressed)
                this.b = true;
            else
                this.b = false;

            if (gamePadState.Buttons.X == ButtonState.Pressed)
                this.x = true;
            else
                this.x = false;

            if (gamePadState.Buttons.Y == ButtonState.Pressed)
                this.y = true;
            else
                this.y = false;

            if (gamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                this.lb = true;
            else
                this.lb = false;

            if (gamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                this.rb = true;
            else
                this.rb = false;

            if (gamePadState.Buttons.Start == ButtonState.Pressed)
                this.start = true;
            else
                this.start = false;

            if (gamePadState.Buttons.Back == ButtonState.Pressed)
                this.back = true;
            else
                this.back = false;

            this.lx = gamePadState.ThumbSticks.Left.X;
            this.ly = gamePadState.ThumbSticks.Left.Y;

            this.rx = gamePadState.ThumbSticks.Right.X;
            this.ry = gamePadState.ThumbSticks.Right.Y;
        }
    }
}

/*
 * Holds the controller state every app reads, as static pairs of current and previous Input
 * snapshots: one pair for the chosen main player and one per pad. Each frame, the update methods
 * copy current into previous before polling again. That is what lets apps detect a press as
 * current true with previous false. assignMainPlayer must run before the main player's inputs are
 * read, since those fields start null.
 */
using Microsoft.Xna.Framework;

namespace _360MegaAppPackHD
{
    class GameInfo
    {        
        public static PlayerIndex mainPlayer;
        /// <summary>
        /// Separate objects from the p1 to p4 inputs, polled only by updatePlayerInput.
        /// </summary>
        public static Input mainPlayerCurrentInput, mainPlayerPreviousInput;

        public static Input p1CurrentInput = new Input(PlayerIndex.One);
        public static Input p1PreviousInput = new Input(PlayerIndex.One);

        public static Input p2CurrentInput = new Input(PlayerIndex.Two);
        /// <summary>
        /// These previous inputs are null until allUpdateInput has run once.
        /// </summary>
        public static Input p2PreviousInput;

        public static Input p3CurrentInput = new Input(PlayerIndex.Three);
        public static Input p3PreviousInput;

        public static Input p4CurrentInput = new Input(PlayerIndex.Four);
        public static Input p4PreviousInput;

        public static void assignMainPlayer(PlayerIndex playerGiven)
        {
            mainPlayer = playerGiven;
            mainPlayerCurrentInput = new Input(playerGiven);
            mainPlayerPreviousInput = new Input(playerGiven);
        }

        public static Input getCurrentInput(PlayerIndex playerGiven)
        {
            switch (playerGiven)
            {
                case PlayerIndex.One:
                    return GameInfo.p1CurrentInput;
                case PlayerIndex.Two:
                    return GameInfo.p2CurrentInput;
                case PlayerIndex.Three:
                    return GameInfo.p3CurrentInput;
                case PlayerIndex.Four:
                    return GameInfo.p4CurrentInput;
                default:
                    // Any index outside One to Four falls back to the main player's input.
                    return GameInfo.mainPlayerCurrentInput;
            }
        }

        public static Input getPreviousInput(PlayerIndex playerGiven)
        {
            switch (playerGiven)
            {
                case PlayerIndex.One:
                    return GameInfo.p1PreviousInput;
                case PlayerIndex.Two:
                    return GameInfo.p2PreviousInput;
                case PlayerIndex.Three:
                    return GameInfo.p3PreviousInput;
                case PlayerIndex.Four:
                    return GameInfo.p4PreviousInput;
                default:
                    return GameInfo.mainPlayerPreviousInput;
            }
        }

        public static void allUpdateInput()
        {
            // Copy before update: if previous held the same object as current, both would change
            // together and no press edge could be seen.
            GameInfo.p1PreviousInput = GameInfo.p1CurrentInput.copy();
            GameInfo.p1CurrentInput.update();

            GameInfo.p2PreviousInput = GameInfo.p2CurrentInput.copy();
            GameInfo.p2CurrentInput.update();
    
            GameInfo.p3PreviousInput = GameInfo.p3CurrentInput.copy();
            GameInfo.p3CurrentInput.update();
    
            GameInfo.p4PreviousInput = GameInfo.p4CurrentInput.copy();
            GameInfo.p4CurrentInput.update();
        }

        /// <summary>
        /// Call once per frame; a second call in the same frame makes previous equal current and
        /// hides presses.
        /// </summary>
        public static void updatePlayerInput()
        {
            mainPlayerPreviousInput = mainPlayerCurrentInput.copy();
            mainPlayerCurrentInput.update();
        }
    }
}

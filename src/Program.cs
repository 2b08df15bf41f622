#region Using Statements
#endregion

namespace _360MegaAppPackHD {
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args) {
            // Run blocks until the game exits; the using block then disposes it.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _360MegaAppPackHD
{
    /// <summary>
    /// Top-level owner that resets the shared Settings and then hands every frame to the main menu.
    /// </summary>
    class AppControl
    {
        SpriteBatch spriteBatch;
        MainMenu menu;

        public AppControl(SpriteBatch spriteBatchGiven)
        {
            spriteBatch = spriteBatchGiven;
            menu = new MainMenu();
            // Runs after the menu is built, so the menu constructor sees Settings at their default
            // values.
            Settings.initialize();
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            menu.update(gameTime, spriteBatch);
        }
    }
}

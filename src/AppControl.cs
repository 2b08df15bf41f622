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
            // Runs before the menu is built, so the menus of the main menu and its apps start from
            // the default Settings.
            Settings.initialize();
            menu = new MainMenu();
        }

        public void update(GameTime gameTime, SpriteBatch spriteBatch)
        {
            menu.update(gameTime, spriteBatch);
        }
    }
}

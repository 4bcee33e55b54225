using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// This is an game modes of the game.
/// </summary>
public enum EGMODE
{
    /// <summary>
    /// The order sets the numeric values, so add new modes just before GMODE_END, which is a count
    /// and not a mode.
    /// </summary>
    GMODE_NONE = 0, // nothing
    GMODE_START, // Start Screen
    GMODE_GAME, // Game
    GMODE_SHOP, // Shop
    GMODE_MENU, // Menu
    GMODE_LOADING, // Loading
    GMODE_HIGHSCORE, // Highscore
    GMODE_AWARDS, // Awards
    GMODE_GAMEOVER, //Game over
    GMODE_HOWTOPLAY, // How to play
    GMODE_SPLASHSCREEN, //Splash screen
    GMODE_ADJUSTSCREEN, //Adjust screen
    GMODE_PURCHASE, // Purchase screen
    GMODE_ADVERTISING, // Advertising screen
    GMODE_END
}

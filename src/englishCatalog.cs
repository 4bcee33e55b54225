/// <summary>
/// Holds the interface text as a fixed array indexed by position, so entries must keep their order.
/// </summary>
public class englishCatalog
{
	public englishCatalog()
	{
	}

	/// <summary>
	/// Some labels such as Settings and Resume appear twice, so each use keeps its own index; the
	/// array holds 53 entries.
	/// </summary>
	public static string[] strings = new string[53]
	{
		"1 Player", "2 Player", "Easy", "Normal", "Hard", "Reset", "OK", "Cancel", "Play", "Resume",
		"Awards", "Highscore", "Settings", "Help", "Settings", "3D Mode", "2D Mode", "Screensize", "NoSound", "Music FX",
		"Share", "FX", "Reset Savegame ?", "Pause", "Resume", "Restart Level", "Main Menu", "Level End", "Player Score:", "2. Player Score:",
		"score", "lives", "health", "move player", "bombs", "fire", "weapons upgrade", "special items", "shield", "companion",
		"rocket", "bomb", "1 up", "game over", "victory", "score:", "killed enemies:", "bullets fired:", "Player 1", "Player 2",
		"Loading ...", "press fire", "no second Controler detected."
	};
}

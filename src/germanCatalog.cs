/*
 * Holds the German user interface texts as one static array. They are grouped as player counts,
 * difficulties, dialog buttons, menus, settings, sound options, pause and level-end screens, HUD
 * labels, controls, pickups, game over statistics and loading prompts.
 */
using Microsoft.Xna.Framework.GamerServices;

public class germanCatalog
{
    public germanCatalog()
    {}

    /// <summary>
    /// Entries have no keys, so each is found only by position; inserting or removing one shifts
    /// every later index, and repeated words such as Fortsetzen take separate slots.
    /// </summary>
    public static string[] strings =
    {
        "1 Spieler",
        "2 Spieler",
        
        "Leicht",
        "Normal",
        "Schwer",

        "reset",
        "OK",
        "Abbrechen",

        "Spielen",
        "Fortsetzen",
        "Erfolge",
        "Highscore",
        "Einstellungen",
        "Hilfe",

        "Einstellungen",
        "3D Modus",
        "2D Modus",
        "Bildgröße",

        "Kein Sound",
        "Musik + Effekte",
        "Teilen",
        "Effekte",
        "Speicherstand entfernen ?",

        "Pause",
        "Fortsetzen",
        "Level neustarten",
        "Hauptmenue",
        
        "Level ende",
        "Spieler Punkte:",
        "2. Spieler Punkte:",

        "Punkte",
        "Leben",
        "Energie",

        "Spieler Steuern",
        "Bomben",
        "Feuer",

        "Waffen Verbesserung",
        "Spezielle Elemente",
        "Schutzschild",
        "Helfer",
        
        "Rakete",
        "Bombe",
        
        "1 Leben",

        "game over",
        "Gewonnen!",
        "Punkte:",
        "feinde erledigt:",
        "Geschosse abgefeuert:",

        "Spieler 1",
        "Spieler 2",

        "Lade ...",
        "DrÜcke Feuer",
        "keinen zweiten Controler gefunden."
    };

}

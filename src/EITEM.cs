/*
 * Item kinds numbered from zero in declaration order, so END equals 11, the number of kinds before
 * it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// This is an item type.
/// </summary>
public enum EITEM
{
    GUN=0,
    MAGMA,
    PLASMA,
    LASER,
    SONIC,
    HEALTH,
    ONEUP,
    SHIELD,
    COMPANION,
    ROCKET,
    BOMB,
    END
}

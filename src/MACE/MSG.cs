/*
 * Identifiers for user-facing text, numbered from zero in declaration order, so inserting or
 * reordering members shifts the numeric value of every later identifier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
    /// <summary>
    /// This is an enumeration for language independent strings by id.
    /// </summary>
    public enum MSG
    {
        /// <summary>
        /// The explicit zero anchors the sequence: MSG_IDTWOPLAYERTEXT is 1 and MSG_IDEASYTEXT is
        /// 2.
        /// </summary>
        MSG_IDSINGLEPLAYERTEXT = 0,
        MSG_IDTWOPLAYERTEXT,
        MSG_IDEASYTEXT,
        MSG_IDNORMALTEXT,
        MSG_IDHARDTEXT,
        MSG_IDRESETTEXT,
        MSG_IDOKTEXT,
        MSG_IDCANCELTEXT,
        MSG_IDPLAYTEXT,
        MSG_IDRESUMETEXT,
        MSG_IDAWARDSTEXT,
        MSG_IDHIGHSCORETEXT,
        MSG_IDSETTINGSTEXT,
        MSG_IDHELPTEXT,
        MSG_IDSETTINGSOLTEXT,
        MSG_ID3DMODE,
        MSG_ID2DMODE,
        MSG_IDSCREEN,
        MSG_IDNOSOUNDTEXT,
        MSG_IDMUSICFXTEXT,
        MSG_IDSHARE,
        MSG_IDFXTEXT,
        MSG_IDREQUESTERRESETTEXT,
        MSG_IDPAUSEPAUSETEXT,
        MSG_IDPAUSERESUMETEXT,
        MSG_IDPAUSERESTARTTEXT,
        MSG_IDPAUSEMAINMENUTEXT,
        MSG_IDLEVELENDTEXT,
        MSG_IDPLAYER1SCORETEXT,
        MSG_IDPLAYER2SCORETEXT,
        /// <summary>
        /// The HTP identifiers run consecutively from 30 for score through 42 for one-up.
        /// </summary>
        MSG_IDHTPSCORE,
        MSG_IDHTPLIVES,
        MSG_IDHTPHEALTH,
        MSG_IDHTPPLAYERCONTROL,
        MSG_IDHTPBOMBS,
        MSG_IDHTPFIRE,
        MSG_IDHTPWEAPONUPGRADE,
        MSG_IDHTPSPECIALITEMS,
        MSG_IDHTPSHIELD,
        MSG_IDHTPCOMPANION,
        MSG_IDHTPROCKET,
        MSG_IDHTPBOMB,
        MSG_IDHTP1UP,
        MSG_IDGAMEOVER,
        MSG_IDVICTORY,
        MSG_IDSCORE,
        MSG_IDKILLEDENEMYS,
        MSG_IDBULLETS,
        MSG_IDPLAYER1,
        MSG_IDPLAYER2,
        MSG_IDLOADING,
        MSG_IDPRESSFIRE,
        /// <summary>
        /// Last member, value 52; unlike EITEM and EFORMATIONSTYPE there is no closing end member.
        /// </summary>
        MSG_IDCONNECTSECONDCONTROLER
    }
}

/*
 * Applies one of a fixed set of palettes, chosen by a SaveSystem.COLOR_PREF value, to the PLAYER
 * field. It does this by writing eight named color properties, _COLOR_A1 to _COLOR_A4 and
 * _COLOR_B1 to _COLOR_B4, through PLAYER's SetColor method. SET_PLAYER keeps no state of its own;
 * the only state it touches is PLAYER, which is declared in another part of this partial class and
 * must refer to an object before the first call. Every case that writes colors overwrites all
 * eight properties, so the last such case decides what PLAYER holds, and the two cases that write
 * nothing leave the previous palette in place.
 */
using UnityEngine;
public partial class COLOR_CONTROL : MonoBehaviour
{
    /// <summary>
    /// Rewrites PLAYER's colors for preference C with a single switch, in which each palette case
    /// makes eight SetColor calls and then breaks. Because of this, the result never depends on
    /// what PLAYER held before, except for BONNIE, EMA and values with no case. Each Color32 is
    /// implicitly converted to a float Color by dividing every channel by 255, so (57, 62, 66, 255)
    /// reaches PLAYER as about (0.224, 0.243, 0.259, 1.0).
    /// </summary>
    public void SET_PLAYER(SaveSystem.COLOR_PREF C)
    {
        // The switch has no default branch. A COLOR_PREF value with no case here, including an
        // integer cast to the enum that matches no member, writes no property and raises no
        // exception, so PLAYER keeps exactly what the last matched palette case set.
        switch (C)
        {
            // TIME's B group (B1 247,234,133 and B3 211,137,57) is shared by COLOR1, COLOR6,
            // COLOR7, COLOR20, COLOR21, COLOR29 and COLOR30. Its non-black A2 of 238,191,230
            // appears only here and in COLOR1.
            case SaveSystem.COLOR_PREF.TIME:
                PLAYER.SetColor("_COLOR_A1", new Color32(183, 183, 147, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(238, 191, 230, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(117, 114, 87, 255));
                // A4 and B4 both get 57,62,66,255 here, and that pair is identical in every
                // numbered case and in CRYSTAL. Moving between those palettes therefore never
                // changes A4 or B4; only COLOR_OW and GHOST put a different value in A4.
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                // B2 is opaque black in every case that writes colors, except GHOST, which keeps
                // the black RGB but lowers the alpha to 1.
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR1 matches TIME in A2, A4 and the whole B group, so switching between these two
            // palettes changes only A1 and A3.
            case SaveSystem.COLOR_PREF.COLOR1:
                PLAYER.SetColor("_COLOR_A1", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(238, 191, 230, 255));
                // This A3 value (220,139,214) returns as B3 in COLOR9 and COLOR34, where this
                // case's A1 (255,242,246) likewise becomes B1. COLOR36 uses it as both A1 and B1,
                // and COLOR_OW uses it as A2.
                PLAYER.SetColor("_COLOR_A3", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // From COLOR2 onward, and in CRYSTAL, A2 and B2 are both opaque black. Between these
            // palettes only A1, A3, B1 and B3 vary.
            case SaveSystem.COLOR_PREF.COLOR2:
                PLAYER.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(147, 122, 67, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                // This B3 (57,160,126) is reused as A3 in COLOR37 and as both A3 and B3 in
                // COLOR40.
                PLAYER.SetColor("_COLOR_B3", new Color32(57, 160, 126, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // A1 and B1 share 107,219,145 while A3 and B3 differ, so the two groups agree on one
            // property pair only. COLOR10 reuses this A1 with a different A3.
            case SaveSystem.COLOR_PREF.COLOR3:
                PLAYER.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(163, 117, 203, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(107, 219, 145, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(156, 114, 145, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR4's B pair (126,220,142 and 111,128,138) is exactly COLOR23's A pair, so those
            // two palettes share the colors across groups.
            case SaveSystem.COLOR_PREF.COLOR4:
                PLAYER.SetColor("_COLOR_A1", new Color32(217, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(126, 103, 200, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(126, 220, 142, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(111, 128, 138, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // In COLOR5 every _COLOR_An gets the same value as its _COLOR_Bn. The same mirroring
            // holds in COLOR7, COLOR11, COLOR12, COLOR16, COLOR18, COLOR31, COLOR32, COLOR36 and
            // COLOR40.
            case SaveSystem.COLOR_PREF.COLOR5:
                PLAYER.SetColor("_COLOR_A1", new Color32(237, 215, 126, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(255, 98, 141, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(237, 215, 126, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(255, 98, 141, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR6 and COLOR7 write the same B group, so going from one to the other changes
            // only A1 and A3.
            case SaveSystem.COLOR_PREF.COLOR6:
                PLAYER.SetColor("_COLOR_A1", new Color32(237, 236, 186, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(87, 150, 222, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR7's A group is also COLOR13's A group, and its B group is TIME's. COLOR13
            // departs from it only in B1 and B3.
            case SaveSystem.COLOR_PREF.COLOR7:
                PLAYER.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // The A1 value 219,237,231 is also written as A1 by COLOR15, COLOR17, COLOR19,
            // COLOR21, COLOR26, COLOR28, COLOR32, COLOR33, COLOR34 and COLOR39. Here B1 repeats it
            // while B3 (215,100,100) differs from A3.
            case SaveSystem.COLOR_PREF.COLOR8:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR9's B group is COLOR1's A1 and A3 moved into B1 and B3, and COLOR34 writes the
            // same B group.
            case SaveSystem.COLOR_PREF.COLOR9:
                PLAYER.SetColor("_COLOR_A1", new Color32(248, 200, 136, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(200, 112, 112, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR10 combines COLOR3's A1 with COLOR8's A3 (96,145,219). Its B3 (162,82,99) is
            // the value COLOR11 writes into both A3 and B3.
            case SaveSystem.COLOR_PREF.COLOR10:
                PLAYER.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(162, 82, 99, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR11 is mirrored, and its A1 (215,135,129) reappears as A3 in COLOR22.
            case SaveSystem.COLOR_PREF.COLOR11:
                PLAYER.SetColor("_COLOR_A1", new Color32(215, 135, 129, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(162, 82, 99, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(215, 135, 129, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(162, 82, 99, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR12 is mirrored, and none of its four non-shared values are written by any other
            // case.
            case SaveSystem.COLOR_PREF.COLOR12:
                PLAYER.SetColor("_COLOR_A1", new Color32(183, 209, 69, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(60, 123, 60, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(183, 209, 69, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(60, 123, 60, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR13 keeps COLOR7's A group. Its B1 matches the B1 of COLOR9 and COLOR34, while
            // its B3 (220,139,114) is written by no other case.
            case SaveSystem.COLOR_PREF.COLOR13:
                PLAYER.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(220, 139, 114, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR14's B3 (97,137,224) is shared with COLOR15 and COLOR17, and its whole B group
            // is the one COLOR17 writes. Its A3 is COLOR11's 162,82,99.
            case SaveSystem.COLOR_PREF.COLOR14:
                PLAYER.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(162, 82, 99, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(133, 207, 237, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(97, 137, 224, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // A1 equals B1 here, and A3 (97,137,159) and B3 (97,137,224) differ only in the last
            // channel, so the two groups nearly match.
            case SaveSystem.COLOR_PREF.COLOR15:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(97, 137, 159, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(97, 137, 224, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR16 is mirrored. Its 164,87,148 is also the A3 of COLOR18, COLOR27 and COLOR28.
            case SaveSystem.COLOR_PREF.COLOR16:
                PLAYER.SetColor("_COLOR_A1", new Color32(235, 195, 221, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(235, 195, 221, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR17 shares its B group with COLOR14, and its A3 equals its B3. The A and B
            // groups therefore differ only in the first property (219,237,231 against
            // 133,207,237).
            case SaveSystem.COLOR_PREF.COLOR17:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(97, 137, 224, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(133, 207, 237, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(97, 137, 224, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR18 is mirrored. Its A1 (120,209,219) is used as A3 by COLOR24.
            case SaveSystem.COLOR_PREF.COLOR18:
                PLAYER.SetColor("_COLOR_A1", new Color32(120, 209, 219, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(120, 209, 219, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR19 writes COLOR5's A3 and whole B group, so the only property that differs from
            // COLOR5 is A1 (219,237,231 instead of 237,215,126).
            case SaveSystem.COLOR_PREF.COLOR19:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(255, 98, 141, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(237, 215, 126, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(255, 98, 141, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR20 and COLOR29 share A1 (241,207,176) and TIME's B group, so they differ only
            // in A3: 163,117,203 here against 57,160,200 there.
            case SaveSystem.COLOR_PREF.COLOR20:
                PLAYER.SetColor("_COLOR_A1", new Color32(241, 207, 176, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(163, 117, 203, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR21 is COLOR8's A group (219,237,231 and 96,145,219) combined with TIME's B
            // group.
            case SaveSystem.COLOR_PREF.COLOR21:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR22's A1 is the same as COLOR6's A1, and its A3 is COLOR11's A1.
            case SaveSystem.COLOR_PREF.COLOR22:
                PLAYER.SetColor("_COLOR_A1", new Color32(237, 236, 186, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(215, 135, 129, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(237, 237, 186, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(163, 117, 207, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR23's B group (138,152,153 and 82,107,141) is also written by COLOR33.
            case SaveSystem.COLOR_PREF.COLOR23:
                PLAYER.SetColor("_COLOR_A1", new Color32(126, 220, 142, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(111, 128, 138, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(138, 152, 153, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(82, 107, 141, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR24's A1 (215,100,100) is COLOR8's B3 and the A3 of COLOR25 and COLOR30. Its B3
            // (120,130,132) is shared with COLOR25 and with both third properties of COLOR32.
            case SaveSystem.COLOR_PREF.COLOR24:
                PLAYER.SetColor("_COLOR_A1", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(120, 209, 219, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR25 and COLOR30 write the same A group and the same B1, so they differ only in
            // B3 (120,130,132 here, 211,137,57 in COLOR30).
            case SaveSystem.COLOR_PREF.COLOR25:
                PLAYER.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR26 and COLOR34 write the same A group (219,237,231 and 94,184,195) and differ
            // only in the B group.
            case SaveSystem.COLOR_PREF.COLOR26:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(94, 184, 195, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR27 and COLOR28 write identical values except A1 (126,220,142 here, 219,237,231
            // in COLOR28). The B pair 242,240,141 and 255,158,57 appears only in these two cases.
            case SaveSystem.COLOR_PREF.COLOR27:
                PLAYER.SetColor("_COLOR_A1", new Color32(126, 220, 142, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(242, 240, 141, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(255, 158, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            case SaveSystem.COLOR_PREF.COLOR28:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(242, 240, 141, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(255, 158, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            case SaveSystem.COLOR_PREF.COLOR29:
                PLAYER.SetColor("_COLOR_A1", new Color32(241, 207, 176, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                // This A3 (57,160,200) is the only property that separates COLOR29 from COLOR20.
                PLAYER.SetColor("_COLOR_A3", new Color32(57, 160, 200, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR30's A group is identical to COLOR25's, and its B group is TIME's.
            case SaveSystem.COLOR_PREF.COLOR30:
                PLAYER.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR31 is mirrored, and its two non-shared values are written by no other case.
            case SaveSystem.COLOR_PREF.COLOR31:
                PLAYER.SetColor("_COLOR_A1", new Color32(123, 143, 191, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(91, 104, 162, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(123, 143, 191, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(91, 104, 162, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR32 is mirrored, using the common 219,237,231 for A1 and B1 and 120,130,132 for
            // A3 and B3.
            case SaveSystem.COLOR_PREF.COLOR32:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR33 pairs COLOR11's A3 (162,82,99) with COLOR23's B group.
            case SaveSystem.COLOR_PREF.COLOR33:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(162, 82, 99, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(138, 152, 153, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(82, 107, 141, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR34 is assembled from two other palettes: COLOR26's A group and COLOR9's B
            // group.
            case SaveSystem.COLOR_PREF.COLOR34:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(94, 184, 195, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // A1 equals B1 (232,225,185). Its A3 is COLOR3's B3 (156,114,145), and its B3 is
            // COLOR8's A3 (96,145,219).
            case SaveSystem.COLOR_PREF.COLOR35:
                PLAYER.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(156, 114, 145, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(232, 225, 185, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR36 is mirrored, and its 126,103,200 is also COLOR4's A3.
            case SaveSystem.COLOR_PREF.COLOR36:
                PLAYER.SetColor("_COLOR_A1", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(126, 103, 200, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(126, 103, 200, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // This A3 matches COLOR2's B3 and COLOR40's third properties, and B1 repeats A1
            // (247,234,133).
            case SaveSystem.COLOR_PREF.COLOR37:
                PLAYER.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(57, 160, 126, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(215, 100, 200, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR38's A1 (222,191,234) is written by no other case. Its B3 is the 156,114,145
            // used by COLOR3 and COLOR35.
            case SaveSystem.COLOR_PREF.COLOR38:
                PLAYER.SetColor("_COLOR_A1", new Color32(222, 191, 234, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(156, 114, 145, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR39's A3 (146,132,179) is written by no other case, and its B3 is COLOR8's
            // 215,100,100.
            case SaveSystem.COLOR_PREF.COLOR39:
                PLAYER.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(146, 132, 179, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(215, 100, 100, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR40 is mirrored, and it shares A1 241,207,176 with COLOR20 and COLOR29.
            case SaveSystem.COLOR_PREF.COLOR40:
                PLAYER.SetColor("_COLOR_A1", new Color32(241, 207, 176, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(57, 160, 126, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(241, 207, 176, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(57, 160, 126, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLOR_OW reorders the A group. A1 receives the 57,62,66 that other cases put in A4,
            // and A4 receives 255,242,246, so code reading A4 here gets a different value than in
            // any numbered palette. Its B group is TIME's.
            case SaveSystem.COLOR_PREF.COLOR_OW:
                PLAYER.SetColor("_COLOR_A1", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(220, 139, 214, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(238, 191, 230, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // GHOST repeats COLOR_OW's RGB values property for property, but with alpha 1 on A1–A3
            // and B1–B3. After conversion that alpha is 1/255, about 0.004, while A4 and B4 keep
            // 255 (1.0). Any later palette case writes alpha 255 back into all eight properties,
            // but BONNIE, EMA or an unmatched value leaves the low alpha in place.
            case SaveSystem.COLOR_PREF.GHOST:
                PLAYER.SetColor("_COLOR_A1", new Color32(57, 62, 66, 1));
                PLAYER.SetColor("_COLOR_A2", new Color32(220, 139, 214, 1));
                PLAYER.SetColor("_COLOR_A3", new Color32(238, 191, 230, 1));
                PLAYER.SetColor("_COLOR_A4", new Color32(255, 242, 246, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(247, 234, 133, 1));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 1));
                PLAYER.SetColor("_COLOR_B3", new Color32(211, 137, 57, 1));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // CRYSTAL keeps black A2 and B2 and the shared A4 and B4 values. Its B1
            // (255,255,255,255) is the only value in the table with every channel at 255.
            case SaveSystem.COLOR_PREF.CRYSTAL:
                PLAYER.SetColor("_COLOR_A1", new Color32(255, 250, 00, 255));
                PLAYER.SetColor("_COLOR_A2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_A3", new Color32(255, 0, 177, 255));
                PLAYER.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                PLAYER.SetColor("_COLOR_B1", new Color32(255, 255, 255, 255));
                PLAYER.SetColor("_COLOR_B2", new Color32(00, 00, 00, 255));
                PLAYER.SetColor("_COLOR_B3", new Color32(00, 222, 255, 255));
                PLAYER.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // BONNIE is matched but writes nothing, so PLAYER keeps whatever colors the previous
            // call, or its initial setup, gave it.
            case SaveSystem.COLOR_PREF.BONNIE:
                break;
            // EMA behaves like BONNIE: it writes no property and leaves every color as it was.
            case SaveSystem.COLOR_PREF.EMA:
                break;
        }
    }
}

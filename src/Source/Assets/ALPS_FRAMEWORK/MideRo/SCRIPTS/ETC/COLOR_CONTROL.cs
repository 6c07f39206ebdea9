/*
 * Sets the HUD colour scheme from a palette choice: OLD_SET_HUD maps each COLOR_PREF value it
 * handles, COLOR1 through COLOR40, to eight fixed colours and writes them by property name through
 * HUD.SetColor. The eight names form two groups of four, _COLOR_A1 to _COLOR_A4 and _COLOR_B1 to
 * _COLOR_B4. Every case writes all eight, so a new palette fully replaces whatever the previous
 * call set. The method keeps no state of its own and returns nothing; its only effect is on HUD,
 * which has to be assigned before the call. A value that matches no case changes nothing.
 */
using static SaveSystem;
using UnityEngine;

public partial class COLOR_CONTROL : MonoBehaviour
{   
    //HUD色
    public void OLD_SET_HUD(COLOR_PREF C)
    {
        // The switch has no default branch, so a COLOR_PREF value outside the listed cases writes
        // nothing and the previous colours stay in place. All values are Color32 with each channel
        // from 0 to 255 and alpha 255, so every colour is fully opaque. Across the cases,
        // _COLOR_B2 is always black (0, 0, 0), and _COLOR_A2 is black in every case except COLOR1.
        // Slot 4 of both groups is the dark grey (57, 62, 66) except in COLOR14, COLOR23 and
        // COLOR27. A new case must set all eight names, or the HUD keeps stale values from the
        // last palette applied.
        switch (C)
        {
            // COLOR1 is the only case with a non-black _COLOR_A2, (238, 191, 230). Its A group
            // runs from (255, 242, 246) in slot 1 to (220, 139, 214) in slot 3, with the usual
            // dark grey in slot 4.
            case COLOR_PREF.COLOR1://ボール:黄
                HUD.SetColor("_COLOR_A1", new Color32(255, 242, 246, 255));
                HUD.SetColor("_COLOR_A2", new Color32(238, 191, 230, 255));
                HUD.SetColor("_COLOR_A3", new Color32(220, 139, 214, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // This B pair, (247, 234, 133) in slot 1 and (211, 137, 57) in slot 3, is reused
                // unchanged as the B group of COLOR6, COLOR21, COLOR29 and COLOR30, and as both
                // groups of COLOR7 and the A group of COLOR13; changing it here changes none of
                // those.
                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR2 opens with A1 (232, 225, 185), the same slot-1 colour as the A groups of
            // COLOR25, COLOR30 and COLOR35, and pairs it with A3 (147, 122, 67). Its B group keeps
            // the yellow slot 1 but uses (57, 160, 126) in slot 3.
            case COLOR_PREF.COLOR2://ボール:黄　ステージ:黄
                HUD.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(147, 122, 67, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(57, 160, 126, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR3 gives both groups the same slot 1, (107, 219, 145), so A and B differ only in
            // slot 3: (163, 117, 203) for A and (156, 114, 145) for B.
            case COLOR_PREF.COLOR3:
                HUD.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(163, 117, 203, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(156, 114, 145, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR4 writes (57, 62, 66) to slot 3 as well as slot 4, so those two slots show one
            // colour. The A and B groups are identical, with (94, 185, 195) in slot 1.
            case COLOR_PREF.COLOR4:
                HUD.SetColor("_COLOR_A1", new Color32(94, 185, 195, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(94, 185, 195, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR5 puts the same colour in slot 1 and slot 3 of each group. The A group uses
            // (247, 234, 133) and the B group (247, 234, 113), so the two groups differ only in
            // the blue channel, 133 against 113.
            case COLOR_PREF.COLOR5:
                HUD.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 113, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(247, 234, 113, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR6 pairs A1 (237, 236, 186) with A3 (87, 150, 222). Its B group is the yellow
            // and orange pair written first in COLOR1.
            case COLOR_PREF.COLOR6:
                HUD.SetColor("_COLOR_A1", new Color32(237, 236, 186, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(87, 150, 222, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR7 writes the same yellow and orange pair to both groups, so A and B match
            // exactly; this pair is also the A group of COLOR13.
            case COLOR_PREF.COLOR7:
                HUD.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR8 uses (219, 237, 231) with (96, 145, 219) for A, the same A group as COLOR21
            // and COLOR33. Its B group keeps slot 1 and switches slot 3 to (215, 100, 100).
            case COLOR_PREF.COLOR8:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR9's B group repeats COLOR1's A slots 1 and 3, (255, 242, 246) and (220, 139,
            // 214), but its slot 2 stays black where COLOR1's A2 is (238, 191, 230). The A group
            // pairs (248, 200, 136) with (200, 112, 112).
            case COLOR_PREF.COLOR9:
                HUD.SetColor("_COLOR_A1", new Color32(248, 200, 136, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(200, 112, 112, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(220, 139, 214, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR10 has A (107, 219, 145) with (96, 145, 219) and B (215, 100, 100) with (162,
            // 82, 99); that last colour is also slot 3 of both groups in COLOR11.
            case COLOR_PREF.COLOR10:
                HUD.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(162, 82, 99, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR11 writes the same four colours to both groups, (215, 135, 129) in slot 1 and
            // (162, 82, 99) in slot 3, so A and B look alike.
            case COLOR_PREF.COLOR11:
                HUD.SetColor("_COLOR_A1", new Color32(215, 135, 129, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(162, 82, 99, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(215, 135, 129, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(162, 82, 99, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR12 also mirrors A into B, with (183, 209, 69) in slot 1 and (60, 123, 60) in
            // slot 3.
            case COLOR_PREF.COLOR12:
                HUD.SetColor("_COLOR_A1", new Color32(183, 209, 69, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(60, 123, 60, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(183, 209, 69, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(60, 123, 60, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR13's A group equals COLOR7's, while its B group pairs (255, 242, 246) with
            // (220, 139, 114).
            case COLOR_PREF.COLOR13://黄色
                HUD.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(220, 139, 114, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR14 moves the dark grey (57, 62, 66) into A1 and writes the light (198, 193,
            // 189) to slot 4 of both groups; it is the only case whose A and B slot 1 use these
            // colours. A3 (35, 116, 41), B1 (50, 57, 162) and B3 (44, 118, 198) appear in no other
            // case.
            case COLOR_PREF.COLOR14:
                HUD.SetColor("_COLOR_A1", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(35, 116, 41, 255));
                HUD.SetColor("_COLOR_A4", new Color32(198, 193, 189, 255));

                HUD.SetColor("_COLOR_B1", new Color32(50, 57, 162, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(44, 118, 198, 255));
                HUD.SetColor("_COLOR_B4", new Color32(198, 193, 189, 255));
                break;

            // COLOR15 fills slots 1 and 3 of both groups with the one colour (96, 145, 219),
            // leaving only the black slot 2 and grey slot 4 to differ.
            case COLOR_PREF.COLOR15://水色
                HUD.SetColor("_COLOR_A1", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR16 mirrors A into B with (235, 195, 221) in slot 1 and (164, 87, 148) in slot
            // 3; that slot-3 colour recurs in COLOR18.
            case COLOR_PREF.COLOR16:
                HUD.SetColor("_COLOR_A1", new Color32(235, 195, 221, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(235, 195, 221, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(164, 87, 148, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR17 uses (215, 100, 100) for slots 1 and 3 of both groups, so six of the eight
            // writes are that colour apart from slot 2 and slot 4.
            case COLOR_PREF.COLOR17:
                HUD.SetColor("_COLOR_A1", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR18 mirrors A into B with (120, 209, 219) in slot 1 and the same slot 3 as
            // COLOR16, (164, 87, 148).
            case COLOR_PREF.COLOR18:
                HUD.SetColor("_COLOR_A1", new Color32(120, 209, 219, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(164, 87, 148, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(120, 209, 219, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(164, 87, 148, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR19 writes (219, 237, 231) to slots 1 and 3 of both groups, the same
            // single-colour pattern as COLOR15 and COLOR17.
            case COLOR_PREF.COLOR19:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR20 and COLOR22 write exactly the same eight values, so selecting either gives
            // the same HUD. A1 here is (237, 236, 186) while B1 is (237, 237, 186).
            case COLOR_PREF.COLOR20:
                HUD.SetColor("_COLOR_A1", new Color32(237, 236, 186, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(215, 135, 129, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(237, 237, 186, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(163, 117, 207, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR21 combines COLOR8's A group, (219, 237, 231) with (96, 145, 219), with the B
            // group from COLOR1.
            case COLOR_PREF.COLOR21:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR22 repeats COLOR20 value for value; an edit to one of the two cases does not
            // carry over to the other.
            case COLOR_PREF.COLOR22:
                HUD.SetColor("_COLOR_A1", new Color32(237, 236, 186, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(215, 135, 129, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(237, 237, 186, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(163, 117, 207, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR23 puts the dark grey (57, 62, 66) in slots 1 and 3 and the light (219, 237,
            // 231) in slot 4, in both groups, the reverse of the usual light-over-dark
            // arrangement.
            case COLOR_PREF.COLOR23:
                HUD.SetColor("_COLOR_A1", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_A4", new Color32(219, 237, 231, 255));

                HUD.SetColor("_COLOR_B1", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(57, 62, 66, 255));
                HUD.SetColor("_COLOR_B4", new Color32(219, 237, 231, 255));
                break;

            // COLOR24 has A (215, 100, 100) with (120, 209, 219) and B (219, 237, 231) with the
            // grey (120, 130, 132), which also appears in COLOR25 and COLOR32.
            case COLOR_PREF.COLOR24:
                HUD.SetColor("_COLOR_A1", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(120, 209, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR25 shares its whole A group with COLOR30, (232, 225, 185) with (215, 100, 100),
            // and the same yellow B1; the two cases differ only in B3, (120, 130, 132) here
            // against (211, 137, 57) there.
            case COLOR_PREF.COLOR25:
                HUD.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR26 pairs (219, 237, 231) with (94, 184, 195) for A, the same A group as
            // COLOR34, and uses (96, 145, 219) for B3.
            case COLOR_PREF.COLOR26:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(94, 184, 195, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR27 writes black to all eight properties, including slot 4, so it is the only
            // case where A and B cannot be told apart by any slot.
            case COLOR_PREF.COLOR27:
                HUD.SetColor("_COLOR_A1", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A4", new Color32(0, 0, 0, 255));

                HUD.SetColor("_COLOR_B1", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B4", new Color32(0, 0, 0, 255));
                break;

            // COLOR28 fills slots 1 and 3 of both groups with (107, 219, 145), following the
            // single-colour pattern of COLOR15.
            case COLOR_PREF.COLOR28:
                HUD.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR29 shares its A group, (241, 207, 176) with (57, 160, 126), with COLOR40, but
            // its B group is COLOR1's yellow and orange pair.
            case COLOR_PREF.COLOR29:
                HUD.SetColor("_COLOR_A1", new Color32(241, 207, 176, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(57, 160, 126, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR30 has the same A group as COLOR25 and the same B group as COLOR1.
            case COLOR_PREF.COLOR30:
                HUD.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR31 gives both groups slot 3 (156, 114, 145) but different slot 1 values, (107,
            // 219, 145) for A and (235, 195, 221) for B.
            case COLOR_PREF.COLOR31:
                HUD.SetColor("_COLOR_A1", new Color32(107, 219, 145, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(156, 114, 145, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(235, 195, 221, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(156, 114, 145, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR32 mirrors A into B with (219, 237, 231) in slot 1 and the grey (120, 130, 132)
            // in slot 3.
            case COLOR_PREF.COLOR32:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR33 reuses COLOR8's A group, while its B pair (125, 189, 195) and (87, 114, 194)
            // appears in no other case.
            case COLOR_PREF.COLOR33:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(125, 189, 195, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(87, 114, 194, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR34 combines COLOR26's A group with the B group of COLOR9, (255, 242, 246) and
            // (220, 139, 214).
            case COLOR_PREF.COLOR34:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(94, 184, 195, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(255, 242, 246, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(220, 139, 214, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR35 gives both groups slot 1 (232, 225, 185) and differs only in slot 3: (156,
            // 114, 145) for A and (96, 145, 219) for B.
            case COLOR_PREF.COLOR35:
                HUD.SetColor("_COLOR_A1", new Color32(232, 225, 185, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(156, 114, 145, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(232, 225, 185, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR36 mirrors A into B with (220, 139, 214) in slot 1 and (126, 103, 200) in slot
            // 3.
            case COLOR_PREF.COLOR36:
                HUD.SetColor("_COLOR_A1", new Color32(220, 139, 214, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(126, 103, 200, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(220, 139, 214, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(126, 103, 200, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR37 keeps the yellow (247, 234, 133) in slot 1 of both groups, with A3 (57, 160,
            // 126) and B3 (215, 100, 200).
            case COLOR_PREF.COLOR37:
                HUD.SetColor("_COLOR_A1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(57, 160, 126, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(215, 100, 200, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR38 opens with A1 (222, 191, 234), a colour used in no other case, paired with
            // (96, 145, 219); its B group pairs yellow with (156, 114, 145).
            case COLOR_PREF.COLOR38:
                HUD.SetColor("_COLOR_A1", new Color32(222, 191, 234, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(96, 145, 219, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(156, 114, 145, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR39's A3 (146, 132, 179) appears only here; the B group pairs yellow with (215,
            // 100, 100).
            case COLOR_PREF.COLOR39:
                HUD.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(146, 132, 179, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(215, 100, 100, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;

            // COLOR40, the last case, writes COLOR29's A group into both groups, so A and B match;
            // after it the switch ends with no default branch.
            case COLOR_PREF.COLOR40:
                HUD.SetColor("_COLOR_A1", new Color32(241, 207, 176, 255));
                HUD.SetColor("_COLOR_A2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_A3", new Color32(57, 160, 126, 255));
                HUD.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                HUD.SetColor("_COLOR_B1", new Color32(241, 207, 176, 255));
                HUD.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                HUD.SetColor("_COLOR_B3", new Color32(57, 160, 126, 255));
                HUD.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
        }
    }

}

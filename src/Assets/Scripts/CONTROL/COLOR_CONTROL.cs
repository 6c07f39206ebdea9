/*
 * Recolors four shared targets, SETA, SETB, ENEMY and INT, to a fixed palette chosen by a
 * LEVELCONTROL.LEVEL_DATA value. SET_LEVEL is the only entry point: a switch picks one case, and
 * each case makes 32 SetColor calls, writing the eight properties _COLOR_A1 to _COLOR_A4 and
 * _COLOR_B1 to _COLOR_B4 on each target. No state is kept here beyond those four targets, so
 * whatever was applied last is what the targets show. Several cases hold identical values, so
 * changing one palette may mean editing more than one case.
 */
using UnityEngine;

public partial class COLOR_CONTROL : MonoBehaviour
{

    /// <summary>
    /// Takes the level value and writes its palette straight onto the four targets, returning
    /// nothing. Every matched case sets all eight properties on all four targets, so calling it
    /// again with a different level fully replaces the earlier colors and no value from the earlier
    /// level is left behind. Calling it twice with the same level is harmless because each call
    /// only overwrites the same properties with the same values. The method itself makes no null
    /// check, so SETA, SETB, ENEMY and INT must already be assigned before it runs.
    /// </summary>
    public void SET_LEVEL(LEVELCONTROL.LEVEL_DATA LD)
    {
        // There is no default branch, so a value that matches none of the cases below does nothing
        // and all four targets keep the colors they already had. If a new level is added to
        // LEVEL_DATA, it needs its own case here, or those targets will still show the previous
        // level's palette.
        switch (LD)
        {
            // In every case the same layout repeats: eight properties per target, set in the order
            // SETA, SETB, ENEMY, INT. In every call the A4 and B4 properties get (57, 62, 66,
            // 255), and in most calls the A2 and B2 properties get (176, 188, 189, 255).
            case LEVELCONTROL.LEVEL_DATA.ROSE:
                // Color32 takes byte channels in red, green, blue and alpha order and converts
                // implicitly to Unity's float Color by dividing each channel by 255. This value
                // becomes about (0.816, 0.737, 0.537, 1.0). An alpha of 255 gives 1.0, which every
                // call in this method uses.
                SETA.SetColor("_COLOR_A1", new Color32(208, 188, 137, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(26, 152, 176, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // In this case the A and B groups of SETA differ only in their third slot; slots
                // 1, 2 and 4 repeat the A values exactly.
                SETA.SetColor("_COLOR_B1", new Color32(208, 188, 137, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(209, 94, 119, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // SETB mirrors SETA for this level: its A3 is SETA's B3 (209, 94, 119) and its B3
                // is SETA's A3 (26, 152, 176). Only these two values are swapped between the two
                // targets. To keep that symmetry, a change to one of them must be matched on the
                // other target.
                SETB.SetColor("_COLOR_A1", new Color32(208, 188, 137, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(209, 94, 119, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // SETB's B group is the same as SETA's A group here, value for value, which
                // completes the swap begun in the A group above.
                SETB.SetColor("_COLOR_B1", new Color32(208, 188, 137, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(26, 152, 176, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // ENEMY gets its own values in slots 1 to 3 for this level, not shared with SETA
                // or SETB, apart from the common fourth slot.
                ENEMY.SetColor("_COLOR_A1", new Color32(237, 215, 126, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(246, 181, 173, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(223, 49, 78, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // This B1 value (213, 221, 203) appears only in this call; ENEMY's B2 and B4 go
                // back to the values shared with the other targets.
                ENEMY.SetColor("_COLOR_B1", new Color32(213, 221, 203, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(123, 143, 191, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // INT's A1 (235, 223, 193) is also used only in this case, so changing it affects
                // no other level.
                INT.SetColor("_COLOR_A1", new Color32(235, 223, 193, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(69, 157, 98, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // The last four writes of the case; after them every one of the 32 properties for
                // this level has been set.
                INT.SetColor("_COLOR_B1", new Color32(233, 202, 139, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(151, 148, 206, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                // The break ends the case so no other level's palette can overwrite what was just
                // written; C# requires it in any case that has statements.
                break;
            // The whole body of this case, all 32 values, is identical to the SPACE case further
            // down. Both levels therefore look the same, and editing one does not update the
            // other.
            case LEVELCONTROL.LEVEL_DATA.CIRCUS:
                // SETA's A group here is the quartet (219, 237, 231), (176, 188, 189), (120, 130,
                // 132), (57, 62, 66), which many later cases reuse as a base palette across all
                // their targets.
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // SETA's B group is the only part of SETA that differs from the base quartet in
                // this case: B1 is (176, 207, 231) and B3 is (149, 120, 231).
                SETA.SetColor("_COLOR_B1", new Color32(176, 207, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(149, 120, 231, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // Both groups of SETB are the plain base quartet here, so SETB looks the same
                // whichever group its shader reads.
                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // ENEMY's A2 (246, 181, 173) matches the ROSE case's ENEMY A2, while its A1 and A3
                // are new values for this level.
                ENEMY.SetColor("_COLOR_A1", new Color32(237, 226, 177, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(246, 181, 173, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(218, 93, 108, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // ENEMY's B group uses B1 (201, 226, 117) and B3 (113, 169, 109), with B2 and B4
                // from the shared values.
                ENEMY.SetColor("_COLOR_B1", new Color32(201, 226, 117, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(113, 169, 109, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // INT's A1 is (255, 242, 246) and A3 is (220, 139, 214); these same two values
                // appear again only in the SPACE case.
                INT.SetColor("_COLOR_A1", new Color32(255, 242, 246, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(220, 139, 214, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // INT's B group falls back to the base quartet, so only INT's A group carries the
                // colors that set this level apart.
                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // RUIN keeps the common A1 (217, 204, 169) on SETA, SETB and ENEMY, but gives each of
            // them a different third slot.
            case LEVELCONTROL.LEVEL_DATA.RUIN:
                // SETA's A1 (217, 204, 169) is repeated on SETB and on ENEMY's A1 and A2 in this
                // case; changing the shared look of the level means editing all of those calls
                // together.
                SETA.SetColor("_COLOR_A1", new Color32(217, 204, 169, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(103, 132, 204, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // SETA's B group is the plain base quartet.
                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(217, 204, 169, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                // SETB's A3 is (103, 176, 170), unlike SETA's A3 (103, 132, 204) above; in this
                // case that third slot is the only difference between SETA and SETB.
                SETB.SetColor("_COLOR_A3", new Color32(103, 176, 170, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // SETB's B group is also the base quartet, identical to SETA's B group.
                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // Unlike most cases, ENEMY's A2 here equals its A1 (217, 204, 169) and is not the
                // usual (176, 188, 189), so the first two slots of this group hold the same color.
                ENEMY.SetColor("_COLOR_A1", new Color32(217, 204, 169, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(217, 204, 169, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(185, 79, 175, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // The B group follows the same pattern: B1 and B2 are both (214, 180, 200), with
                // only B3 (79, 144, 214) and the shared B4 differing.
                ENEMY.SetColor("_COLOR_B1", new Color32(214, 180, 200, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(214, 180, 200, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(79, 144, 214, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // INT uses the base values in every slot except A3, which is (96, 142, 230) for
                // this level.
                INT.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(96, 142, 230, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // SWAMP leaves SETA and SETB entirely on the base quartet in both groups and keeps its
            // level-specific colors on ENEMY and INT.
            case LEVELCONTROL.LEVEL_DATA.SWAMP:
                // These eight SETA writes and the eight SETB writes that follow are identical to
                // those in the CRYPT, SPACE-free base cases OCEAN, HYRAIN and COLORGRAVE.
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // ENEMY's A1 and A2 are both (177, 232, 162), repeating the doubled-slot pattern
                // from RUIN, with (202, 112, 180) in A3.
                ENEMY.SetColor("_COLOR_A1", new Color32(177, 232, 162, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(177, 232, 162, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(202, 112, 180, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // In ENEMY's B group, B2 is (219, 237, 231), the value usually found in slot 1 of
                // the base quartet, while B1 and B3 carry new values for this level.
                ENEMY.SetColor("_COLOR_B1", new Color32(242, 205, 127, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(194, 69, 85, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // INT's A3 (86, 131, 83) is reused just below as INT's B1, so those two slots
                // share one color in this level.
                INT.SetColor("_COLOR_A1", new Color32(206, 205, 127, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(86, 131, 83, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // INT's B1 takes the value of its own A3 above; B2 to B4 are the base quartet's
                // last three values.
                INT.SetColor("_COLOR_B1", new Color32(86, 131, 83, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // CRYPT, like SWAMP, keeps SETA and SETB on the base quartet, and only ENEMY and INT's
            // A group get values of their own.
            case LEVELCONTROL.LEVEL_DATA.CRYPT:
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // ENEMY's A1 (255, 199, 112) and A3 (174, 97, 201) are used only in this case; A2
                // and A4 are the shared values.
                ENEMY.SetColor("_COLOR_A1", new Color32(255, 199, 112, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(174, 97, 201, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                // ENEMY's B group has its own B1 (149, 227, 201) and B3 (25, 134, 201), with the
                // common B2 and B4.
                ENEMY.SetColor("_COLOR_B1", new Color32(149, 227, 201, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(25, 134, 201, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // INT's A group has new A1 and A3 values for this level, and its B group below
                // returns to the base quartet.
                INT.SetColor("_COLOR_A1", new Color32(168, 231, 159, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(201, 96, 147, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // SPACE repeats every value from the CIRCUS case in the same order, so both levels
            // produce exactly the same result on all four targets.
            case LEVELCONTROL.LEVEL_DATA.SPACE:
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(176, 207, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(149, 120, 231, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_A1", new Color32(237, 226, 177, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(246, 181, 173, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(218, 93, 108, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_B1", new Color32(201, 226, 117, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(113, 169, 109, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_A1", new Color32(255, 242, 246, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(220, 139, 214, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // OCEAN, HYRAIN and COLORGRAVE each set all four targets, in both groups, to the base
            // quartet only, so these three levels are identical to one another and no target shows
            // level-specific colors.
            case LEVELCONTROL.LEVEL_DATA.OCEAN:
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                // ENEMY gets the same eight base values as SETA and SETB here, unlike the levels
                // above, where ENEMY always had its own colors.
                ENEMY.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // HYRAIN's 32 writes are the same as OCEAN's; a distinct palette for it would be
            // written by replacing the values in these calls.
            case LEVELCONTROL.LEVEL_DATA.HYRAIN:
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                break;
            // COLORGRAVE is the last case and also applies only the base quartet; the blank lines
            // inside it separate the targets and do not change the result.
            case LEVELCONTROL.LEVEL_DATA.COLORGRAVE:
                SETA.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETA.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETA.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETA.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETA.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                SETB.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                SETB.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                SETB.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                SETB.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));


                // ENEMY's writes here match SETA's and SETB's exactly, so in this level nothing
                // separates ENEMY from the other targets by color.
                ENEMY.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                ENEMY.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                ENEMY.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                ENEMY.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                ENEMY.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));


                // INT's final writes finish the 32 assignments for this level, again using only
                // the base quartet.
                INT.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_A2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_A3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));

                INT.SetColor("_COLOR_B1", new Color32(219, 237, 231, 255));
                INT.SetColor("_COLOR_B2", new Color32(176, 188, 189, 255));
                INT.SetColor("_COLOR_B3", new Color32(120, 130, 132, 255));
                INT.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));
                // This break is the end of the last case; once control leaves the switch the
                // method returns with no further work, and the four targets keep these values
                // until SET_LEVEL is called again.
                break;
        }
    }
}

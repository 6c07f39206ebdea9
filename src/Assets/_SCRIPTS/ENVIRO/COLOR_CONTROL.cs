/*
 * Recolours the scene by writing eight colour properties on the CG material for one of four
 * stages. Only the A1–A4 group changes between stages, and the B1–B4 group is written with the
 * same values every time.
 */
using UnityEngine;

public partial class COLOR_CONTROL : MonoBehaviour
{
    public enum CG_STATE
    {
        STAGE1,
        STAGE2,
        STAGE3,
        STAGE4
    }


    /// <summary>
    /// Each stage copies the A colours of the stage before it up one slot and fills the freed last
    /// slot with the A4 value. By STAGE4, all four A properties hold the same colour.
    /// </summary>
    public void SET_CG(CG_STATE S)
    {
        switch (S)
        {
            case CG_STATE.STAGE1:
                {
                    // The values are 8-bit RGBA, and all of them are fully opaque.
                    CG.SetColor("_COLOR_A1",new Color32(213,221,203,255));
                    CG.SetColor("_COLOR_A2", new Color32(123, 143, 191, 255));
                    CG.SetColor("_COLOR_A3", new Color32(91, 104, 162, 255));
                    CG.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                    CG.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                    CG.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                    CG.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                break;
                }
            case CG_STATE.STAGE2:
                {
                    // STAGE1's A2, A3 and A4 move into A1, A2 and A3, and A4 keeps its value.
                    CG.SetColor("_COLOR_A1", new Color32(123, 143, 191, 255));
                    CG.SetColor("_COLOR_A2", new Color32(91, 104, 162, 255));
                    CG.SetColor("_COLOR_A3", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                    CG.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                    CG.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                    CG.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                    break;
                }
            case CG_STATE.STAGE3:
                {
                    CG.SetColor("_COLOR_A1", new Color32(91, 104, 162, 255));
                    CG.SetColor("_COLOR_A2", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A3", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                    CG.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                    CG.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                    CG.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                    break;
                }
            case CG_STATE.STAGE4:
                {
                    // Every A property now equals STAGE1's A4 value.
                    CG.SetColor("_COLOR_A1", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A2", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A3", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_A4", new Color32(57, 62, 66, 255));
                    CG.SetColor("_COLOR_B1", new Color32(247, 234, 133, 255));
                    CG.SetColor("_COLOR_B2", new Color32(0, 0, 0, 255));
                    CG.SetColor("_COLOR_B3", new Color32(211, 137, 57, 255));
                    CG.SetColor("_COLOR_B4", new Color32(57, 62, 66, 255));

                    break;
                }
            // Any value outside the four stages leaves the material unchanged.
            default: break;
        }
    }
}

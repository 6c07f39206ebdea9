/*
 * Acts as one dial of the code lock. Each BONK steps CURRENT_LETTER to the next of 13 letters in a
 * fixed cycle, plays its sound and triggers a turn animation. GET_LETTER returns the current
 * letter as a one-character string, which CHEAT_BELL joins with the other dials' letters.
 */
using UnityEngine;

public class CHEAT_TURNER : MonoBehaviour
{
    Animator ANIM;
    public string ENTRY;
    /// <summary>
    /// BONK cycles through these in declaration order, B C H L M N P R S T V Z D, and wraps from D
    /// back to B.
    /// </summary>
    public enum LETTER
    {
        B,
        C,
        H,
        L,
        M,
        N,
        P,
        R,
        S,
        T,
        V,
        Z,
        D
    }
    public LETTER CURRENT_LETTER;

    AudioSource SFX;

    private void Awake()
    {
        SFX = GetComponent<AudioSource>();
        ANIM = GetComponent<Animator>();
    }

    /// <summary>
    /// Each declared value maps to its own name. The "A" default is reached only by a value outside
    /// the enum, such as (LETTER)13.
    /// </summary>
    public string GET_LETTER()
    {
        switch (CURRENT_LETTER)
        {
            case LETTER.B:
                return "B";
            case LETTER.C:
                return "C";
            case LETTER.H:
                return "H";
            case LETTER.L:
                return "L";
            case LETTER.M:
                return "M";
            case LETTER.N:
                return "N";
            case LETTER.P:
                return "P";
            case LETTER.R:
                return "R";
            case LETTER.S:
                return "S";
            case LETTER.T:
                return "T";
            case LETTER.V:
                return "V";
            case LETTER.Z:
                return "Z";
            case LETTER.D:
                return "D";
            default:
                return "A";
        }
    }

    /// <summary>
    /// From Z, two bonks give D and then B. The sound and the animation trigger follow the letter
    /// change.
    /// </summary>
    public void BONK()
    {
        switch (CURRENT_LETTER)
        {
            case LETTER.B:
                CURRENT_LETTER = LETTER.C;
                break;
            case LETTER.C:
                CURRENT_LETTER = LETTER.H;
                break;
            case LETTER.H:
                CURRENT_LETTER = LETTER.L;
                break;
            case LETTER.L:
                CURRENT_LETTER = LETTER.M;
                break;
            case LETTER.M:
                CURRENT_LETTER = LETTER.N;
                break;
            case LETTER.N:
                CURRENT_LETTER = LETTER.P;
                break;
            case LETTER.P:
                CURRENT_LETTER = LETTER.R;
                break;
            case LETTER.R:
                CURRENT_LETTER = LETTER.S;
                break;
            case LETTER.S:
                CURRENT_LETTER = LETTER.T;
                break;
            case LETTER.T:
                CURRENT_LETTER = LETTER.V;
                break;
            case LETTER.V:
                CURRENT_LETTER = LETTER.Z;
                break;
            case LETTER.Z:
                CURRENT_LETTER = LETTER.D;
                break;
            case LETTER.D:
                CURRENT_LETTER = LETTER.B;
                break;
        }
        SFX.Play();
        ANIM.SetTrigger("TURN");
    }
}

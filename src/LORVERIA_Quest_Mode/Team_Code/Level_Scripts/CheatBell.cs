/*
 * When rung, reads the letters of the four turners into a four-character code and applies the
 * matching effect to save data, coins, options, the player or the scene. Each branch picks the
 * clip that plays. SFX is reset to POINTLESS on every ring, so an unmatched code, or a match that
 * sets no clip, plays POINTLESS. The object needs an AudioSource and an Animator. Turners must be
 * assigned in order, because their order spells the code.
 */
using System.Collections.Generic;
using UnityEngine;

public class CHEAT_BELL : MonoBehaviour
{
    /// <summary>
    /// Read by index 0 to 3, so fewer than four entries throws.
    /// </summary>
    public List<CHEAT_TURNER> TURNERS;
    string INPUT;
    Animator ANIM;
    public AudioClip GOOD, BAD , POINTLESS;

    public AudioSource SFX;

    /// <summary>
    /// Loop index and bound used while clearing cutscenes.
    /// </summary>
    int COUNTER, MAX;
    private void Awake()
    {
        SFX = GetComponent<AudioSource>();
        ANIM = GetComponent<Animator>();
    }

    public void CHECK_CODE()
    {
        SFX.clip = POINTLESS;
        // With BELLE active, the ball is returned before the code is read.
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
        {
            GameMaster.GM.PC.Ball.Return_Ball();
        }
        ANIM.SetTrigger("RING");
        // Turner 0 gives the first letter. For example, turners showing R, T, L, D produce "RTLD".
        INPUT = TURNERS[0].GET_LETTER() + TURNERS[1].GET_LETTER() + TURNERS[2].GET_LETTER() + TURNERS[3].GET_LETTER();
        if (INPUT == "RTLD")
        {
            //unlock all levels
            SFX.clip = GOOD;
            // Unlocks level indices 0 through 24.
            for (int x = 0; 25 > x; x++)
            { GameMaster.GM.Save.UNLOCK_LEVEL(x); }
            
        }
        else if (INPUT == "VNTD")
        {
            //reset all cutscenes
            SFX.clip = BAD;
            COUNTER = 0;
            // The bound is read once before the loop, and every cutscene entry from 0 to Count-1
            // is set inactive.
            MAX = GameMaster.GM.Save.Data.CUTSCENE.Count;
            while(MAX > COUNTER)
            {
                GameMaster.GM.Save.Data.CUTSCENE[COUNTER] = SaveSystem.Quest.INACTIVE;
                COUNTER++;
            }
        }
        else if (INPUT == "SCNZ")
        {
            SFX.clip = GOOD;
            // Each of these branches marks one fixed COLLECTION slot as collected, with no save
            // call made here.
            GameMaster.GM.Save.Data.COLLECTION[23] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "HBTZ")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[24] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "VRMZ")
        {
            GameMaster.GM.Save.Data.COLLECTION[25] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "PRVC")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[24] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "LRBK")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[27] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "DPLR")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[28] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "NVSB")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[29] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "BVNZ")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[30] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "VNHL")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.COLLECTION[32] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        else if (INPUT == "PVNZ")
        {
            //empty coins
            SFX.clip = BAD;
            // Adds the negative of the current balance through ADDCOINS, so 150 coins becomes 150
            // - 150 = 0.
            GameMaster.GM.Save.ADDCOINS(-GameMaster.GM.Save.Data.COINS);
        }
        else if (INPUT == "VRLD")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.ADDCOINS(999);
        }
        else if (INPUT == "DVMB" || INPUT == "CVNT" || INPUT == "NDTL")
        {
            SFX.clip = BAD;
            GameMaster.GM.PC.Death();
        }
        else if (INPUT == "MLLP")
        {
            SFX.clip = GOOD;
            // Turns on the first child object. HMHM turns on the second child the same way.
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (INPUT == "MBRN")
        {
            SFX.clip = BAD;
            GameMaster.GM.QuitToMenu();
        }
        else if (INPUT == "STRR")
        {
            SFX.clip = GOOD;
            // Applies the colour to the HUD and the player at once, stores it as the preference,
            // then saves options so it persists.
            GameMaster.GM.C_CNTRL.SET_HUD(SaveSystem.COLOR_PREF.CRYSTAL);
            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.CRYSTAL);
            GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.CRYSTAL;
            GameMaster.GM.Save.OptionsSave();
        }
        else if (INPUT == "CRVZ")
        {
            SFX.clip = GOOD;
            GameMaster.GM.C_CNTRL.SET_HUD(SaveSystem.COLOR_PREF.GHOST);
            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.GHOST);
            GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.GHOST;
            GameMaster.GM.Save.OptionsSave();
        }
        else if (INPUT == "HMHM")
        {
            SFX.clip = GOOD;
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (INPUT == "DDDD")
        {
            SFX.clip = BAD;
            // Stores 0 as the text speed, has the UI re-apply it, then saves options.
            GameMaster.GM.Save.PlayerOptions.TXT = (int)(SaveSystem.TextSpeed)0;
            GameMaster.GM.UI.ApplyTextSpeed();
            GameMaster.GM.Save.OptionsSave();
        }
        else if (INPUT == "EPRS")
        {
           
        }
        else if (INPUT == "LRDV")
        {
            SFX.clip = GOOD;
            GameMaster.GM.Save.Data.NON_NPC_QUESTS[11] = SaveSystem.Quest.QUESTCOMPLETE;
        }
        // Plays whichever clip was chosen, including when no code matched.
        SFX.Play();
    }

}

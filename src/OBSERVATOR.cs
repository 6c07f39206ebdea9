/*
 * Sets the sprite from the progress of quest slot 7 in the save data, once, when the object wakes.
 * GameMaster.GM and its save must therefore exist before this Awake runs. The class has only
 * Awake, so later quest progress is not shown until the object is created again.
 */
using System.Collections.Generic;
using UnityEngine;

public class OBSERVATOR : MonoBehaviour
{
    SpriteRenderer SpriteRen;
    public List<Sprite> SPRITES;

    private void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();

        // Each pair of stages shares a sprite: up to STAGE1 gives index 0, STAGE2–3 index 1,
        // STAGE4–5 index 2, STAGE6–7 index 3, and STAGE8 or completion index 4, so SPRITES needs
        // at least five entries.
        switch (GameMaster.GM.Save.Data.Quests[7])
        {
            case SaveSystem.Quest.INACTIVE:
                SpriteRen.sprite = SPRITES[0];
                break;

            case SaveSystem.Quest.STAGE0:
                SpriteRen.sprite = SPRITES[0];
                break;

            case SaveSystem.Quest.STAGE1:
                SpriteRen.sprite = SPRITES[0];
                break;

            case SaveSystem.Quest.STAGE2:
                SpriteRen.sprite = SPRITES[1];
                break;

            case SaveSystem.Quest.STAGE3:
                SpriteRen.sprite = SPRITES[1];
                break;

            case SaveSystem.Quest.STAGE4:
                SpriteRen.sprite = SPRITES[2];
                break;

            case SaveSystem.Quest.STAGE5:
                SpriteRen.sprite = SPRITES[2];
                break;

            case SaveSystem.Quest.STAGE6:
                SpriteRen.sprite = SPRITES[3];
                break;

            case SaveSystem.Quest.STAGE7:
                SpriteRen.sprite = SPRITES[3];
                break;

            case SaveSystem.Quest.STAGE8:
                SpriteRen.sprite = SPRITES[4];
                break;

            case SaveSystem.Quest.QUESTCOMPLETE:
                SpriteRen.sprite = SPRITES[4];
                break;

            // LOCKED leaves whatever sprite the renderer already had.
            case SaveSystem.Quest.LOCKED:
                break;
        }
    }
}

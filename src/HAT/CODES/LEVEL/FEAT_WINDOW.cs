/*
 * Fills a feat detail window. Awake caches the icon and the two buttons from fixed child indices.
 * LAUNCHWINDOW shows the color button only for completed feats, and the reward button only when
 * the feat is completed and EXTRA_REWARD is set. It then spells TITLE into the Text renderers.
 */
using UnityEngine;

public class FEAT_WINDOW : MonoBehaviour
{
    private SpriteRenderer ICON;
    private UIButton REWARD_BUTTON;
    private UIButton COLOR_BUTTON;
    public SpriteRenderer[] Text;
    private int TSlot;
    public FEAT_BUTTON FB;


    private void Awake()
    {
        ICON = transform.GetChild(2).GetComponent<SpriteRenderer>();
        REWARD_BUTTON = transform.GetChild(1).GetComponent<UIButton>();
        COLOR_BUTTON = transform.GetChild(4).GetComponent<UIButton>();
    }


    public void LAUNCHWINDOW(Sprite S, string TITLE, bool EXTRA_REWARD, FEAT_BUTTON F, bool COMPLETED)
    {
        FB = F;
        if (COMPLETED)
        {
            if (EXTRA_REWARD)
            {
                REWARD_BUTTON.gameObject.SetActive(true);
            }
            else
                REWARD_BUTTON.gameObject.SetActive(false);
            COLOR_BUTTON.gameObject.SetActive(true);
        }
        else
        {
            REWARD_BUTTON.gameObject.SetActive(false);
            COLOR_BUTTON.gameObject.SetActive(false);
        }
        ICON.sprite = S;
        // Every slot is reset to Font[36] first so no letters remain from a longer earlier title.
        // TITLE then fills slots from index 0, one character each, so it can't exceed Text.Length.
        foreach (SpriteRenderer SR in Text)
            SR.sprite = GameMaster.GM.UI.Font[36];
        TSlot = 0;
        foreach (char C in TITLE.ToCharArray())
        {
            Text[TSlot].sprite = GameMaster.GM.UI.PullSprite(C.ToString());
            TSlot++;
        }
    }

}

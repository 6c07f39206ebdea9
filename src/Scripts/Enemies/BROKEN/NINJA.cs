/*
 * Minimal enemy that only takes damage through Enemy.TAKE_DAMAGE, from a ball hit or a vault, the
 * vault also making the player vault.
 */
using UnityEngine;

public class NINJA : MonoBehaviour
{
    public UnityEngine.Animator ANIM;               //Self animator.
    private Enemy E;
    private enum OVERSTATE
    {
        NORMAL,
        DEAD,
        IMMUNE,
        STUNNED,
        COOLDOWN,
        ANIMATION,
        ACTION
    }
    private OVERSTATE OSTATE;

    private SpriteRenderer SpriteRen;
    private BoxCollider2D Coll;
    private int Frames;
    private GameObject Projectile;
    private MotherBrain.DIRECTION DIR;

    void Awake()
    {
        // Both hit handlers need E.
        E = GetComponent<Enemy>();
    }

    public void BallHit(JesterBall Ball)
    {
        E.TAKE_DAMAGE();
    }

    public void VaultHit()
    {
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
}

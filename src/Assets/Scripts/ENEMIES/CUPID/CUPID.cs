/*
 * Fires an arrow straight down on a fixed timer and takes damage from any ball hit or vault, with
 * no shielding.
 */
using UnityEngine;

public class CUPID : MonoBehaviour
{
    public Animator ANIM;
    SpriteRenderer SpriteRen;
    BoxCollider2D Coll;
    int Frames;
    GameObject Projectile;
    MotherBrain.DIRECTION DIR;
    int ToMove;
    Enemy E;
    private void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll = GetComponent<BoxCollider2D>();
        Projectile = Resources.Load<GameObject>("ENEMIES/CUPID_ARROW");
    }
    private void FixedUpdate()
    {
        // Frames counts from 0 to 240, so a shot fires every 241 physics ticks.
        if(Frames>=240)
        {
            Frames = 0;
            MotherBrain.MB.PLAY_CHANNEL1_SFX(63);
            ANIM.SetTrigger("SHOOT");
            // Subtracting up times -8 spawns the arrow 8 units above the enemy.
            Projectile P = Instantiate(Projectile, transform.position - Vector3.up * -8, transform.rotation).GetComponent<Projectile>();
            P.Fire(MotherBrain.DIRECTION.DOWN);
        }else
        {
            Frames++;
        }
    }
    public void BallHit(JesterBall Ball)
    {
        E.TAKE_DAMAGE();
    }
    public void Vault(PlayerCharacter PC)
    {
        E.TAKE_DAMAGE();
    }
}

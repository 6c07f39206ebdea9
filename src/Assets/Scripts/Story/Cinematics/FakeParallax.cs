using UnityEngine;

// Packages objects for a basic parallax layer.
public class FakeParallax : MonoBehaviour
{
    public Transform Frame1;
    private Vector3 Origin1;
    public Transform Frame2;
    private Vector3 Origin2;
    public Transform Frame3;
    private Vector3 Origin3;
    public int Speed;
    public int FrameDelay;
    private int DelayedFrames;
    public Vector3 Dir;
    public int ResetDist;
    private int CurDist;
    public bool LOCAL; // Whether you need to use a Gameobject's local position
    public enum LOCATION { STATIC, CAMERA_LOCKED }
    public LOCATION BG_LOCATION = new LOCATION();
    void Awake()
    { // Determines if script will be applied locally or globally
        if (LOCAL)
        {
            Origin1 = Frame1.localPosition;
            Origin2 = Frame2.localPosition;
            Origin3 = Frame3.localPosition;
        }
        else
        {
            Origin1 = Frame1.position;
            Origin2 = Frame2.position;
            Origin3 = Frame3.position;
        }
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        if (BG_LOCATION == LOCATION.CAMERA_LOCKED)
        {
            // Keeps the layer on the camera, 10 units further along z.
            transform.position = GameMaster.GM.MainCamera.transform.position + (Vector3.forward * 10);
        }
        if (LOCAL)
        { // If frame is applied locally...
            // Frames move once every FrameDelay + 1 fixed steps, so FrameDelay 2 moves on every
            // third step.
            if (DelayedFrames >= FrameDelay)
            { // Apply local parallax speed change
                DelayedFrames = 0;
                Frame1.localPosition += Dir * Speed;
                Frame2.localPosition += Dir * Speed;
                Frame3.localPosition += Dir * Speed;
                CurDist += Speed;
                // CurDist adds Speed, not the moved distance, which also scales with Dir. Speed 2
                // with ResetDist 10 snaps back after 5 moves, and Speed 0 never resets.
                if (CurDist >= ResetDist)
                { // Reset local frames
                    CurDist = 0;
                    Frame1.localPosition = Origin1;
                    Frame2.localPosition = Origin2;
                    Frame3.localPosition = Origin3;
                }
            }
            else { DelayedFrames += 1; }
        }
        else
        { // If frame is applied globally...
            if (DelayedFrames >= FrameDelay)
            { // Apply global parallax speed change
                DelayedFrames = 0;
                Frame1.position += Dir * Speed;
                Frame2.position += Dir * Speed;
                Frame3.position += Dir * Speed;
                CurDist += Speed;
                if (CurDist >= ResetDist)
                { // Reset global frames
                    CurDist = 0;
                    Frame1.position = Origin1;
                    Frame2.position = Origin2;
                    Frame3.position = Origin3;
                }
            }
            else { DelayedFrames += 1; }
        }
    }
}

/*
 * Deflects a JesterBall off a diagonal piece. Bounce pairs this piece's DIR with the ball's DIR.
 * Two straight incoming directions per piece are turned ninety degrees through ForceBounce, and
 * one diagonal is sent along the piece's own direction. Every other case falls back to the ball's
 * Reflect.
 */
using UnityEngine;

public class Angle : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR;
    
    public void Bounce(JesterBall Ball)
    {
        // Example: on an UPRIGHT piece, a ball with DIR DOWN leaves RIGHT and one with LEFT leaves
        // UP, while DOWNLEFT falls to Reflect. A piece whose DIR is not one of the four diagonals
        // matches no case and leaves the ball untouched.
        switch(DIR)
        {
            case MotherBrain.DIRECTION.UPRIGHT:
                switch(Ball.DIR)
                {
                    case MotherBrain.DIRECTION.DOWN: Ball.ForceBounce(MotherBrain.DIRECTION.RIGHT); break;
                    case MotherBrain.DIRECTION.LEFT: Ball.ForceBounce(MotherBrain.DIRECTION.UP); break;
                    case MotherBrain.DIRECTION.UPRIGHT: Ball.ForceBounce(MotherBrain.DIRECTION.UPRIGHT); break;
                    default: Ball.Reflect(); break;
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                switch(Ball.DIR)
                {
                    case MotherBrain.DIRECTION.DOWN: Ball.ForceBounce(MotherBrain.DIRECTION.LEFT); break;
                    case MotherBrain.DIRECTION.RIGHT: Ball.ForceBounce(MotherBrain.DIRECTION.UP); break;
                    case MotherBrain.DIRECTION.UPRIGHT: Ball.ForceBounce(MotherBrain.DIRECTION.UPLEFT); break;
                    default: Ball.Reflect(); break;
                }
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                switch(Ball.DIR)
                {
                    case MotherBrain.DIRECTION.UP: Ball.ForceBounce(MotherBrain.DIRECTION.LEFT); break;
                    case MotherBrain.DIRECTION.RIGHT: Ball.ForceBounce(MotherBrain.DIRECTION.DOWN); break;
                    case MotherBrain.DIRECTION.UPRIGHT: Ball.ForceBounce(MotherBrain.DIRECTION.DOWNLEFT); break;
                    default: Ball.Reflect(); break;
                }
                break;
            // This piece sends a ball arriving as UPLEFT along DOWNRIGHT; the other three pieces
            // use UPRIGHT for that case.
            case MotherBrain.DIRECTION.DOWNRIGHT:
                switch(Ball.DIR)
                {
                    case MotherBrain.DIRECTION.UP: Ball.ForceBounce(MotherBrain.DIRECTION.RIGHT); break;
                    case MotherBrain.DIRECTION.LEFT: Ball.ForceBounce(MotherBrain.DIRECTION.DOWN); break;
                    case MotherBrain.DIRECTION.UPLEFT: Ball.ForceBounce(MotherBrain.DIRECTION.DOWNRIGHT); break;
                    default: Ball.Reflect(); break;
                }
                break;
        }
    }
}

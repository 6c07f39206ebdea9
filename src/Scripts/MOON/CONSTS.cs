public static class CONSTS
{
    // Frames in one second: the game runs at Application.targetFrameRate = 60 (Assets/Scripts/SCRIPTS/GameMaster.cs)
    // and counts one FixedUpdate a frame (LEVELCONTROL's level timer adds a second every 60 frames).
    public const int ONESEC = 60;
}

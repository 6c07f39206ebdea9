// Speaker ids that UI.CreateSpeech takes.
public enum ActorString
{
    Belle = 1 // every CreateSpeech line spoken by "BELLE" passes 1 (Belle.cs ID = 1)
}

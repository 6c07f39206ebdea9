using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The player (issue E): the new adventure, movement, the jester ball, Bonnie and RIOT, damage and death.
public class PlayerTests : Play
{
    [Fact]
    public void TheOpeningMakesThePlayerKeepsItAndWritesTheSave()
    {
        ToSaves();
        Press("A", 300);
        Assert.Equal(GameMaster.STATE.OPENER_CUTSCENE, GameMaster.GM.GAMESTATE);
        PlayerCharacter made = Player;
        Assert.True(made);
        Assert.StartsWith("IN THE DISTANT REACHES", Game.Chat());
        Press("START", 30);
        Assert.Equal("SKIP CUTSCENE?", Game.Letters(Ui.Text));
        Press("A", 600);
        Assert.Equal(49, Engine.ActiveScene);
        Assert.True(made);
        Assert.Same(made, Player);
        Assert.True(File.Exists(Path.Combine(saves, "PS1.syr")));
    }

    [Fact]
    public void ThePlayerRunsAlongTheFloorStopsAtTheWallAndJumpsBackDown()
    {
        NewAdventure();
        Floor();
        float floor = Player.transform.position.y;
        Assert.True(Player.Grounded);
        Host("move 1 0");
        Game.Frames(20);
        Assert.True(Player.transform.position.x > 0);
        Game.Frames(200);
        float stop = Player.transform.position.x;
        Assert.True(stop < 200 - 8, "the wall's left side is at 192");
        Game.Frames(20);
        Assert.Equal(stop, Player.transform.position.x);
        Assert.Equal(floor, Player.transform.position.y);
        Host("move 0 0");

        Game.Button("A", true);
        Game.Frames(10);
        Assert.True(Player.transform.position.y > floor + 16);
        Game.Button("A", false);
        Game.Frames(100);
        Assert.Equal(floor, Player.transform.position.y);
        Assert.True(Player.Grounded);
    }

    [Fact]
    public void TheBallLeavesTheHandBouncesOffTheWallAndComesBackOnY()
    {
        NewAdventure();
        Floor();
        JesterBall ball = Player.Ball;
        Assert.Equal(JesterBall.STATE.IDLE, ball.STATUS);
        Press("X", 10);
        Assert.Equal(JesterBall.STATE.MOVING, ball.STATUS);
        Assert.True(ball.transform.position.x > Player.transform.position.x + 16);
        Game.Frames(40);
        Assert.Equal(JesterBall.STATE.BOUNCE, ball.STATUS);
        Press("Y", 100);
        Assert.Equal(JesterBall.STATE.IDLE, ball.STATUS);
    }
}

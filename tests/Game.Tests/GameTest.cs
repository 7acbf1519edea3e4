using System;
using System.IO;
using System.Threading;
using Xunit;

// The engine stand-in is one static world: the games of the tests must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player at S0_Logo in a fresh persistent folder, as a user starts the program, and
/// sends it the player's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected Player Player;

    protected GameTest()
    {
        Restart();
    }

    protected static GameData GD { get { return GameData.Instance; } }

    /// <summary>Runs the commands in order and returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
        {
            printed += Player.Do(command);
        }
        return printed;
    }

    /// <summary>A new game as a user starts it: agree to the terms, New game, skip the opening, the
    /// first fielder as the ace, no tutorial → Main at turn 1.</summary>
    protected void NewGameToMain()
    {
        string printed = Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_NewGameButton", "tap OnClick_SkipButton",
            "tap OnClick_StartButton", "tap OnClick_FieldMemberRow 1", "tap OnClick_YesButton", "tap OnClick_TutorialNo");
        Assert.Contains("[scene] Main", printed);
    }

    /// <summary>Lets a second of wall-clock time pass, then runs frames: some screens (Match, Main's
    /// notices) make their buttons pressable only after one real second.</summary>
    protected void WaitOneRealSecond()
    {
        Thread.Sleep(1100);
        Do("wait 0.1");
    }

    /// <summary>Quits (saving) and starts the program again on the same folder.</summary>
    protected void Restart()
    {
        if (Player != null)
        {
            Player.Quit();
        }
        Player = new Player(Folder);
        Player.Start();
    }

    public void Dispose()
    {
        Player.Quit();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}

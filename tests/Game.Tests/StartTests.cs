using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LogoMovesOnToTitleWithTermsOnAFirstStart()
    {
        string screen = Do("wait 3", "show");

        // The first boot goes to the first-boot scene with its BGM.
        Assert.Contains("[sound] bgm Sound/bgm_title", screen);
        Assert.Contains("[screen] Title", screen);
        Assert.Contains("Canvas/PolicyPanel", screen);
        Assert.Contains("Canvas/ContinueButton: [button] disabled", screen);
        Assert.Equal(1000, SingletonMonoBehaviour<DbData>.Instance.MemberList.Count);
    }

    [Fact]
    public void ClickOnLogoMovesOnWithoutWaiting()
    {
        Assert.Contains("[scene] Title", Do("click"));
    }

    [Fact]
    public void SecondStartFindsTheSave()
    {
        Do("wait 3", "tap OnClick_AgreeButton");
        Restart();

        Assert.DoesNotContain("Canvas/PolicyPanel", Do("wait 3", "show"));
        Assert.True(GD.ConsentPolicy);

        // Game data not loaded yet can be saved too.
        new GameData().Save();
    }
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuButtonsOpenTheWorldSelectAndTheExtrasAndQuit()
    {
        Scene.Start("MainMenu");
        Assert.Contains("scene: WorldSelect", Game.Play("click"));
        Game.Load("MainMenu");
        Game.Play("select Extras");
        Assert.Contains("scene: Extras", Game.Play("click"));
        Game.Load("MainMenu");
        Game.Play("select Quit");
        Game.Play("click");
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void TheScreenIsCutTo16By9FromAWiderAndFromANarrowerScreen()
    {
        (Screen.width, Screen.height) = (2560, 1080);
        Scene.Start("MainMenu");
        Assert.Contains("screen: 1920x1080", Game.Play(""));
        (Screen.width, Screen.height) = (1280, 1024);
        Game.Load("MainMenu");
        Assert.Contains("screen: 1280x720", Game.Play(""));
    }

    [Fact]
    public void TheBackgroundScrollsAndTheStarLevitates()
    {
        Scene.Start("MainMenu");
        Game.Play("");
        var uvRect = Game.Find("_img").GetComponent<RawImage>().uvRect;
        Assert.Equal(5 * 0.01f * 0.02f, uvRect.position.x, 6);
        Assert.Equal(2 * 0.01f * 0.02f, uvRect.position.y, 6);
        Assert.Equal(1, uvRect.height);
        Assert.Equal(Mathf.Sin(2 * 0.02f) * 0.5f, Game.Find("anima").transform.position.y, 6);
    }

    [Fact]
    public void ExtrasMode2OpensCanvas2()
    {
        Scene.Start("Extras", (691, "2"));
        var shown = Game.Play("");
        Assert.Contains("MainCanvas.active: False", shown);
        Assert.Contains("Canvas2.active: True", shown);
        Assert.Contains("selected: Canvas2First", shown);
    }

    [Fact]
    public void ExtrasClickOpensACanvasWhoseListScrollsWithTheSelection()
    {
        Scene.Start("Extras");
        Game.Play("");
        var shown = Game.Play("click");
        Assert.Contains("Canvas0.active: True", shown);
        Assert.Contains("selected: Item0", shown);
        Assert.DoesNotContain("Content.anchoredPosition: " + new Vector2(0, 100), Game.Play("select Item3"));
        Assert.Contains("Content.anchoredPosition: " + new Vector2(0, 100), Game.Play("select Item4"));
        Assert.Contains("Content.anchoredPosition: " + new Vector2(0, 0), Game.Play("select Item0"));
        Assert.Contains("scene: MainMenu", Game.Play("Escape"));
    }
}

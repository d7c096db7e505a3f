/*
 * Tests the world-select scene. Each test seeds chosen save lines through Scene.Start, then feeds
 * inputs to Game.Play and checks the object states it reports, the scene it loads, or lines
 * written back to the save. Each world owns a block of 30 save lines starting at index w*30+25.
 */
using UnityEngine;
using Xunit;

public class WorldSelectTests
{
    [Fact]
    public void ANewGameShowsWorld1Only()
    {
        Scene.Start("WorldSelect");
        // An empty input plays with no key or click, so what is shown comes from the save alone.
        var shown = Game.Play("");
        Assert.DoesNotContain("1.active: False", shown);
        Assert.Contains("2.active: False", shown);
        Assert.Contains("21.active: False", shown);
        Assert.Contains("titleText.text: World 1", shown);
        Assert.Contains("completedText.text: Levels cleared : 0/20", shown);
        // A click loads the scene of the selected world.
        Assert.Contains("scene: World1", Game.Play("click"));
    }

    [Fact]
    public void AWorldOpensInTheSaveWhenTheOneBeforeHasClearedEnoughLevels()
    {
        // Index 26 is world 1's cleared-level count; with 20 cleared, world 2 opens and the scene
        // writes "1" to index 55, world 2's first line (1*30+25).
        Scene.Start("WorldSelect", (26, "20"));
        Assert.DoesNotContain("2.active: False", Game.Play(""));
        Assert.Equal("1", Scene.Save[55]);
    }

    [Fact]
    public void EachWorldGetsItsRankColourAndText()
    {
        // world: levels cleared, score, levels with checkpoints
        var worlds = new[] { (25, 10, 0), (20, 50, 0), (20, 90, 0), (20, 130, 0), (16, 0, 4) };
        // World w fills lines w*30+25 to +28: "1", levels cleared, score and levels with
        // checkpoints, so world 3 (w=2) uses 85 to 88.
        var save = new System.Collections.Generic.List<(int, string)>();
        for (int w = 0; w < worlds.Length; w++)
            save.AddRange(new[] { (w * 30 + 25, "1"), (w * 30 + 26, worlds[w].Item1.ToString()), (w * 30 + 27, worlds[w].Item2.ToString()), (w * 30 + 28, worlds[w].Item3.ToString()) });
        Scene.Start("WorldSelect", save.ToArray());
        var shown = Game.Play("");
        // Each world's numbers lead to a different colour, and the backgrounds reuse that colour
        // with alpha 0.3 or 0.8.
        Assert.Contains("1.color: " + new Color(0, 1, 0, 1), shown);
        Assert.Contains("2.color: " + new Color(0.6f, 0, 0, 1), shown);
        Assert.Contains("3.color: " + new Color(0.6f, 0.6f, 0.7f, 1), shown);
        Assert.Contains("4.color: " + new Color(1, 0.9f, 0, 1), shown);
        Assert.Contains("5.color: " + new Color(0.5f, 0.5f, 1, 1), shown);
        Assert.Contains("completedText.text: Levels cleared : 25/25", shown);
        Assert.Contains("scoreText.text: World score : 10/40", shown);
        Assert.Contains("worldBG.color: " + new Color(0, 1, 0, 0.3f), shown);

        Game.Play("select");
        shown = Game.Play("select 3");
        Assert.Contains("scoreText.text: World score : 90/120", shown);
        Assert.Contains("worldBG.color: " + new Color(0.6f, 0.6f, 0.7f, 0.3f), shown);
        shown = Game.Play("select 4");
        // A score above the shown maximum, 130 of 120, is displayed as it is.
        Assert.Contains("scoreText.text: World score : 130/120", shown);
        Assert.Contains("titleBG.color: " + new Color(1, 0.9f, 0, 0.8f), shown);
        shown = Game.Play("select 5");
        Assert.Contains("completedText.text: Levels cleared : 16/20", shown);
        Assert.Contains("scoreText.text: World score : 0", shown);
        Assert.Contains("infosBG.color: " + new Color(0.5f, 0.5f, 1, 0.8f), shown);
    }

    [Fact]
    public void QJumpsTenWorldsAheadDBackAndEscapeGoesToTheMainMenu()
    {
        // Indices 325 and 625 are the first lines of worlds 11 and 21 (10*30+25 and 20*30+25), so
        // the chapter switch shows.
        Scene.Start("WorldSelect", (325, "1"), (625, "1"));
        Assert.Contains("changeChapter.active: True", Game.Play(""));
        // Q moves the selection ten worlds ahead and D ten back: 1, 11, 21, then 11 and 1.
        Assert.Contains("selected: 11", Game.Play("Q"));
        Assert.Contains("selected: 21", Game.Play("Q"));
        Assert.Contains("selected: 11", Game.Play("D"));
        Assert.Contains("selected: 1", Game.Play("D"));
        Assert.Contains("scene: MainMenu", Game.Play("Escape"));
    }
}

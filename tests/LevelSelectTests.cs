using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    // World 2: level 1 slower than its time to beat, 2 within it, 3 within the expert time, 4 within the ultimate, 5 with checkpoints
    static void StartWorld2WithTimes(params (int line, string value)[] more) =>
        Scene.Start("World2", more.Concat(new[] { (30, "40"), (31, "30"), (32, "27"), (33, "20"), (34, "CP") }).ToArray());

    // A level with no time in this data file
    static void BlankLine(string file, int line)
    {
        string[] lines = File.ReadAllLines(file);
        lines[line] = "";
        File.WriteAllLines(file, lines);
    }

    [Fact]
    public void EachLevelGetsItsColourAndTheWorldItsLevelsAndScoreWrittenToTheSave()
    {
        StartWorld2WithTimes();
        BlankLine("_TimeToBeat.txt", 35);
        var shown = Game.Play("");
        Assert.Contains("1.color: " + new Color(0, 0.7f, 0, 1), shown);
        Assert.Contains("2.color: " + new Color(0.4f, 0, 0, 1), shown);
        Assert.Contains("3.color: " + new Color(0.6f, 0.6f, 0.7f, 1), shown);
        Assert.Contains("4.color: " + new Color(0.9f, 0.8f, 0, 1), shown);
        Assert.Contains("5.color: " + new Color(0.5f, 0.5f, 1, 1), shown);
        Assert.Contains("6.color: " + new Color(0.5f, 0.5f, 0.5f, 0.5f), shown);
        Assert.Contains("7.color: " + new Color(1, 0.9f, 1, 1), shown);
        Assert.Contains("titleText.text: World 2", shown);
        Assert.Contains("levelCompletedText.text: Levels : 4/20", shown);
        Assert.Contains("scoreText.text: Score : 18/40", shown);
        Assert.Equal(new[] { "1", "4", "18", "1" }, Scene.Save[55..59]);
    }

    [Fact]
    public void AWorldWithEnoughLevelsCountsThemOutOf25()
    {
        var gold = new (int, string)[16];
        for (int i = 0; i < gold.Length; i++)
            gold[i] = (35 + i, "20");
        StartWorld2WithTimes(gold);
        var shown = Game.Play("");
        Assert.Contains("levelCompletedText.text: Levels : 20/25", shown);
        Assert.Contains("scoreText.text: Score : 178/120", shown);
    }

    [Fact]
    public void SelectingALevelShowsItsNameTimesBannerAndPin()
    {
        StartWorld2WithTimes();
        BlankLine("_TimeToBeatUltimate.txt", 32);
        var shown = Game.Play("select 4");
        Assert.Contains("nameLevel.text: Level 2-4", shown);
        Assert.Contains("pbLevel.text: 20", shown);
        Assert.Contains("ttbLevel.text: 34", shown);
        Assert.Contains("ttbeLevel.text: 29", shown);
        Assert.Contains("ttbuLevel.text: 24", shown);
        Assert.Contains("bgLevel.sprite: banner4", shown);
        Assert.Contains("ttbuBG.color: " + new Color(0.9f, 0.6f, 0, 1), shown);
        Assert.Contains("difficultyPin.sprite: pin1", shown);
        Game.Play("select");
        // level 3 has no ultimate time and is within the expert time
        Assert.Contains("bgLevel.sprite: banner3", Game.Play("select 3"));
        Assert.Contains("bgLevel.sprite: banner2", Game.Play("select 2"));
        Assert.Contains("bgLevel.sprite: banner1", Game.Play("select 1"));
        shown = Game.Play("select 5");
        Assert.Contains("bgLevel.sprite: banner0", shown);
        Assert.Contains("bgLevel.color: " + new Color(0.5f, 0.5f, 1, 1), shown);
        Assert.Contains("difficultyPin.sprite: pin5", Game.Play("select 25"));
        Assert.Contains("scene: Level2-25", Game.Play("click"));
    }

    [Fact]
    public void TabTurnsCpModeOnAndSavesItAndEscapeGoesBack()
    {
        Scene.Start("World1", (691, "2"));
        Assert.Contains("cpText.text: CP OFF", Game.Play(""));
        Assert.Equal("0", Scene.Save[691]);
        Assert.Contains("cpText.text: CP ON", Game.Play("Tab"));
        Assert.Equal("1", Scene.Save[691]);
        Assert.Contains("scene: WorldSelect", Game.Play("Escape"));
    }
}

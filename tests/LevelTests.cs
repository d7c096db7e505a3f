using Cinemachine;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TouchingTheCheckpointWithCpOnMovesTheRespawnPoint()
    {
        Scene.Start("Level1-1", (691, "1"));
        Assert.DoesNotContain("Checkpoint.active: False", Game.Play(""));
        var shown = Game.Play("touch Checkpoint");
        Assert.Contains("Player.checkpointPos: " + new Vector3(10, 2, 0), shown);
        Assert.Contains("NextCheckpoint.active: True", shown);
        Assert.Contains("Checkpoint.active: False", shown);
    }

    [Fact]
    public void CpOffHidesTheCheckpointFromTheStart()
    {
        Scene.Start("Level1-1");
        var shown = Game.Play("");
        Assert.Contains("Spawnpoint.active: False", shown);
        Assert.Contains("Wall.active: False", shown);
        Assert.Contains("Checkpoint.active: False", shown);
        Assert.DoesNotContain("Player.checkpointPos: " + new Vector3(10, 2, 0), Game.Play("touch Checkpoint"));
    }

    [Fact]
    public void TheCameraFollowsThePlayerWithItsLockedAxesAndDropsTheConfinerCache()
    {
        Scene.Start("Level1-1");
        var camera = Game.Find("Camera");
        Assert.True(camera.GetComponent<CinemachineConfiner2D>().cacheValid);
        Assert.Contains("Camera.position: " + new Vector3(0, 3, 0), Game.Play(""));
        Assert.False(camera.GetComponent<CinemachineConfiner2D>().cacheValid);

        Game.Find("Player").transform.position = new Vector3(5, 7, 0);
        Assert.Contains("Camera.position: " + new Vector3(5, 3, 0), Game.Play(""));
        var cameraLock = camera.GetComponent<CameraLock>();
        (cameraLock.fixX, cameraLock.m_XPosition, cameraLock.fixY) = (true, -1, false);
        Assert.Contains("Camera.position: " + new Vector3(-1, 7, 0), Game.Play(""));
    }

    [Fact]
    public void BackgroundSpritesChangeAfterTheirLatencyAndWrapRound()
    {
        Scene.Start("Level1-1");
        Assert.DoesNotContain("BGSprites.sprite: sky1", Game.Play("2"));
        var shown = Game.Play("");
        Assert.Contains("BGSprites.sprite: sky1", shown);
        Assert.Contains("BGImages.sprite: sea1", shown);
        shown = Game.Play("3");
        Assert.Contains("BGSprites.sprite: sky2", shown);
        Assert.Contains("BGImages.sprite: sea0", shown);
        Assert.Contains("BGSprites.sprite: sky0", Game.Play("3"));
    }

    [Fact]
    public void TheFishSwimsAndTurnsAtItsLimits()
    {
        Scene.Start("Level1-1");
        var shown = Game.Play("4");
        Assert.Contains("fish.position: " + new Vector3(2, 0, 0), shown);
        Assert.Contains("fish.localScale: " + new Vector3(-1, 1, 0), shown);
        Assert.Contains("fish.position: " + new Vector3(1.5f, 0, 0), Game.Play(""));
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CheckPointTests
{
    GameObject zone, spawnpoint, nextZone, wall;
    PlayerMovement player;

    // A level with one checkpoint, in a folder of the test's own whose save has the CP mode given
    void BuildLevel(int modeType)
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        File.WriteAllLines("_SaveTime.txt", Enumerable.Repeat("0", 691).Append(modeType.ToString()));
        PlayerLoop.Unload();
        player = new GameObject("player").AddComponent<PlayerMovement>();
        player.gameObject.AddComponent<Collider2D>();
        player.gameObject.tag = "Player";
        zone = new GameObject("zone");
        spawnpoint = new GameObject("spawnpoint");
        spawnpoint.transform.position = new Vector3(4, 2, 0);
        nextZone = new GameObject("nextZone");
        nextZone.SetActive(false);
        wall = new GameObject("wall");
        var checkPoint = zone.AddComponent<CheckPoint>();
        typeof(CheckPoint).GetField("_checkpointZone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(checkPoint, zone);
        typeof(CheckPoint).GetField("_checkpointSpawnpoint", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(checkPoint, new List<GameObject> { spawnpoint });
        checkPoint._checkpointNextZones.Add(nextZone);
        checkPoint._checkpointWall.Add(wall);
        checkPoint.PM.Add(player);
        PlayerLoop.RunFrame(0.02f);
    }

    [Fact]
    public void TouchingTheCheckpointWithCpOnMovesTheRespawnPoint()
    {
        BuildLevel(1);
        Assert.True(zone.activeSelf);
        zone.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(new Vector3(4, 2, 0), player.checkpointPos);
        Assert.True(nextZone.activeSelf);
        Assert.False(zone.activeSelf);
    }

    [Fact]
    public void CpOffHidesTheCheckpointFromTheStart()
    {
        BuildLevel(0);
        Assert.False(spawnpoint.activeSelf);
        Assert.False(wall.activeSelf);
        Assert.False(zone.activeSelf);
    }
}

using System.IO;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    // Respawn point, moved by the checkpoints
    public Vector3 checkpointPos;
    public int modeType; // 0 = CP Off, 1 = CP On

    void Awake()
    {
        // The mode chosen in the level select, from the save
        modeType = int.Parse(File.ReadAllLines("_SaveTime.txt")[691]);
    }
}

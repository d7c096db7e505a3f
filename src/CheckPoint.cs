using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    [SerializeField]
    private GameObject _checkpointZone;
    [SerializeField]
    private List<GameObject> _checkpointSpawnpoint = new List<GameObject>();
    public List<GameObject> _checkpointNextZones = new List<GameObject>();
    public List<GameObject> _checkpointWall = new List<GameObject>();
    public List<PlayerMovement> PM = new List<PlayerMovement>();

    // Start is run before the first frame update
    void Start()
    {
        // Reads PM[0], so PM must not be empty; for any modeType but 1, all checkpoint objects
        // start hidden.
        if (PM[0].modeType != 1)
        {
            for (int i = 0; i < _checkpointSpawnpoint.Count; i++)
            {
                _checkpointSpawnpoint[i].SetActive(false);
            }
            for (int i = 0; i < _checkpointWall.Count; i++)
            {
                _checkpointWall[i].SetActive(false);
            }
            _checkpointZone.SetActive(false);
        }
    }

    /// <summary>
    /// Collision Enter is called when the player touches a checkpoint
    /// </summary>
    /// <param name="other"></param> The player reference
    /// <returns></returns> Reach the checkpoint | CHANGE current to next checkpoint
    IEnumerator OnTriggerEnter2D (Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            for (int i = 0; i < PM.Count; i++)
            {
                // Spawnpoints pair with players by index, so _checkpointSpawnpoint needs at least
                // as many entries as PM.
                PM[i].checkpointPos = _checkpointSpawnpoint[i].transform.position;
            }
            for (int i = 0; i < _checkpointNextZones.Count; i++)
            {
                _checkpointNextZones[i].SetActive(true);
            }
            // Disabling this zone stops it from triggering again.
            _checkpointZone.SetActive(false);
        }
        return null;
    }

    void UpdateCheckpoint()
    {
    }
}

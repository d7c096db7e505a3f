/*
 * Each time the object is enabled, waits until the end of that frame and then clears the cached
 * shape of its CinemachineConfiner2D, if one is attached.
 */
using System.Collections;
using UnityEngine;
using Cinemachine;

public class CameraInitializer : MonoBehaviour
{
    void OnEnable()
    {
        CinemachineConfiner2D confiner = GetComponent<CinemachineConfiner2D>();
        if (confiner != null)
            StartCoroutine(InvalidateConfinerCache(confiner));
    }    
 
    IEnumerator InvalidateConfinerCache(CinemachineConfiner2D confiner)
    {
        yield return new WaitForEndOfFrame();
        confiner.InvalidateCache();
    }
}

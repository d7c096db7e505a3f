/*
 * On start, switches to full screen at 16:9 by keeping the limiting dimension: 1920x1200 becomes
 * 1920x1080, while 2560x1080 becomes 1920x1080.
 */
using UnityEngine;

public class CameraRenderRatio : MonoBehaviour
{
    void Start()
    {
        float currentRatio = (float) Screen.width / Screen.height;

        print("huh");
        // < à 16:9
        if (currentRatio < 16.0f / 9.0f)
        {
            Screen.SetResolution(Screen.width, Screen.width * 9 / 16, true);
        }
        else
        {
            Screen.SetResolution(Screen.height * 16 / 9, Screen.height, true);
        }
    }
}

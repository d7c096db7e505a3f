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
            var gcd = Screen.width * 9 / 16;
            Screen.SetResolution(Screen.width, gcd, true);
        }
        else
        {
            Screen.SetResolution(Screen.height * 16 / 9, Screen.height, true);
        }
    }
}

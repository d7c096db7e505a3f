// Stand-in for Cinemachine: a virtual camera that follows its target through the extensions on its
// object, and the confiner's cache. Written from the game's scripts, its callers.
using System;
using System.Linq;
using UnityEngine;

namespace Cinemachine
{
    public class SaveDuringPlayAttribute : Attribute
    {
    }

    public struct CameraState
    {
        public Vector3 RawPosition;
    }

    public static class CinemachineCore
    {
        public enum Stage
        {
            Body,
            Aim,
            Noise,
            Finalize
        }
    }

    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public Transform Follow;

        // The state goes through each stage of each extension, and the camera keeps its position
        void LateUpdate()
        {
            var state = new CameraState { RawPosition = Follow.position };
            foreach (var stage in Enum.GetValues<CinemachineCore.Stage>())
                foreach (var extension in gameObject.components.OfType<CinemachineExtension>())
                    extension.PostPipelineStageCallback(this, stage, ref state, Time.deltaTime);
            transform.position = state.RawPosition;
        }
    }

    public abstract class CinemachineExtension : MonoBehaviour
    {
        protected internal abstract void PostPipelineStageCallback(
            CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage, ref CameraState state, float deltaTime);
    }

    // Confines nothing here; its cache is dropped when asked
    public class CinemachineConfiner2D : MonoBehaviour
    {
        public bool cacheValid = true;

        public void InvalidateCache()
        {
            cacheValid = false;
        }
    }
}

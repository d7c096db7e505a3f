using UnityEngine;
using Cinemachine;

/// <summary>
/// An add-on module for Cinemachine Virtual Camera that locks
/// the camera's X and Y position to specific values
/// </summary>
[SaveDuringPlay]
[AddComponentMenu("")] // Hide in menu
public class CameraLock : CinemachineExtension
{
    [Tooltip("Lock the camera's X position to this value")]
    public bool fixX;
    public float m_XPosition;

    [Tooltip("Lock the camera's Y position to this value")]
    public bool fixY;
    public float m_YPosition;

    protected override void PostPipelineStageCallback(
    CinemachineVirtualCameraBase vcam,
    CinemachineCore.Stage stage, ref CameraState state, float deltaTime)
    {
        // Applied after Body, so later stages such as Aim work from the locked position.
        if (stage == CinemachineCore.Stage.Body)
        {
            // if position fixed in X, modify raw position
            if (fixX)
            {
                // pos is a copy of the Vector3, so assigning it back is what changes the state.
                var pos = state.RawPosition;
                pos.x = m_XPosition;
                state.RawPosition = pos;
            }

            // if position fixed in Y, modify raw position
            if (stage == CinemachineCore.Stage.Body)
            {
                // X and Y locks are independent; either can be enabled alone.
                if (fixY)
                {
                    var pos = state.RawPosition;
                    pos.y = m_YPosition;
                    state.RawPosition = pos;
                }
            }
        }
    }
}

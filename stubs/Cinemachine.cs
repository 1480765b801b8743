// Stand-in for Cinemachine: the virtual camera members that src/ uses.
using UnityEngine;

namespace Cinemachine;

public struct LensSettings
{
    public float OrthographicSize, FieldOfView, Aspect;
}

public class CinemachineVirtualCamera : MonoBehaviour
{
    public LensSettings m_Lens;
    public Transform Follow;
}

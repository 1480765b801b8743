/*
 * Keeps a Cinemachine virtual camera framing every non-null player: LateUpdate builds bounds
 * around their positions, moves followTarget to the center and eases the orthographic size toward
 * a zoom derived from CalculateDistanceToFitBounds. When that distance exceeds maxDistance, the
 * camera follows pauseCenter instead and IsMaxZoom is set.
 */
using Cinemachine;
using UnityEngine;

public class CameraController : MonoBehaviour
{
     [SerializeField] private Transform followTarget = null;
     [SerializeField] private Transform pauseCenter = null;
     [SerializeField] private Transform[] players;
     public float zoomSpeed = 0.5f;
     public float minZoom = 2f;
     public float maxZoom = 10f;
     private CinemachineVirtualCamera virtualCamera;
     public GameObject CameraBrain;
     public float CurrentZoom;
     public float maxDistance;
     public bool IsMaxZoom;
 
     private void Awake()
     {
        virtualCamera = GetComponent<CinemachineVirtualCamera>();
     }

     private void LateUpdate()
     {
          if (players.Length == 0)
          {
               return;
          }

          Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);

          int count = 0;

          for (int  i = 0; i < players.Length; i++)
          {
              if (players[i] == null)
              {
                  continue;
              }

              // The first live player sets the center, so the bounds don't include the world
              // origin where the zero-sized starting Bounds sits.
              if (count == 0)
              {
                    bounds.center = players[i].transform.position;
              }
              else
              {
                    bounds.Encapsulate(players[i].transform.position);
              }

              ++count;
          }

          if (count == 0)
          {
               return;
          }

        
          followTarget.position = bounds.center;

          float distance = CalculateDistanceToFitBounds(bounds, virtualCamera.m_Lens.Aspect);
          // Lerping by Time.deltaTime covers a frame-rate-scaled fraction of the gap to the
          // clamped target each frame, so the zoom eases rather than snaps.
          virtualCamera.m_Lens.OrthographicSize = Mathf.Lerp(virtualCamera.m_Lens.OrthographicSize, Mathf.Clamp(distance * zoomSpeed, minZoom, maxZoom), Time.deltaTime);

          CurrentZoom = distance * zoomSpeed;

          if (distance > maxDistance)
          {
               IsMaxZoom = true;
               virtualCamera.Follow = pauseCenter;
               // While zoomed out, the brain object's z is reset to 0 every frame.
               CameraBrain.transform.position = new Vector3(CameraBrain.transform.position.x, CameraBrain.transform.position.y, 0);
          }

          else
          {
               IsMaxZoom = false;
               virtualCamera.Follow = followTarget;
          }
     }
 
     private float CalculateDistanceToFitBounds(Bounds bounds, float aspect)
     {
          float height = bounds.size.y;
          float width = bounds.size.x;
          // A relatively wider screen widens the width to aspect times height; bounds 8x2 at
          // aspect 1.78 keep width 8, which with a 60° field of view gives 4 / tan 30° ≈ 6.93.
          if (aspect > width / height)
          {
               width = aspect * height;
          }
          return width * 0.5f / Mathf.Tan(virtualCamera.m_Lens.FieldOfView * 0.5f * Mathf.Deg2Rad);
     }
}

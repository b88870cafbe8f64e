/*
 * Rotates this object around the cube spawner while the pointer is dragged inside a fixed screen
 * rectangle. Update polls input every frame. A press inside the rectangle starts a drag, and each
 * later frame inside it rotates the object by the movement since the previous frame. Release ends
 * the drag.
 */
using UnityEngine;

public class objRotate3D : MonoBehaviour {
  private bool m_is3DZoneTouchUpCheck = false;
  private Vector3 m_vecStartPos;
  private Vector3 m_vecEndPos;
  private float m_Angle;
  private bool m_IsDrag = false;
  private Transform objCubeSpawner;

  void Awake() {
  }

  void Start() {
    objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER").transform;
  }

  void Update() {
    touchEvent();
  }

  void touchEvent() {
    if (Input.GetMouseButtonDown(0)) {
      // Cleared on every press, so a press outside the zone cannot continue an earlier drag.
      m_is3DZoneTouchUpCheck = false;
      m_vecStartPos.Set(0.0f, 0.0f, 0.0f);
      m_vecEndPos.Set(0.0f, 0.0f, 0.0f);
      if (check_3DViewZone(ref m_vecStartPos)) {
        m_IsDrag = true;
        m_is3DZoneTouchUpCheck = true;
      }
    }

    if (m_IsDrag && m_is3DZoneTouchUpCheck) {
      if (check_3DViewZone(ref m_vecEndPos)) {
        // This is a squared pixel distance, not an angle. A 30-pixel move gives 900, and 900 / 300
        // turns the object 3 degrees. A move of about 3.16 pixels or less (squared value up to 10)
        // does not rotate.
        m_Angle = (m_vecStartPos - m_vecEndPos).sqrMagnitude;
        if (m_Angle > 10) {
          switch (Utility.Coordinate.check_DragDirection(m_vecEndPos - m_vecStartPos)) {
            case Utility.Coordinate.MoveDirection.LEFT: {
              transform.RotateAround(objCubeSpawner.position, Vector3.up, m_Angle / 300.0f);
              break;
            }

            case Utility.Coordinate.MoveDirection.RIGHT: {
              transform.RotateAround(objCubeSpawner.position, Vector3.down, m_Angle / 300.0f);
              break;
            }

            case Utility.Coordinate.MoveDirection.UP: {
              transform.RotateAround(objCubeSpawner.position, Vector3.right, m_Angle / 300.0f);
              break;
            }

            case Utility.Coordinate.MoveDirection.DOWN: {
              transform.RotateAround(objCubeSpawner.position, Vector3.left, m_Angle / 300.0f);
              break;
            }

            default: {
              break;
            }
          }
        }

        // Reset on every frame inside the zone, so movement below the threshold is dropped rather
        // than added up.
        m_vecStartPos = m_vecEndPos;
      }
    }

    if (Input.GetMouseButtonUp(0)) {
      if (m_is3DZoneTouchUpCheck) {
        m_is3DZoneTouchUpCheck = false;
        m_IsDrag = false;
      }
    }
  }

  private bool check_3DViewZone(ref Vector3 pos) {
    Vector3 _pos = Input.mousePosition;
    Rect _3dZone = new Rect();
    // On a 1000×1000 screen this accepts x between 110 and 872 and y between 295 and 730, with y
    // measured from the bottom.
    _3dZone.Set(Screen.width * 0.110f, Screen.height - Screen.height * 0.270f, Screen.width * 0.762f, Screen.height * 0.435f);
    if (_pos.x > _3dZone.x && _pos.x < (_3dZone.x + _3dZone.width)) {
      if (_pos.y < _3dZone.y && _pos.y > (_3dZone.y - _3dZone.height)) {
        pos = _pos;
        return true;
      }
    }

    return false;
  }
}

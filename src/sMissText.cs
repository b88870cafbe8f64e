/*
 * Moves the object it is attached to slowly away from a cube view and turns it to face that view.
 * setMoveType stores the view and sets the local rotation, and Update then shifts the world
 * position a little each frame.
 */
using UnityEngine;

public class sMissText : MonoBehaviour
{
    /// <summary>
    /// Speed in units per second, applied as 0.015 × Time.deltaTime each frame; after 2 s the
    /// object has moved 0.03 units.
    /// </summary>
    private const float MOVE_SPEED = 0.015f;

    /// <summary>
    /// The default None matches no case, so the object stays still until setMoveType is called.
    /// </summary>
    private CubeManager.CubeViewSituation moveType = CubeManager.CubeViewSituation.None;

    // Update is called once per frame
    void Update()
    {
        float moveSpeed = MOVE_SPEED * Time.deltaTime;
        Vector3 pos = transform.position;

        // The four side views rise along world y, Top moves toward +z and Bottom toward −z.
        switch( moveType )
        {
            case CubeManager.CubeViewSituation.Front:
            case CubeManager.CubeViewSituation.Back:
            case CubeManager.CubeViewSituation.Left:
            case CubeManager.CubeViewSituation.Right:
                pos.y += moveSpeed;
                break;
            case CubeManager.CubeViewSituation.Top:
                pos.z += moveSpeed;
                break;
            case CubeManager.CubeViewSituation.Bottom:
                pos.z -= moveSpeed;
                break;
        }        

        transform.position = pos;
    }


    public void setMoveType(CubeManager.CubeViewSituation curType)
    {
        moveType = curType;

        setRotation(curType);
    }


    /// <summary>
    /// Front sets no rotation and Back turns 180° about y. Left and Right turn ±90° about y, and
    /// Top and Bottom ±90° about x. None leaves the rotation unchanged.
    /// </summary>
    private void setRotation(CubeManager.CubeViewSituation curType)
    {
        switch (curType)
        {
            case CubeManager.CubeViewSituation.Front:
                transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                break;
            case CubeManager.CubeViewSituation.Back:
                transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
                break;
            case CubeManager.CubeViewSituation.Left:
                transform.localRotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
                break;
            case CubeManager.CubeViewSituation.Right:
                transform.localRotation = Quaternion.Euler(0.0f, -90.0f, 0.0f);
                break;
            case CubeManager.CubeViewSituation.Top:
                transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
                break;
            case CubeManager.CubeViewSituation.Bottom:
                transform.localRotation = Quaternion.Euler(-90.0f, 0.0f, 0.0f);
                break;
        }
    }
}

/*
 * Places the main camera three units out from one of six face anchors around the origin, either
 * aimed at that anchor or shifted to centre on a puzzle area on that face. Start puts the camera
 * at the origin. setCameraViewPostion then sets both position and rotation for a face, while
 * setCameraViewPuzzleCenterPostion moves the camera without rotating it. Camera_Move orbits the
 * camera about the origin in fixed steps and clears the shared theData.m_CameraMoveState after a
 * quarter turn's worth of steps.
 */
using UnityEngine;


public class cameraMoveMain : MonoBehaviour
{
	private  int m_ViewMoveCnt   = 0;
	private float m_nSpeed		= (int)theDef.CAMERA_MOVE_SPEED;
	private  readonly float ORTHOGRAPHIC_DAFAULT_SIZE = 0.26f;
	private Vector3 INIT_CENTER_POS = new Vector3(0, 0, 0);
	/// <summary>
	/// Face anchors sit 0.03 off the origin: along y for the four side faces, and along z in
	/// opposite directions for Top and Bottom.
	/// </summary>
	private Vector3 FRONT_POS = new Vector3(0, 0.03f, 0);
	private Vector3 BACK_POS = new Vector3(0, 0.03f, 0);
	private Vector3 LEFT_POS = new Vector3(0, 0.03f, 0);
	private Vector3 RIGHT_POS = new Vector3(0, 0.03f, 0);
	private Vector3 TOP_POS =  new Vector3(0, 0.0f, 0.03f);
	private Vector3 BOTTOM_POS = new Vector3(0, 0.0f, -0.03f);
	/// <summary>
	/// Steps per orbit: 90 divided by the truncated speed, rounded down; a speed truncating to zero
	/// throws on creation.
	/// </summary>
	private  int m_ViewMoveMaxCnt  = 90/(int)theDef.CAMERA_MOVE_SPEED;
	
	private void Awake () 
	{
	}

	// Use this for initialization
	private void Start () 
	{
		Debug.LogWarning("cameraMoveMain : Start");
		this.transform.position =  INIT_CENTER_POS;
	}
	
	// Update is called once per frame
	private void Update () 
	{
	}

	/* ****************************************
	 * camera 의 정면/후면 setting
	 */
	public void setFieldOfView(float view) {
		this.GetComponent<Camera>().fieldOfView = view;
	}
	public void setOrthographicSize(float size) {
		this.GetComponent<Camera>().orthographicSize = size;
	}
	
	public void setCameraViewPostion(CubeManager.CubeViewSituation view) {
		Vector3 vec;
		// The camera is placed 3 units from the face's anchor along that face's axis and rotated
		// to look back at the anchor, e.g. Front gives position (0, 0.03, -3) looking along +z.
		switch(view) {
		case CubeManager.CubeViewSituation.Front:
			vec = FRONT_POS;
			vec.z -= 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(FRONT_POS - this.transform.position);
			break;
		case CubeManager.CubeViewSituation.Back:
			vec = BACK_POS;
			vec.z += 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(BACK_POS - this.transform.position);
			break;
		case CubeManager.CubeViewSituation.Left:
			vec = LEFT_POS;
			vec.x -= 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(LEFT_POS - this.transform.position);
			break;
		case CubeManager.CubeViewSituation.Right:
			vec = RIGHT_POS;
			vec.x += 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(RIGHT_POS - this.transform.position);
			break;
		case CubeManager.CubeViewSituation.Top:
			vec = TOP_POS;
			vec.y += 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(TOP_POS - this.transform.position);
			break;
		case CubeManager.CubeViewSituation.Bottom:
			vec = BOTTOM_POS;
			vec.y -= 3;
			this.transform.position = vec;
			this.transform.rotation = Quaternion.LookRotation(BOTTOM_POS - this.transform.position);
			break;
		}
	}
	
	/// <summary>
	/// Only position changes; the camera keeps its current rotation. Each count shifts the camera
	/// by that many times CUBE_SIZE/2, e.g. Front with QCountW 4 and QCountH 2 gives x = centerXpos
	/// - 4*(CUBE_SIZE/2), y = 0.03 + centerYpos + 2*(CUBE_SIZE/2), z = -3.
	/// </summary>
	public void setCameraViewPuzzleCenterPostion(CubeManager.CubeViewSituation view, int QCountW, int QCountH, float centerXpos, float centerYpos) {
		Vector3 vec;
		switch(view) {
		case CubeManager.CubeViewSituation.Front:
			vec = FRONT_POS;
			
			vec.x = centerXpos;
			vec.x -= QCountW * (CubeManager.CUBE_SIZE/2); 
			vec.y += centerYpos;
			vec.y += QCountH * (CubeManager.CUBE_SIZE/2);
			vec.z -= 3;
			this.transform.position = vec;
			break;
		// Front, Back, Top and Bottom overwrite x with centerXpos, while Left and Right add it to
		// z because they view along x. QCountW is subtracted for Front, Top, Bottom and Right and
		// added for Back and Left. Bottom subtracts QCountH on z where Top adds it.
		case CubeManager.CubeViewSituation.Back:
			vec = BACK_POS;
			vec.x = centerXpos;
			vec.x += QCountW * (CubeManager.CUBE_SIZE/2);
			vec.y += centerYpos;
			vec.y += QCountH * (CubeManager.CUBE_SIZE/2);
			vec.z += 3;
			this.transform.position = vec;
			break;
		case CubeManager.CubeViewSituation.Left:
			vec = LEFT_POS;
			vec.z += centerXpos;
			vec.z += QCountW * (CubeManager.CUBE_SIZE/2);
			vec.y += centerYpos;
			vec.y += QCountH * (CubeManager.CUBE_SIZE/2);
			vec.x -= 3;
			this.transform.position = vec;
			break;
		case CubeManager.CubeViewSituation.Right:
			vec = RIGHT_POS;
			vec.z += centerXpos;
			vec.z -= QCountW * (CubeManager.CUBE_SIZE/2);
			vec.y += centerYpos;
			vec.y += QCountH * (CubeManager.CUBE_SIZE/2);
			vec.x += 3;
			this.transform.position = vec;
			break;
		case CubeManager.CubeViewSituation.Top:
			vec = TOP_POS;
			vec.x = centerXpos;
			vec.x -= QCountW * (CubeManager.CUBE_SIZE/2);
			vec.z += centerYpos;
			vec.z += QCountH * (CubeManager.CUBE_SIZE/2);
			vec.y += 3;
			this.transform.position = vec;
			break;
		case CubeManager.CubeViewSituation.Bottom:
			vec = BOTTOM_POS;
			vec.x = centerXpos;
			vec.x -= QCountW * (CubeManager.CUBE_SIZE/2);
			vec.z += centerYpos;
			vec.z -= QCountH * (CubeManager.CUBE_SIZE/2); 
			vec.y -= 3;
			this.transform.position = vec;
			break;
		}
	}
	
	/* ****************************************
	 * Game Camera Setting
	 */
	private void Camera_Move(theDef.CameraMove state) 
	{
		// NONE returns before counting; ZOOMIN moves nothing but still counts as a step.
		if(state==theDef.CameraMove.NONE) return;
		
		switch(state) 
		{
		case theDef.CameraMove.RIGHT :
			moveRight();
			break;
		case theDef.CameraMove.LEFT :
			moveLeft();
			break;
		case theDef.CameraMove.UP :
			moveUp();
			break;
		case theDef.CameraMove.DOWN :
			moveDown();
			break;
		case theDef.CameraMove.ZOOMIN :
			break;
		}
		m_ViewMoveCnt ++;
		// After the last step the shared move state returns to NONE and the counter to zero.
		if(m_ViewMoveCnt>=m_ViewMoveMaxCnt) 
		{
			theData.m_CameraMoveState = theDef.CameraMove.NONE;
			m_ViewMoveCnt =0;
		}
	}
	
	/// <summary>
	/// Each move orbits the camera about the world origin by m_nSpeed degrees; Right and Left turn
	/// about the vertical axis, Up and Down about the x axis.
	/// </summary>
	private void moveRight() 
	{
		this.transform.RotateAround(Vector3.zero, Vector3.down, m_nSpeed);
	}
	private void moveLeft() 
	{
		this.transform.RotateAround(Vector3.zero, Vector3.up, m_nSpeed);
	}
	private void moveUp() 
	{
		this.transform.RotateAround(Vector3.zero, Vector3.right, m_nSpeed);
	}
	private void moveDown() 
	{
		this.transform.RotateAround(Vector3.zero, Vector3.left, m_nSpeed);
	}
}

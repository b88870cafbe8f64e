/*
 * Positions a 3D camera around a cube according to the face being viewed and the cube's size, and
 * can orbit it about the world origin in fixed steps. setCameraViewPostion reads the cube's edge
 * lengths from CubeManager and chooses one of four size bands. It then sets field of view, the
 * brightness of a child light, and a hard-coded position and rotation for the requested face.
 * Camera_Move advances a stepped orbit one step per call and clears the shared
 * theData.m_CameraMoveState once a quarter turn's worth of steps has run.
 */
using UnityEngine;

public class cameraMove3D : MonoBehaviour {
	private int m_ViewMoveCnt   = 0;
	/// <summary>
	/// The speed constant is cast to int first, so any fractional part is dropped; the value is the
	/// degrees turned per step.
	/// </summary>
	private float m_nSpeed		= (int)theDef.CAMERA_MOVE_SPEED;
	/// <summary>
	/// Number of steps adding up to about 90 degrees, e.g. a speed of 6 gives 15 steps of 6
	/// degrees; integer division rounds down when the speed does not divide 90, and a speed that
	/// truncates to zero throws when the object is created.
	/// </summary>
	private int m_ViewMoveMaxCnt  = 90/(int)theDef.CAMERA_MOVE_SPEED;
	
	/* ****************************************
	 * camera 의 정면/후면 setting
	 */
	public void setFieldOfView(float view) {
		this.GetComponent<Camera>().fieldOfView = view;
	}
	public void setOrthographicSize(float size) {
		this.GetComponent<Camera>().orthographicSize = size;
	}

	public void setLightBrightness(float bright) {
		// Needs a child named "Directional Light" carrying a Light component.
		this.transform.Find("Directional Light").GetComponent<Light>().intensity = bright;
	}
	public void setCameraViewPostion(CubeManager.CubeViewSituation view, float movePos) {
		// maxLength is the largest cube edge, truncated to int; a 12 x 4 x 7 cube gives 12 and uses
		// the band above 10.
		int maxLength = (int)Mathf.Max(CubeManager.getCubeLength().x, CubeManager.getCubeLength().y);
		maxLength = (int)Mathf.Max(maxLength, CubeManager.getCubeLength().z);
		
		// Bands are maxLength 16 and up, 11 to 15, 6 to 10, and 5 or less; in each band phones get
		// a narrower field of view than other devices, and only the smallest band uses the dimmer
		// light.
		if(maxLength>15) {
			setFieldOfView(theData.m_DeviceType==theDef.DEVICE_TYPE.PHONE? 52 : 58.5f);
			setLightBrightness(1.6f);
		} else if(maxLength>10) {
			setFieldOfView(theData.m_DeviceType==theDef.DEVICE_TYPE.PHONE? 40 : 45.7f);
			setLightBrightness(1.6f);
		} else if(maxLength>5) {
			setFieldOfView(theData.m_DeviceType==theDef.DEVICE_TYPE.PHONE? 28 : 32);
			setLightBrightness(1.6f);
		} else {
			setFieldOfView(theData.m_DeviceType==theDef.DEVICE_TYPE.PHONE? 14 : 16.2f);
			setLightBrightness(1.2f);
		}

		// Each face repeats the same four bands: the camera sits 1521 units out along the face's
		// axis and movePos lifts it by a factor of 3.3, 2.8, 2.0 or 1 from the largest band down,
		// e.g. Front with maxLength 8 and movePos 10 gives (-418, 420.8, -1521).
		switch(view) {
		case CubeManager.CubeViewSituation.Front:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(-400, 243 + movePos*3.3f,  -1521);
				this.transform.localRotation = Quaternion.Euler (27.50f, 15.40f, 1.49f);
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(-406, 369 + movePos*2.8f,  -1521);
				this.transform.localRotation = Quaternion.Euler (27.50f, 15.40f, 1.49f);
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(-418, 400.8f + movePos*2.0f,  -1521);
				this.transform.localRotation = Quaternion.Euler (24.1f, 15.7f, 1.6f);
			} else {
				this.transform.localPosition = new Vector3(-378, 353.7f + movePos,  -1521);
				this.transform.localRotation = Quaternion.Euler (17.6f, 14.1f, 1.3f);
			}
			break;
		// Back mirrors Front through the origin: x and z change sign and the yaw turns 180
		// degrees, from 15.40 to -164.60.
		case CubeManager.CubeViewSituation.Back:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(400, 243 + movePos*3.3f,  1521);
				this.transform.localRotation = Quaternion.Euler (27.50f, -164.60f, 1.49f);	
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(406, 369 + movePos*2.8f, 1521);
				this.transform.localRotation = Quaternion.Euler (27.50f, -164.60f, 1.49f);	
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(418, 400.8f + movePos*2.0f, 1521);
				this.transform.localRotation = Quaternion.Euler (24.10f, -164.3f, 1.60f);	
			} else {
				this.transform.localPosition = new Vector3(378, 353.7f + movePos, 1521);
				this.transform.localRotation = Quaternion.Euler (17.6f, -165.9f, 1.3f);	
			}
			break;
		// Left and Right put the camera on the x axis with the horizontal offset moved to z, and
		// their yaw is Front's turned by +90 and -90 degrees.
		case CubeManager.CubeViewSituation.Left:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(-1521, 243 + movePos*3.3f, 400);
				this.transform.localRotation = Quaternion.Euler (27.50f, 105.40f, 1.49f);	
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(-1521, 369 + movePos*2.8f, 406);
				this.transform.localRotation = Quaternion.Euler(27.50f, 105.40f, 1.49f);	
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(-1521, 400.8f + movePos*2.0f, 418);
				this.transform.localRotation = Quaternion.Euler (24.10f, 105.7f, 1.6f);	
			} else {
				this.transform.localPosition = new Vector3(-1521, 353.7f + movePos, 378);
				this.transform.localRotation = Quaternion.Euler (17.6f, 104.1f, 1.3f);	
			}
			break;
		case CubeManager.CubeViewSituation.Right:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(1521, 243 + movePos*3.3f, -400);
				this.transform.localRotation = Quaternion.Euler (27.50f, -74.60f, 1.49f);
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(1521, 369 + movePos*2.8f, -406);
				this.transform.localRotation = Quaternion.Euler(27.50f, -74.60f, 1.49f);
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(1521, 400.8f + movePos*2.0f, -418);
				this.transform.localRotation = Quaternion.Euler (24.1f, -74.3f, 1.6f);
			} else {
				this.transform.localPosition = new Vector3(1521, 353.7f+ movePos, -378);
				this.transform.localRotation = Quaternion.Euler (17.6f, -75.9f, 1.3f);
			}
			break;
		// Top and Bottom hold y at plus or minus 1521 and apply the lift along z instead, negated
		// for Bottom.
		case CubeManager.CubeViewSituation.Top:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(-400, 1521, 243 + movePos*3.3f);
				this.transform.localRotation = Quaternion.Euler (58.8f, 153.1f, 150.6f);
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(-406, 1521,   369 + movePos*2.8f);
				this.transform.localRotation = Quaternion.Euler(58.8f, 153.1f, 150.6f);
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(-418, 1521, 403 + movePos*2.0f );
				this.transform.localRotation = Quaternion.Euler(61.43f, 148.9f, 147.1f);
			} else {
				this.transform.localPosition = new Vector3(-378, 1521,   353.7f + movePos);
				this.transform.localRotation = Quaternion.Euler (67.6f, 142.525f, 141.45f);
			}
			break;
		case CubeManager.CubeViewSituation.Bottom:
			if(maxLength>15) {
				this.transform.localPosition = new Vector3(-400, -1521,   -243 - movePos*3.3f);
				this.transform.localRotation = Quaternion.Euler (-58.80f, 26.90f, -29.40f);
			} else if(maxLength>10) {
				this.transform.localPosition = new Vector3(-406, -1521,  -369 - movePos*2.8f );
				this.transform.localRotation = Quaternion.Euler(-58.80f, 26.90f, -29.40f);
			} else if(maxLength>5) {
				this.transform.localPosition = new Vector3(-418, -1521, -403 - movePos*2.0f );
				this.transform.localRotation = Quaternion.Euler(-61.43f, 31.1f, -32.9f);
			} else {
				this.transform.localPosition = new Vector3(-378, -1521,  -353.7f- movePos);
				this.transform.localRotation = Quaternion.Euler (-67.61f, 37.43f, -38.7f);
			}
			break;
		}
	}

	/* ****************************************
	 * Game Camera Setting
	 */
	private void Camera_Move(theDef.CameraMove state)  {
		// NONE returns before counting; ZOOMIN moves nothing but still counts as a step.
		if(state==theDef.CameraMove.NONE) return;

		switch(state) {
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
		// After the last step the shared move state is reset to NONE and the counter to zero,
		// ready for the next quarter turn.
		if(m_ViewMoveCnt>=m_ViewMoveMaxCnt) {
			theData.m_CameraMoveState = theDef.CameraMove.NONE;
			m_ViewMoveCnt =0;
		}
	}

	/// <summary>
	/// Each move orbits the camera about the world origin by m_nSpeed degrees; Right and Left turn
	/// about the vertical axis in opposite directions, Up and Down about the x axis.
	/// </summary>
	private void moveRight() {
		this.transform.RotateAround(Vector3.zero, Vector3.down, m_nSpeed);
	}
	private void moveLeft() {
		this.transform.RotateAround(Vector3.zero, Vector3.up, m_nSpeed);
	}
	private void moveUp() {
		this.transform.RotateAround(Vector3.zero, Vector3.right, m_nSpeed);
	}
	private void moveDown() {
		this.transform.RotateAround(Vector3.zero, Vector3.left, m_nSpeed);
	}
}

/*
 * Holds the state of one cell in a 3D cube grid: its integer coordinates, whether it is part of
 * the answer, whether it was revealed as a hint, and its current mark. Setting gsSituation swaps
 * the texture and colour of the renderer's first material, using textures and colours shared as
 * statics on CubeManager. gsIsRender hides a cube by turning off both renderer and collider, and
 * check_Position tests whether the cube lies on a given slice of the grid.
 */
using UnityEngine;

public class sCube : MonoBehaviour
{
	private int m_PosX;

	private int m_PosY;

	private int m_PosZ;

	private CubeManager.CubeSituationType m_Situation;

	private bool m_isAnswer;

	private bool m_isHint;

	private bool m_isRender = true;

	private int m_nIndex = -1;

  	public bool gsIsAnswer
  	{
  		get
  		{
  			return m_isAnswer;
  		}
  		set
  		{
  		    m_isAnswer = value;
            // With the cheat flag on, marking a cube as answer tints it with the answer colour at
            // once; setting false does not undo the tint.
            if (theDef.CHEAT_CUBE_ANSWER_SHOW && value)
  			{
  				test_AnswerMarking();
  			}
  		}
  	}

  	public int gsIndex
  	{
  		get
  		{
  			return m_nIndex;
  		}
  		set
  		{
  			m_nIndex = value;
  		}
  	}

  	public CubeManager.CubeSituationType gsSituation
  	{
  		get
  		{
  			return m_Situation;
  		}
  		set
  		{
  			// Once a cube is a hint, only o_mark is accepted, so a hint cube cannot be cleared or
  			// x-marked; other values are silently dropped.
  			if (!gsIsHint || value == CubeManager.CubeSituationType.o_mark)
  			{
  				m_Situation = value;
  				setSituationMarking(value);
  			}
  		}
  	}

  	public bool gsIsRender
  	{
  		get
  		{
  			return m_isRender;
  		}
  		set
  		{
  			// Disabling the collider too keeps a hidden cube out of physics raycasts, not only out
  			// of view.
  			m_isRender = value;
  			GetComponent<MeshRenderer>().enabled = m_isRender;
  			GetComponent<BoxCollider>().enabled = m_isRender;
  		}
  	}

  	public bool gsIsHint
  	{
  		get
  		{
  			return m_isHint;
  		}
  		set
  		{
  			m_isHint = value;
  		}
  	}

  	public void setPosition(int xPos, int yPos, int zPos)
	{
		m_PosX = xPos;
		m_PosY = yPos;
		m_PosZ = zPos;
	}

	public int getPositionX()
	{
		return m_PosX;
	}

	public int getPositionY()
	{
		return m_PosY;
	}

	public int getPositionZ()
	{
		return m_PosZ;
	}

	public bool getBoxCollider()
	{
		return GetComponent<BoxCollider>().enabled;
	}

	public void setBoxCollider(bool isShow)
	{
		GetComponent<BoxCollider>().enabled = isShow;
	}

	/// <summary>
	/// Renderer.materials gives this renderer its own material instances, so these changes affect
	/// only this cube. Each branch also resets the colour to the base colour, removing any drag or
	/// answer tint.
	/// </summary>
	private void setSituationMarking(CubeManager.CubeSituationType situType)
	{
		switch (situType)
		{
		case CubeManager.CubeSituationType.normal:
			GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", CubeManager.texBasic);
			GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
			break;
		case CubeManager.CubeSituationType.o_mark:
			if (gsIsHint)
			{
				GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", CubeManager.texHint);
				GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
			}
			else
			{
				GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", CubeManager.texChoice);
				GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
			}
			break;
		case CubeManager.CubeSituationType.x_mark:
			GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", CubeManager.texMark);
			GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
			break;
		}
	}

	public int gsLayer
	{
		get
		{
			return base.gameObject.layer;
		}
		set
		{
			base.gameObject.layer = value;
		}
	}

	/// <summary>
	/// With isSpen, a cube matches if any coordinate equals the start or end value on that axis.
	/// Otherwise every listed view compares only the start coordinates, so only an unlisted view
	/// changes the result, to false.
	/// </summary>
	public bool check_Position(CubeManager.CubeViewSituation view, bool isSpen, int sx, int sy, int sz, int ex, int ey, int ez)
	{
		if (isSpen)
		{
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz || m_PosX == ex || m_PosY == ey || m_PosZ == ez)
			{
				return true;
			}
			return false;
		}
		switch (view)
		{
		case CubeManager.CubeViewSituation.Front:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		case CubeManager.CubeViewSituation.Back:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		case CubeManager.CubeViewSituation.Left:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		case CubeManager.CubeViewSituation.Right:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		case CubeManager.CubeViewSituation.Top:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		case CubeManager.CubeViewSituation.Bottom:
			if (m_PosX == sx || m_PosY == sy || m_PosZ == sz)
			{
				return true;
			}
			break;
		}
		return false;
	}

	public void setAnswerClearMarking()
	{
		GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", CubeManager.texClear);
		// Alpha 127 is about half of 255, leaving the cleared cube half transparent.
		GetComponent<MeshRenderer>().materials[0].color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 127);
		GetComponent<MeshRenderer>().materials[0].SetFloat("_Mode", 3f);
	}

	public void set_X_Marking()
	{
		gsSituation = CubeManager.CubeSituationType.x_mark;
	}

	public void setHintMarking()
	{
		// The hint flag is set first so the gsSituation setter accepts o_mark and
		// setSituationMarking picks the hint texture.
		gsIsHint = true;
		gsSituation = CubeManager.CubeSituationType.o_mark;
	}

	public void test_AnswerMarking()
	{
		GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_AnswerColor;
	}

	/// <summary>
	/// Only the colour changes; the texture of the current mark stays.
	/// </summary>
	public void setDragMarking(bool isDrawColor)
	{
		if (isDrawColor)
		{
			GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_DragColor;
		}
		else
		{
			GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
		}
	}

	public void setCubeBaseColor()
	{
		GetComponent<MeshRenderer>().materials[0].color = CubeManager.m_BaseColor;
	}
}

using UnityEngine;

/// <summary>
/// The puzzle's cubes: loads a puzzle file into cube objects under 3D_VIEW, builds the question of a
/// view (one layer of the block seen from one face) with its clues, clears it, and builds the
/// finished model that the other screens show.
/// </summary>
public class CubeManager : MonoBehaviour
{
	/// <summary>
	/// The face the block is seen from, in the order of theDef.CameraView. None means no face.
	/// </summary>
	public enum CubeViewSituation
	{
		Front = 0,
		Back,
		Left,
		Right,
		Top,
		Bottom,
		None
	};

	/// <summary>
	/// A cube's mark and also the current tool: o_mark is Choice (V, part of the shape), x_mark is
	/// Mark (X, not), normal is none.
	/// </summary>
	public enum CubeSituationType
	{
		normal = 0,
		o_mark,
		x_mark
	};

	/// <summary>
	/// Cube edge and spacing in world units.
	/// </summary>
	public static readonly float CUBE_SIZE = 0.04f;

	public static Texture texBasic = new Texture2D { name = "texBasic" };
	public static Texture texChoice = new Texture2D { name = "texChoice" };
	public static Texture texMark = new Texture2D { name = "texMark" };
	public static Texture texHint = new Texture2D { name = "texHint" };
	public static Texture texClear = new Texture2D { name = "texClear" };
	public static Color m_BaseColor = Color.white;
	public static Color m_DragColor = new Color32(255, 230, 150, 255);
	public static Color m_AnswerColor = new Color32(255, 120, 120, 255);

	/// <summary>
	/// Every cube of the current puzzle, by index (file order: front block first, each block from
	/// its top line, each line from the left).
	/// </summary>
	public static GameObject[] m_arrCube;
	/// <summary>
	/// The layer in play for each view, indexed by (int)CubeViewSituation and counted from the viewer.
	/// </summary>
	public static int[] m_CurGameLine = new int[6];
	public static theDef.PuzzleViewtInfo m_PuzzleViewtInfo;

	public static CubeViewSituation gsCurrentCubeView { get; set; }
	public static CubeSituationType gsCurrentCubeMark { get; set; }

	private static readonly int LAYER_CURRENT = LayerMask.NameToLayer(theDef.LAYER_TAG_CUBE_CURRENT);
	private static readonly int LAYER_NORMAL = LayerMask.NameToLayer(theDef.LAYER_TAG_CUBE_NORMAL);
	private static readonly int LAYER_CLEARSHOW = LayerMask.NameToLayer(theDef.LAYER_TAG_CUBE_CLEARSHOW);
	private static readonly int LAYER_CLEARHIDE = LayerMask.NameToLayer(theDef.LAYER_TAG_CUBE_CLEARHIDE);

	private static int m_nXLength;
	private static int m_nYLength;
	private static int m_nZLength;

	/// <summary>
	/// The puzzle's X, Y and Z lengths.
	/// </summary>
	public static Vector3 getCubeLength()
	{
		return new Vector3(m_nXLength, m_nYLength, m_nZLength);
	}

	/// <summary>
	/// Reads a puzzle file: line 1 "X Y Z ", then Z blocks of Y lines of X characters, '1' for an
	/// answer cube. Returns the answer flag of each cell in file order.
	/// </summary>
	private static bool[] loadCubeData(int world, int thema, string fileName, out int xLength, out int yLength, out int zLength)
	{
		TextAsset data = (TextAsset)Resources.Load("blockdata/" + Utility.CreateFileName.getCreateBlockDataRoute(world, thema) + fileName);
		string[] lines = data.text.Replace("\r", "").Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		string[] size = lines[0].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		xLength = int.Parse(size[0]);
		yLength = int.Parse(size[1]);
		zLength = int.Parse(size[2]);

		bool[] isAnswer = new bool[xLength * yLength * zLength];
		for (int i = 0; i < isAnswer.Length; i++)
		{
			isAnswer[i] = lines[1 + i / xLength][i % xLength] == '1';
		}
		return isAnswer;
	}

	/// <summary>
	/// Makes the cube of cell index under the parent, centred on the parent's origin.
	/// </summary>
	private static sCube createCube(Transform parent, int index, bool isAnswer, int xLength, int yLength, int zLength)
	{
		int x = index % xLength;
		int y = yLength - 1 - (index / xLength) % yLength;
		int z = index / (xLength * yLength);

		GameObject obj = new GameObject("Cube_" + index);
		obj.transform.SetParent(parent, false);
		obj.transform.localPosition = new Vector3((x - (xLength - 1) * 0.5f) * CUBE_SIZE, (y - (yLength - 1) * 0.5f) * CUBE_SIZE, (z - (zLength - 1) * 0.5f) * CUBE_SIZE);
		obj.transform.localScale = new Vector3(CUBE_SIZE, CUBE_SIZE, CUBE_SIZE);
		obj.AddComponent<MeshRenderer>();
		obj.AddComponent<BoxCollider>();

		sCube cube = obj.AddComponent<sCube>();
		cube.setPosition(x, y, z);
		cube.gsIndex = index;
		cube.gsIsAnswer = isAnswer;
		cube.gsSituation = CubeSituationType.normal;
		return cube;
	}

	/// <summary>
	/// Loads the puzzle into m_arrCube under 3D_VIEW, every cube unmarked, every view at its first layer.
	/// </summary>
	public static void createPuzzle(int world, int thema, int stage)
	{
		Transform parent = GameObject.FindWithTag("3D_VIEW").transform;
		bool[] isAnswer = loadCubeData(world, thema, Utility.CreateFileName.getCreateBlockDataFileName(world, thema, stage), out m_nXLength, out m_nYLength, out m_nZLength);

		m_arrCube = new GameObject[isAnswer.Length];
		for (int i = 0; i < isAnswer.Length; i++)
		{
			m_arrCube[i] = createCube(parent, i, isAnswer[i], m_nXLength, m_nYLength, m_nZLength).gameObject;
		}
		m_CurGameLine = new int[6];
	}

	/// <summary>
	/// Puts every cube back to the start (hint flags first: sCube keeps a hint's mark otherwise).
	/// </summary>
	public static void resetPuzzle()
	{
		foreach (GameObject obj in m_arrCube)
		{
			sCube cube = obj.GetComponent<sCube>();
			cube.gsIsHint = false;
			cube.gsSituation = CubeSituationType.normal;
			cube.gsIsRender = true;
		}
		m_CurGameLine = new int[6];
	}

	/// <summary>
	/// The index of the cube at column col and row row (from the viewer's top left) of the given
	/// layer of the view.
	/// </summary>
	private static int getViewIndex(CubeViewSituation view, int line, int col, int row)
	{
		int x, y, z;
		switch (view)
		{
		case CubeViewSituation.Front:	x = col;					y = m_nYLength - 1 - row;	z = line;					break;
		case CubeViewSituation.Back:	x = m_nXLength - 1 - col;	y = m_nYLength - 1 - row;	z = m_nZLength - 1 - line;	break;
		case CubeViewSituation.Left:	x = line;					y = m_nYLength - 1 - row;	z = m_nZLength - 1 - col;	break;
		case CubeViewSituation.Right:	x = m_nXLength - 1 - line;	y = m_nYLength - 1 - row;	z = col;					break;
		case CubeViewSituation.Top:		x = col;					y = m_nYLength - 1 - line;	z = m_nZLength - 1 - row;	break;
		default:						x = col;					y = line;					z = row;					break;
		}
		return z * m_nXLength * m_nYLength + (m_nYLength - 1 - y) * m_nXLength + x;
	}

	/// <summary>
	/// Builds the question of the view: the cubes of its layer in play, row by row from the viewer's
	/// top left, on Cube_Current with colliders on. The other cubes have colliders off and sit on
	/// Cube_ClearHide (removed), Cube_ClearShow (found) or Cube_Normal.
	/// </summary>
	public static void createQuestion(CubeViewSituation view)
	{
		bool isSide = view == CubeViewSituation.Left || view == CubeViewSituation.Right;
		bool isTopBottom = view == CubeViewSituation.Top || view == CubeViewSituation.Bottom;
		m_PuzzleViewtInfo.nXLength = isSide ? m_nZLength : m_nXLength;
		m_PuzzleViewtInfo.nYLength = isTopBottom ? m_nZLength : m_nYLength;
		m_PuzzleViewtInfo.nStartLine = m_CurGameLine[(int)view];
		m_PuzzleViewtInfo.nEndLine = (isSide ? m_nXLength : isTopBottom ? m_nYLength : m_nZLength) - 1;
		m_PuzzleViewtInfo.nTotalObjCount = m_PuzzleViewtInfo.nXLength * m_PuzzleViewtInfo.nYLength;
		m_PuzzleViewtInfo.objQuestion = new GameObject[m_PuzzleViewtInfo.nTotalObjCount];

		foreach (GameObject obj in m_arrCube)
		{
			sCube cube = obj.GetComponent<sCube>();
			cube.setBoxCollider(false);
			cube.gsLayer = !cube.gsIsRender ? LAYER_CLEARHIDE : cube.gsSituation == CubeSituationType.o_mark ? LAYER_CLEARSHOW : LAYER_NORMAL;
		}
		for (int i = 0; i < m_PuzzleViewtInfo.nTotalObjCount; i++)
		{
			GameObject obj = m_arrCube[getViewIndex(view, m_PuzzleViewtInfo.nStartLine, i % m_PuzzleViewtInfo.nXLength, i / m_PuzzleViewtInfo.nXLength)];
			m_PuzzleViewtInfo.objQuestion[i] = obj;
			if (obj.GetComponent<sCube>().gsIsRender)
			{
				obj.GetComponent<sCube>().setBoxCollider(true);
				obj.GetComponent<sCube>().gsLayer = LAYER_CURRENT;
			}
		}
	}

	/// <summary>
	/// The clues of the question: for each row (isRow) or column, the run lengths of its answer
	/// cubes ("2 2"), "0" when it has none.
	/// </summary>
	public static string[] getQuestionNumber(bool isRow)
	{
		int width = m_PuzzleViewtInfo.nXLength;
		int count = isRow ? m_PuzzleViewtInfo.nYLength : width;
		int length = isRow ? width : m_PuzzleViewtInfo.nYLength;
		string[] numbers = new string[count];
		for (int line = 0; line < count; line++)
		{
			string text = string.Empty;
			int run = 0;
			for (int i = 0; i <= length; i++)
			{
				if (i < length && m_PuzzleViewtInfo.objQuestion[isRow ? line * width + i : i * width + line].GetComponent<sCube>().gsIsAnswer)
				{
					run++;
				}
				else if (run > 0)
				{
					text += (text.Length > 0 ? " " : "") + run;
					run = 0;
				}
			}
			numbers[line] = text.Length > 0 ? text : "0";
		}
		return numbers;
	}

	/// <summary>
	/// True when every answer cube of the question has o_mark and no other cube does.
	/// </summary>
	public static bool check_PuzzleClear()
	{
		foreach (GameObject obj in m_PuzzleViewtInfo.objQuestion)
		{
			sCube cube = obj.GetComponent<sCube>();
			if (cube.gsIsAnswer != (cube.gsSituation == CubeSituationType.o_mark))
				return false;
		}
		return true;
	}

	/// <summary>
	/// True when every answer cube of the block has o_mark.
	/// </summary>
	public static bool check_AllAnswerFound()
	{
		foreach (GameObject obj in m_arrCube)
		{
			sCube cube = obj.GetComponent<sCube>();
			if (cube.gsIsAnswer && cube.gsSituation != CubeSituationType.o_mark)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Clears the question: its answers stay as found, its other cubes are removed, and the view's
	/// line moves on.
	/// </summary>
	public static void clearQuestion()
	{
		foreach (GameObject obj in m_PuzzleViewtInfo.objQuestion)
		{
			sCube cube = obj.GetComponent<sCube>();
			cube.setBoxCollider(false);
			if (cube.gsIsAnswer)
			{
				cube.gsLayer = LAYER_CLEARSHOW;
			}
			else
			{
				cube.gsIsRender = false;
				cube.gsLayer = LAYER_CLEARHIDE;
			}
		}
		m_CurGameLine[(int)gsCurrentCubeView]++;
	}

	/// <summary>
	/// The finished puzzle: answers shown as cleared, the rest removed.
	/// </summary>
	public static void setAllClearMarking()
	{
		foreach (GameObject obj in m_arrCube)
		{
			sCube cube = obj.GetComponent<sCube>();
			if (cube.gsIsAnswer)
			{
				cube.setAnswerClearMarking();
				cube.gsLayer = LAYER_CLEARSHOW;
			}
			else
			{
				cube.gsIsRender = false;
				cube.gsLayer = LAYER_CLEARHIDE;
			}
		}
	}

	/// <summary>
	/// An answer cube of the question not found yet, or null when there is none.
	/// </summary>
	public static sCube getHintCube()
	{
		foreach (GameObject obj in m_PuzzleViewtInfo.objQuestion)
		{
			sCube cube = obj.GetComponent<sCube>();
			if (cube.gsIsAnswer && cube.gsSituation != CubeSituationType.o_mark)
				return cube;
		}
		return null;
	}

	/// <summary>
	/// The finished model of the named puzzle (its answer cubes, CUBE_SIZE apart) at the spawner
	/// under the parent. There is no model art, so the callers scale, turn and destroy this object.
	/// </summary>
	public static GameObject createCubeFbx(int world, int thema, string fileName, Transform spawner, GameObject parent)
	{
		int xLength, yLength, zLength;
		bool[] isAnswer = loadCubeData(world, thema, fileName, out xLength, out yLength, out zLength);

		GameObject model = new GameObject(fileName);
		model.transform.SetParent(parent.transform, false);
		model.transform.position = spawner.position;
		for (int i = 0; i < isAnswer.Length; i++)
		{
			if (isAnswer[i])
				createCube(model.transform, i, true, xLength, yLength, zLength).gsSituation = CubeSituationType.o_mark;
		}
		return model;
	}
}

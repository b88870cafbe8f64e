using UnityEngine;

/// <summary>
/// The main game (06_MainGame, on the main camera): runs a puzzle through theData.gsGameState from
/// its start to its clear or game over, reads taps and drags on the question's cubes, counts time,
/// misses and hints, and draws the HUD.
/// </summary>
public class GameMain : MonoBehaviour
{
	private GameObject objUIRoot;
	private AudioClip BGSoundClip;
	private AudioSource m_BGSound;

	/// <summary>
	/// Set when the shop was opened from the game-over window, so closing the shop reopens it.
	/// </summary>
	public bool isBackGameOverWindow = false;

	private bool m_isGameStart;
	private bool m_isPuzzleClear;
	private theDef.FirstTouch m_FirstTouch;
	private string[] m_strRowNumber;
	private string[] m_strColNumber;

	void Awake()
	{
		// Loads the data when the scene is entered directly, as the other scenes do.
		if (!theData.Init())
		{
			if (!theData.LoadConfig())
				theData.SaveConfig();
			if (!theData.SecLoadALL())
				theData.SecSaveALL();
		}
		theData.gsAppState = theDef.AppState.MainGame;
		theData.gsGameState = theDef.GameState.Loading;

		// The same condition as sGameMainTutorial.Start, whose Update reads it.
		theData.m_Tutorial.isTutorialStage = !theData.m_ContinueData.isContinueStart && theData.m_stPuzzleForm.nCurWorld == theDef.PRACTICE_WORLD &&
			theData.m_stPuzzleForm.nCurThema == 1 && theData.m_stPuzzleForm.nCurStage <= 3;
		theData.m_Tutorial.isMainGameNotTouch = false;
	}

	void Start()
	{
		Utility.SoundSystem.SoundDataLoad(gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_01");

		// A continue brings the saved puzzle back; its flag is cleared once play starts, after
		// sGameMainTutorial.Start has read it.
		if (theData.m_ContinueData.isContinueStart)
		{
			loadContinuePuzzle();
		}
		else
		{
			CubeManager.createPuzzle(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
			initPuzzleForm();
		}
		setStartMark();
		setDrawUI_Default(theData.gsIsOption_UseHandMode, theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
		GetComponent<Camera>().cullingMask = LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CURRENT);
		set3DCameraShowCullingMask();

		// The view is built from the next frame, after cameraMoveMain.Start has reset the camera.
		theData.gsGameState = theDef.GameState.LoadComplete;
	}

	private void loadContinuePuzzle()
	{
		theDef.ContinueData data = theData.m_ContinueData;
		theData.m_stPuzzleForm.nCurWorld = data.nCurWorld;
		theData.m_stPuzzleForm.nCurThema = data.nCurThema;
		theData.m_stPuzzleForm.nCurStage = data.nCurStage;
		theData.m_stPuzzleForm.fCurTime = data.fCurTime;
		theData.m_stPuzzleForm.fLimitTime = data.fLimitTime;
		theData.m_stPuzzleForm.nCurMissCount = data.nCurMissCount;
		theData.m_stPuzzleForm.nCur3DCameraShowCullingMask = data.nCur3DCameraShowCullingMask;

		CubeManager.createPuzzle(data.nCurWorld, data.nCurThema, data.nCurStage);
		CubeManager.gsCurrentCubeView = data.m_CurView;
		CubeManager.m_CurGameLine = data.m_CurGameLine;
		for (int i = 0; i < data.nCubeCount; i++)
		{
			theDef.ConCubeData cubeData = (theDef.ConCubeData)data.m_arrData[i];
			sCube cube = CubeManager.m_arrCube[i].GetComponent<sCube>();
			cube.gsIsHint = cubeData.isHint;
			cube.gsSituation = cubeData.situation;
			cube.gsIsRender = cubeData.isRender;
		}
	}

	/// <summary>
	/// A fresh start of the puzzle: no time, no misses, the time limit of its size band, the front view.
	/// </summary>
	private void initPuzzleForm()
	{
		Vector3 length = CubeManager.getCubeLength();
		float size = Mathf.Max(Mathf.Max(length.x, length.y), length.z);
		theData.m_stPuzzleForm.fCurTime = 0.0f;
		theData.m_stPuzzleForm.nCurMissCount = 0;
		theData.m_stPuzzleForm.fLimitTime = size <= 5 ? theDef.GAMEOVER_TIME_5 : size <= 10 ? theDef.GAMEOVER_TIME_10 : size <= 15 ? theDef.GAMEOVER_TIME_15 : theDef.GAMEOVER_TIME_20;
		CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Front;
	}

	/// <summary>
	/// The tool of the start-mark option; none in the tutorial stages, whose steps hand out the tool.
	/// </summary>
	private void setStartMark()
	{
		if (theData.m_Tutorial.isTutorialStage)
		{
			CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
		}
		else
		{
			CubeManager.gsCurrentCubeMark = theData.gsIsOption_StartMark ? CubeManager.CubeSituationType.x_mark : CubeManager.CubeSituationType.o_mark;
			setActive_Hint(theData.gsIsOption_UseHandMode, true, false);
		}
		setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
	}

	void Update()
	{
		if (theData.gsIsOption_Sound_BG)
			Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip);

		// The back key opens the exit window, as on the other screens.
		if (Input.GetKeyDown(KeyCode.Escape))
			findUI("main UI/ExitWindow").gameObject.SetActive(true);

		switch (theData.gsGameState)
		{
		case theDef.GameState.LoadComplete:
			theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
			break;
		case theDef.GameState.ViewCreatePuzzle:
			createViewPuzzle(CubeManager.gsCurrentCubeView);
			theData.gsGameState = theDef.GameState.ViewCreatePuzzleNumber;
			break;
		case theDef.GameState.ViewCreatePuzzleNumber:
			setDrawUI_Number();
			theData.gsGameState = m_isGameStart ? theDef.GameState.Gameing : theDef.GameState.GameStartReady;
			break;
		case theDef.GameState.GameStartReady:
			if (!m_isGameStart)
			{
				m_isGameStart = true;
				GetComponent<sMainGameAniEffects>().Active_GameStart();
			}
			else if (!GetComponent<sMainGameAniEffects>().m_stGameStart.isActive)
			{
				if (theData.m_Tutorial.isTutorialStage)
					sGameMainTutorial.Instance.startTutorial();
				theData.m_ContinueData.isContinueStart = false;
				theData.gsGameState = theDef.GameState.Gameing;
			}
			break;
		case theDef.GameState.Gameing:
			if (checkIsGamePause())
				break;
			theData.m_stPuzzleForm.fCurTime += Time.deltaTime;
			if (!theData.m_Tutorial.isMainGameNotTouch)
				processTouch();
			if (theData.m_stPuzzleForm.fCurTime >= theData.m_stPuzzleForm.fLimitTime)
				openGameOverWindow();
			else if (CubeManager.check_PuzzleClear())
				theData.gsGameState = theDef.GameState.ViewClear;
			break;
		case theDef.GameState.UseHint:
			useHint();
			theData.gsGameState = theDef.GameState.Gameing;
			break;
		case theDef.GameState.ViewClear:
			clearViewPuzzle();
			break;
		case theDef.GameState.TotalClear:
			if (!m_isPuzzleClear)
			{
				m_isPuzzleClear = true;
				CubeManager.setAllClearMarking();
				GetComponent<Camera>().cullingMask = LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CURRENT, theDef.LAYER_TAG_CUBE_CLEARSHOW);
				GetComponent<sMainGameAniEffects>().Active_PuzzleClear();
			}
			else if (!GetComponent<sMainGameAniEffects>().m_stPuzzleClear.isActive)
			{
				nextScene_Clear();
			}
			break;
		case theDef.GameState.ReStart:
			reStartPuzzle();
			break;
		}
		setDrawUI_Time();
	}

	/// <summary>
	/// Builds the question of the view, places both cameras on it and shows the position effect.
	/// </summary>
	private void createViewPuzzle(CubeManager.CubeViewSituation view)
	{
		CubeManager.createQuestion(view);
		m_FirstTouch.CubeIndex = -1;
		m_strRowNumber = CubeManager.getQuestionNumber(true);
		m_strColNumber = CubeManager.getQuestionNumber(false);

		// The clues sit left of and above the grid; the camera takes them into its frame.
		int countW = 0, countH = 0;
		foreach (string number in m_strRowNumber)
			countW = Mathf.Max(countW, number.Split(' ').Length);
		foreach (string number in m_strColNumber)
			countH = Mathf.Max(countH, number.Split(' ').Length);
		cameraMoveMain cameraMain = GetComponent<cameraMoveMain>();
		cameraMain.setCameraViewPostion(view);
		cameraMain.setCameraViewPuzzleCenterPostion(view, countW, countH, 0.0f, 0.0f);
		cameraMain.setOrthographicSize(Mathf.Max((CubeManager.m_PuzzleViewtInfo.nXLength + countW + 1) * CubeManager.CUBE_SIZE / GetComponent<Camera>().aspect,
			(CubeManager.m_PuzzleViewtInfo.nYLength + countH + 1) * CubeManager.CUBE_SIZE) * 0.5f);
		GameObject.FindWithTag("3D_CAMERA").GetComponent<cameraMove3D>().setCameraViewPostion(view, 0.0f);

		GetComponent<sMainGameAniEffects>().Active_PositionEffect(view);

		// Tutorial stage 3 waits for the left view after the front face.
		if (theData.m_Tutorial.isTutorialStage && theData.m_stPuzzleForm.nCurStage == 3 && view == CubeManager.CubeViewSituation.Left && theData.m_Tutorial.nTutorialStep == 1)
		{
			theData.m_Tutorial.nTutorialStep++;
			sGameMainTutorial.Instance.increaseStep();
		}
	}

	/// <summary>
	/// Plays the surface-clear effect on the question's answers and moves the view's line on; then
	/// the puzzle is clear when every answer cube is found, or a face is to be chosen.
	/// </summary>
	private void clearViewPuzzle()
	{
		GetComponent<sMainGameAniEffects>().Active_SurfaceClear();
		foreach (GameObject obj in CubeManager.m_PuzzleViewtInfo.objQuestion)
		{
			if (obj.GetComponent<sCube>().gsIsAnswer)
				GetComponent<sAutoRemoveObjectManager>().createSurfaceClearEffect(obj.transform.position);
		}
		CubeManager.clearQuestion();

		// Tutorial stage 3 moves on once its front face is cleared.
		if (theData.m_Tutorial.isTutorialStage && theData.m_stPuzzleForm.nCurStage == 3 && theData.m_Tutorial.nTutorialStep == 0)
			sGameMainTutorial.Instance.increaseStep();

		theData.gsGameState = CubeManager.check_AllAnswerFound() ? theDef.GameState.TotalClear : theDef.GameState.SurfaceReady;
	}

	/// <summary>
	/// A daily puzzle is marked cleared and goes back to the daily screen; any other goes to the clear screen.
	/// </summary>
	private void nextScene_Clear()
	{
		if (theData.m_stPuzzleForm.nCurWorld == theDef.DAILY_WORLD)
		{
			theData.m_stPuzzleForm.stDailyPuzzle.isClear[theData.m_stPuzzleForm.nCurThema - 1] = true;
			theData.setClearStageInfo(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
			theData.removeContinueData();
			theData.saveDailyPuzzleData(false);
			Utility.sceneManager.Set(Utility.sceneManager.scentType.DailyPuzzle);
		}
		else
		{
			Utility.sceneManager.Set(Utility.sceneManager.scentType.GameClear);
		}
	}

	/// <summary>
	/// The same puzzle afresh: cubes, time, misses, view, tool and start effect (and the tutorial).
	/// </summary>
	private void reStartPuzzle()
	{
		CubeManager.resetPuzzle();
		initPuzzleForm();
		if (theData.m_Tutorial.isTutorialStage)
		{
			theData.m_Tutorial.isMainGameNotTouch = false;
			sGameMainTutorial.Instance.Init(theData.m_stPuzzleForm.nCurStage);
		}
		setStartMark();
		m_isGameStart = false;
		theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
	}

	// ============================================================================
	// Touch

	/// <summary>
	/// A tap puts the tool's mark on an unmarked cube of the question; a drag puts it on the unmarked
	/// cubes of the first cube's row or column up to the cube where the finger is lifted.
	/// </summary>
	private void processTouch()
	{
		if (Input.GetMouseButtonDown(0))
		{
			sCube cube = getTouchCube();
			m_FirstTouch.CubeIndex = (cube != null && cube.gsSituation == CubeManager.CubeSituationType.normal) ? cube.gsIndex : -1;
			m_FirstTouch.DrawSituType = CubeManager.gsCurrentCubeMark;
			m_FirstTouch.Pos = Input.mousePosition;
		}
		if (!Input.GetMouseButtonUp(0) || m_FirstTouch.CubeIndex < 0 || m_FirstTouch.DrawSituType == CubeManager.CubeSituationType.normal)
			return;

		GameObject[] question = CubeManager.m_PuzzleViewtInfo.objQuestion;
		int width = CubeManager.m_PuzzleViewtInfo.nXLength;
		int start = System.Array.IndexOf(question, CubeManager.m_arrCube[m_FirstTouch.CubeIndex]);
		sCube lastCube = getTouchCube();
		int end = lastCube == null ? start : System.Array.IndexOf(question, lastCube.gameObject);
		m_FirstTouch.CubeIndex = -1;

		m_FirstTouch.DrawDirection = Utility.Coordinate.check_DragDirection(Input.mousePosition - m_FirstTouch.Pos);
		bool isRow = m_FirstTouch.DrawDirection == Utility.Coordinate.MoveDirection.LEFT || m_FirstTouch.DrawDirection == Utility.Coordinate.MoveDirection.RIGHT;
		int count = isRow ? end % width - start % width : end / width - start / width;
		int step = (count < 0 ? -1 : 1) * (isRow ? 1 : width);
		for (int i = 0; i <= Mathf.Abs(count); i++)
		{
			sCube cube = question[start + step * i].GetComponent<sCube>();
			if (cube.gsIsRender && cube.gsSituation == CubeManager.CubeSituationType.normal && !setCubeMark(cube, m_FirstTouch.DrawSituType))
				break;
		}
	}

	private sCube getTouchCube()
	{
		RaycastHit hit;
		if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit, 100.0f, LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CURRENT)))
			return hit.collider.GetComponent<sCube>();
		return null;
	}

	/// <summary>
	/// Puts the mark on the cube. A mark against the answer is a miss and is not kept, except in the
	/// tutorial steps where sGameMainTutorial judges the marks itself (stage 1 step 6, stage 2 steps 5 and 10).
	/// </summary>
	private bool setCubeMark(sCube cube, CubeManager.CubeSituationType mark)
	{
		int stage = theData.m_stPuzzleForm.nCurStage;
		int step = theData.m_Tutorial.isTutorialStage ? sGameMainTutorial.Instance.getStep() : -1;
		bool isTutorialCheck = (stage == 1 && step == 6) || (stage == 2 && (step == 5 || step == 10));
		if (!isTutorialCheck && cube.gsIsAnswer != (mark == CubeManager.CubeSituationType.o_mark))
		{
			theData.m_stPuzzleForm.nCurMissCount++;
			theData.m_stPuzzleForm.fCurTime += theDef.ANSWER_MISS_MINUS_TIME;
			GetComponent<sAutoRemoveObjectManager>().createMissText(cube.transform.position, CubeManager.gsCurrentCubeView);
			GetComponent<sMainGameAniEffects>().Active_MissEffect();
			return false;
		}
		cube.gsSituation = mark;

		// Tutorial stage 2 moves on from its step 8 once a V is put on an answer cube.
		if (stage == 2 && step == 8 && mark == CubeManager.CubeSituationType.o_mark)
			sGameMainTutorial.Instance.increaseStep();
		return true;
	}

	/// <summary>
	/// Reveals an answer cube of the question not found yet and spends a hint, or shows the "none" notice.
	/// </summary>
	private void useHint()
	{
		sCube cube = CubeManager.getHintCube();
		if (cube == null)
		{
			GetComponent<sAutoRemoveObjectManager>().createHintNoneExist();
			return;
		}
		cube.setHintMarking();
		theData.gsHint--;
		theData.saveLorroliaData(true);
		GetComponent<sMainGameAniEffects>().Active_HintEffect();
		setDrawUI_Hint(theData.gsIsOption_UseHandMode);
	}

	// ============================================================================
	// Buttons and windows

	public void OnButtonCubeMark_Ani(bool isUseHand)
	{
		GetComponent<sMainGameAniEffects>().Active_CubeMarkAniPlay(isUseHand, CubeManager.gsCurrentCubeMark == CubeManager.CubeSituationType.o_mark ?
			sMainGameAniEffects.CubeMarkAniType.ChoiceToMarking : sMainGameAniEffects.CubeMarkAniType.MarkingToChoice);
	}

	/// <summary>
	/// Cycles what the 3D view shows: all, the question, the found cubes, nothing.
	/// </summary>
	public void OnButton_set3DCameraShowCullingMask()
	{
		theData.m_stPuzzleForm.nCur3DCameraShowCullingMask = (theDef.Camera3DCullingMaskType)(((int)theData.m_stPuzzleForm.nCur3DCameraShowCullingMask + 1) % 4);
		set3DCameraShowCullingMask();
	}

	private void set3DCameraShowCullingMask()
	{
		int mask = 0;
		switch (theData.m_stPuzzleForm.nCur3DCameraShowCullingMask)
		{
		case theDef.Camera3DCullingMaskType.All:
			mask = LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CURRENT, theDef.LAYER_TAG_CUBE_NORMAL, theDef.LAYER_TAG_CUBE_CLEARSHOW);
			break;
		case theDef.Camera3DCullingMaskType.Only_Question:
			mask = LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CURRENT);
			break;
		case theDef.Camera3DCullingMaskType.Only_Clear:
			mask = LayerMask.GetMask(theDef.LAYER_TAG_CUBE_CLEARSHOW);
			break;
		}
		GameObject.FindWithTag("3D_CAMERA").GetComponent<Camera>().cullingMask = mask;
	}

	/// <summary>
	/// True while the pause, option, shop, exit or game-over window is open.
	/// </summary>
	public bool checkIsGamePause()
	{
		return findUI("main UI/PauseWindow").gameObject.activeInHierarchy ||
			findUI("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy ||
			findUI("main UI/Shop").gameObject.activeInHierarchy ||
			findUI("main UI/ExitWindow").gameObject.activeInHierarchy ||
			findUI("main UI/GameOver").gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Adds to the time limit and puts play back on (after a continue).
	/// </summary>
	public void add_GameLimitTime(float addTime)
	{
		theData.m_stPuzzleForm.fLimitTime += addTime;
		theData.gsGameState = theDef.GameState.Gameing;
	}

	/// <summary>
	/// Time is up: the game-over window, its ad-continue button on once the ad wait has passed.
	/// </summary>
	public void openGameOverWindow()
	{
		theData.gsGameState = theDef.GameState.GameOver;
		bool isAdShow = Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_ContinueAD_ShowLimitTime) == 1;
		findUI("main UI/GameOver").gameObject.SetActive(true);
		findUI("main UI/GameOver/Animation/Window/AdContinueOnBtn").gameObject.SetActive(isAdShow);
		findUI("main UI/GameOver/Animation/Window/AdContinueOffBtn").gameObject.SetActive(!isAdShow);
	}

	public void OnBGMStop()
	{
		Utility.SoundSystem.SoundStop(m_BGSound);
	}

	// ============================================================================
	// UI

	private Transform findUI(string path)
	{
		if (objUIRoot == null)
			objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
		return objUIRoot.transform.Find(path);
	}

	private string getLowButtonsPath(bool isUseHand)
	{
		return isUseHand ? "main UI/LowButtons_RightHand/Anchor/" : "main UI/LowButtons_LeftHand/Anchor/";
	}

	/// <summary>
	/// The right-hand (isUseHand) or left-hand layout of the buttons, with its hint count.
	/// </summary>
	private void setHandLayout(bool isUseHand)
	{
		findUI("main UI/LowButtons_RightHand").gameObject.SetActive(isUseHand);
		findUI("main UI/PosWindow_R").gameObject.SetActive(isUseHand);
		findUI("main UI/LowButtons_LeftHand").gameObject.SetActive(!isUseHand);
		findUI("main UI/PosWindow_L").gameObject.SetActive(!isUseHand);
		setDrawUI_Hint(isUseHand);
	}

	/// <summary>
	/// The layout of the hand and the tool button showing the mark; with normal (no tool) the button is hidden.
	/// </summary>
	public void setCurrentQubeMarkCursorUIActive(bool isUseHand, CubeManager.CubeSituationType mark)
	{
		setHandLayout(isUseHand);
		findUI(getLowButtonsPath(isUseHand) + "Btn-CubeMark").gameObject.SetActive(mark != CubeManager.CubeSituationType.normal);
		if (mark != CubeManager.CubeSituationType.normal)
			GetComponent<sMainGameAniEffects>().Active_CubeMarkAniPlay(isUseHand, mark == CubeManager.CubeSituationType.o_mark ?
				sMainGameAniEffects.CubeMarkAniType.Idle_Choice : sMainGameAniEffects.CubeMarkAniType.Idle_Marking);
	}

	/// <summary>
	/// The hint button of the hand's layout: its enabled and disabled looks.
	/// </summary>
	public void setActive_Hint(bool isUseHand, bool isEnable, bool isDisable)
	{
		findUI(getLowButtonsPath(isUseHand) + "Btn-Hint/Enable").gameObject.SetActive(isEnable);
		findUI(getLowButtonsPath(isUseHand) + "Btn-Hint/Disable").gameObject.SetActive(isDisable);
	}

	/// <summary>
	/// The HUD: puzzle name, gold, time left, misses, hints, in the hand's layout.
	/// </summary>
	public void setDrawUI_Default(bool isUseHand, int world, int thema, int stage)
	{
		setHandLayout(isUseHand);
		findUI("main UI/PuzzleName/Sprite/Label").GetComponent<UILabel>().text =
			Utility.CreateFileName.getCubeName(world, thema, stage, theData.gsOption_Language == theDef.LanguageType.Korean);
		findUI("main UI/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
		setDrawUI_Time();
	}

	public void setDrawUI_Hint(bool isUseHand)
	{
		findUI(getLowButtonsPath(isUseHand) + "Btn-Hint/Label").GetComponent<UILabel>().text = theData.gsHint.ToString();
	}

	private void setDrawUI_Time()
	{
		findUI("main UI/TimeBox/Label").GetComponent<UILabel>().text =
			Utility.drawNumber.changeDrawTimeStyle2(Mathf.Max(0.0f, theData.m_stPuzzleForm.fLimitTime - theData.m_stPuzzleForm.fCurTime));
		findUI("main UI/MissBox/Label").GetComponent<UILabel>().text = theData.m_stPuzzleForm.nCurMissCount.ToString();
	}

	/// <summary>
	/// The clues of the question: main UI/QuestionNumber/Row_NN (top to bottom) and Col_NN (left to right).
	/// </summary>
	private void setDrawUI_Number()
	{
		Transform numbers = findUI("main UI/QuestionNumber");
		foreach (Transform child in numbers)
			child.gameObject.SetActive(false);
		for (int i = 0; i < m_strRowNumber.Length; i++)
			setNumberLabel(numbers.Find("Row_" + i.ToString("D2")), m_strRowNumber[i]);
		for (int i = 0; i < m_strColNumber.Length; i++)
			setNumberLabel(numbers.Find("Col_" + i.ToString("D2")), m_strColNumber[i]);
	}

	private void setNumberLabel(Transform label, string number)
	{
		label.gameObject.SetActive(true);
		label.GetComponent<UILabel>().text = number;
	}
}

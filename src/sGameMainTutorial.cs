/*
 * Runs a scripted, step-by-step tutorial for the first stages of theme 1 in the practice world.
 * Start decides whether the tutorial applies and calls Init, which leaves the step at -1, so
 * nothing runs until startTutorial moves it to 0. From then on, Update passes each frame to the
 * command method for the current stage. Each step does its setup once, then either waits for a
 * five-second timer, waits for the player to switch marks, or checks the five question cubes for
 * the expected marking. Wrong markings show a localized error and, after a delay, reset cubes.
 * State shared with other code sits in theData.m_Tutorial and in CubeManager's static current mark
 * and puzzle view.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using Utility;

/// <summary>
/// Reached through the static Instance, which Awake sets. If several copies exist, the last one to
/// wake wins.
/// </summary>
public class sGameMainTutorial : MonoBehaviour
{

	GameObject objMainCamera;
	GameObject objUIRoot2D;


	/// <summary>
	/// Stage number given to Init; commandStage maps 1, 2 and 3 to their own step scripts.
	/// </summary>
	private int m_nStageNum;
	/// <summary>
	/// Current step; -1 means not started, and commandStage ignores negative values.
	/// </summary>
	private int m_nStep;
	/// <summary>
	/// One-shot flag set by increaseStep and cleared inside each step's setup block, so the setup
	/// runs only on the first frame of a step.
	/// </summary>
	private bool m_isStepStartCommand;
	/// <summary>
	/// Tutorial text indexed by step, sized 10, 11 or 6 for stages 1 to 3, matching the highest
	/// step that calls setDrawString plus one.
	/// </summary>
	private string[] m_strTutoMent;
	private readonly float STEP_SHOW_TIME = 5.0f;
	/// <summary>
	/// Seconds accumulated since startStepTime; counted only while m_isStepTime is true.
	/// </summary>
	private float m_fStepTime;
	private bool m_isStepTime;



	private readonly float ERROR_MSG_SHOW_TIME = 3.0f;
	/// <summary>
	/// Remaining seconds before the error panel hides; zero or less means no countdown is running.
	/// </summary>
	private float m_fErrorMsgShowTime;
	/// <summary>
	/// True while a wrong marking is waiting out FAIL_SHOW_TIME before showFail resets cubes.
	/// </summary>
	private bool m_isFail;
	private readonly float FAIL_SHOW_TIME = 3.0f;
	private float m_fFailShowTime;
	/// <summary>
	/// 0 resets all five cubes when the fail delay ends; 1 resets only cubes flagged in
	/// m_isMissCube and re-checks for a clear.
	/// </summary>
	private int m_nFailTypeNum;
	/// <summary>
	/// Korean error texts; indices match strErrorMsg_Eng and are picked by the msgNum passed to
	/// setErrorMessage.
	/// </summary>
	private string[] strErrorMsg = 
	{
		"잘못 마킹하셨습니다.\n힌트를 보고 오답에 마킹해주세요.", 
		"X 마킹을 잘못하셨습니다.\n다시 한번 확인해주세요.", 
		"V 결정을 잘못하셨습니다.\n힌트를 보고 정답을 찾아주세요."
	};
	private string[] strErrorMsg_Eng = 
	{
		"You marked it wrong.\nLook at the hint and mark the wrong.", 
		"You made a wrong X marking.\nWould you check again.", 
		"You made a wrong V select.\nLook at the hint and find the answer."
	};
	/// <summary>
	/// One flag per question cube, set by stage 2 step 10 for each wrongly marked cube and cleared
	/// by showFail type 1.
	/// </summary>
	private bool[] m_isMissCube = new bool[5];




	// Property
	public static sGameMainTutorial Instance { get; set; }



	void Awake()
	{
		Instance = this;			// 싱글톤. 인스턴스를 하나로 한다.
	}



	// Use this for initialization
	void Start () 
	{ 
		// Main camera 연결
		objMainCamera = GameObject.FindWithTag("MainCamera");
		
		// UI_ROOT_2D 연결
		objUIRoot2D = GameObject.FindWithTag("UI_ROOT_2D");

		// The tutorial starts only for a fresh, non-continued game in the practice world, theme 1,
		// stage 3 or lower; in every other case Init is never called.
		if(theData.m_ContinueData.isContinueStart == true)
		{
			return;
		}
		if(theData.m_stPuzzleForm.nCurWorld != theDef.PRACTICE_WORLD)
		{
			return;
		}
		if(theData.m_stPuzzleForm.nCurThema != 1)
		{
			return;
		}
		if(theData.m_stPuzzleForm.nCurStage > 3)
		{
			return;
		}

		Init(theData.m_stPuzzleForm.nCurStage);
	}

	// Update is called once per frame
	void Update ()
	{
		// Does nothing outside tutorial stages; the flag is read from shared data rather than from
		// this class's own state.
		if(theData.m_Tutorial.isTutorialStage == false)
		{
			return;
		}


		// While the game is paused no time is added, so step and fail timers freeze instead of
		// expiring behind the pause.
		if(objMainCamera.GetComponent<GameMain>().checkIsGamePause())
		{
			return;
		}
		// The timer runs before commandStage, so a step advanced by timeout gets its setup in the
		// same frame.
		increaseStepNextTime();

		commandStage(m_nStageNum);

		showErrorMessage();
	}




	/// <summary>
	/// Resets the tutorial for a stage but does not start it; startTutorial must be called
	/// afterwards to reach step 0.
	/// </summary>
	public void Init(int stageNum)
	{
		m_nStageNum = stageNum;
		m_nStep = -1;
		// Text is loaded only while the array is still null, so repeated Init calls reuse the
		// array from the first call.
		if(m_strTutoMent == null)
		{
			if(stageNum == 1)
			{
				m_strTutoMent = new string[10];
			}
			else if(stageNum == 2)
			{
				m_strTutoMent = new string[11];
			}
			else if(stageNum == 3)
			{
				m_strTutoMent = new string[6];
			}
			// Fills the preallocated array by reference with the stage's lines.
			Utility.CreateFileName.getTutorialString(stageNum, ref m_strTutoMent);
		}

		// Clears the mark mode before hiding the hint and the tutorial panel, so the stage begins
		// in normal mode.
		CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
		objMainCamera.GetComponent<GameMain>().setActive_Hint(theData.gsIsOption_UseHandMode, false, true);
		setMentPanelActive(false);
		m_isStepStartCommand = false;

		m_isStepTime = false;
		m_fStepTime = 0;

		m_isFail = false;
		m_fFailShowTime = 0.0f;
		m_nFailTypeNum = 0;

		// Hides any leftover error message, then all twelve position buttons; stage 3 step 2 later
		// re-enables only the left-view pair.
		objUIRoot2D.transform.Find("main UI/Tutorial/ErrorMessage").gameObject.SetActive(false);
		PositionButtonActive_ALL(false);


		// Shared tutorial progress counter; in this class only stage 3 step 3 raises it.
		theData.m_Tutorial.nTutorialStep = 0;

		initMissCubeNumArray();
	}
	private void initMissCubeNumArray()
	{
		for(int i=0; i<m_isMissCube.Length; i++)
		{
			m_isMissCube[i] = false;
		}
	}
	/// <summary>
	/// Moves the step from -1 to 0 and arms the start flag, so the next Update runs step 0's setup.
	/// </summary>
	public void startTutorial()
	{
		increaseStep();
	}
	/// <summary>
	/// Only hides the text panel; step, timers and touch lock stay as they are.
	/// </summary>
	public void endTutorial()
	{
		setMentPanelActive(false);
	}
	/// <summary>
	/// Dispatches only once a step exists; stage numbers other than 1 to 3 fall through and do
	/// nothing.
	/// </summary>
	private void commandStage(int stage)
	{
		if(m_nStep < 0)
		{
			return;
		}

		switch(stage)
		{
		case 1:
			commandStage01();
			break;
		case 2:
			commandStage02();
			break;
		case 3:
			commandStage03();
			break;
		}
	}
	// ============================================================================
	// ============================================================================
	// ============================================================================
	private void commandStage01()
	{
		// Steps 0 to 4 show text and advance by timer. Steps 5 and 8 wait for a mark switch. Step
		// 6 checks a marking. Step 9 ends the script with touch unlocked.
		switch(m_nStep)
		{
		case 0:
			if(m_isStepStartCommand == true)
			{
				setMentPanelActive(true);
				setDrawString(m_nStep);
				startStepTime();
				
				// Locks board input for the timed reading steps; step 6 unlocks it so the player
				// can mark.
				theData.m_Tutorial.isMainGameNotTouch = true;

				m_isStepStartCommand = false;
			}
			break;
		case 1:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 2:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 3:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 4:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 5:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				// The cursor is forced to o_mark in setup. Because this runs before the check
				// below in the same frame, the step advances only after the player switches to
				// x_mark.
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				m_isStepStartCommand = false;
			}
			if(CubeManager.gsCurrentCubeMark == CubeManager.CubeSituationType.x_mark)
			{
				increaseStep();
			}
			break;
		case 6:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				theData.m_Tutorial.isMainGameNotTouch = false;
				m_isStepStartCommand = false;
			}
			// Success requires an X on cube 2 and every other cube in normal state. Any mark on
			// another cube blocks success, but only an X there triggers the error below.
			if(CubeManager.m_PuzzleViewtInfo.objQuestion[0].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[1].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[2].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[3].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[4].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal
			   )
			{
				increaseStep();
			}
			else if(m_isFail == true)
			{
				// While a fail is pending, the board is not re-checked; showFail counts down and
				// then clears all five cubes.
				showFail();
			}
			else
			{
				// Looks for an X on any cube except 2. The first one found shows error 0 and
				// starts a type 0 fail; the break stops further checks.
				for(int i=0; i<5; i++)
				{
					if(i != 2)
					{
						if(CubeManager.m_PuzzleViewtInfo.objQuestion[i].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark)
						{
							setErrorMessage(0);
							setFail(0);
							break;
						}
					}
				}
			}
			break;
		case 7:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				
				theData.m_Tutorial.isMainGameNotTouch = true;

				// Resets the mark to normal while touch is locked, so step 8 can then force x_mark
				// and wait for the switch back.
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);

				m_isStepStartCommand = false;
			}
			break;
		case 8:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.x_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				m_isStepStartCommand = false;
			}
			if(CubeManager.gsCurrentCubeMark == CubeManager.CubeSituationType.o_mark)
			{
				increaseStep();
			}
			break;
		case 9:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				// Step 9 starts no timer, so stage 1 stays here with input unlocked.
				theData.m_Tutorial.isMainGameNotTouch = false;
				m_isStepStartCommand = false;
			}
			break;
		}
	}
	// ============================================================================
	// ============================================================================
	// ============================================================================
	private void commandStage02()
	{
		// Same pattern as stage 1, one step earlier. Step 5 expects an X on cube 1. Step 8 starts
		// no timer, so it waits for a call to the public increaseStep. Steps 9 and 10 then run a
		// free marking check.
		switch(m_nStep)
		{
		case 0:
			if(m_isStepStartCommand == true)
			{
				setMentPanelActive(true);
				setDrawString(m_nStep);
				startStepTime();
				
				theData.m_Tutorial.isMainGameNotTouch = true;

				m_isStepStartCommand = false;
			}
			break;
		case 1:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 2:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 3:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 4:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				m_isStepStartCommand = false;
			}
			if(CubeManager.gsCurrentCubeMark == CubeManager.CubeSituationType.x_mark)
			{
				increaseStep();
			}
			break;
		case 5:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				theData.m_Tutorial.isMainGameNotTouch = false;
				m_isStepStartCommand = false;
			}
			// Success requires an X on cube 1 and the other four cubes in normal state.
			if(CubeManager.m_PuzzleViewtInfo.objQuestion[0].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[1].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[2].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[3].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal &&
			   CubeManager.m_PuzzleViewtInfo.objQuestion[4].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.normal
			   )
			{
				increaseStep();
			}
			else if(m_isFail == true)
			{
				showFail();
			}
			else
			{
				// Any X outside cube 1 shows error 0 and starts a type 0 fail, which later clears
				// all five cubes.
				for(int i=0; i<5; i++)
				{
					if(i != 1)
					{
						if(CubeManager.m_PuzzleViewtInfo.objQuestion[i].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark)
						{
							setErrorMessage(0);
							setFail(0);
							break;
						}
					}
				}
			}
			break;
		case 6:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				
				theData.m_Tutorial.isMainGameNotTouch = true;
				
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				
				m_isStepStartCommand = false;
			}
			break;
		case 7:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.x_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				m_isStepStartCommand = false;
			}
			if(CubeManager.gsCurrentCubeMark == CubeManager.CubeSituationType.o_mark)
			{
				increaseStep();
			}
			break;
		case 8:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				theData.m_Tutorial.isMainGameNotTouch = false;
				m_isStepStartCommand = false;
			}
			break;
		case 9:
			if(m_isStepStartCommand == true)
			{
				// Reopens the panel, since it may have been hidden by endTutorial before this
				// step.
				setMentPanelActive(true);
				setDrawString(m_nStep);
				startStepTime();
				
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				
				theData.m_Tutorial.isMainGameNotTouch = true;

				m_isStepStartCommand = false;
			}
			break;
		case 10:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				theData.m_Tutorial.isMainGameNotTouch = false;
				
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
				
				m_isStepStartCommand = false;
			}
			// Step 10 re-checks the board every frame until a fail is pending, then waits for
			// showFail to finish.
			if(m_isFail == true)
			{
				showFail();
			}
			else
			{
				// Later checks overwrite earlier ones. X on cube 0 together with O on cube 3 flags
				// both cubes and leaves errorMessage at 2, so the O-mark text is shown.
				int errorMessage = -1;
				if(CubeManager.m_PuzzleViewtInfo.objQuestion[0].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark)
				{
					m_isMissCube[0] = true;
					errorMessage = 1;
				}
				if(CubeManager.m_PuzzleViewtInfo.objQuestion[2].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark)
				{
					m_isMissCube[2] = true;
					errorMessage = 1;
				}
				if(CubeManager.m_PuzzleViewtInfo.objQuestion[4].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.x_mark)
				{
					m_isMissCube[4] = true;
					errorMessage = 1;
				}
				if(CubeManager.m_PuzzleViewtInfo.objQuestion[1].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.o_mark)
				{
					m_isMissCube[1] = true;
					errorMessage = 2;
				}
				if(CubeManager.m_PuzzleViewtInfo.objQuestion[3].GetComponent<sCube>().gsSituation == CubeManager.CubeSituationType.o_mark)
				{
					m_isMissCube[3] = true;
					errorMessage = 2;
				}

				// On any mistake, input locks until the type 1 fail delay ends; showFail then
				// unlocks it.
				if(errorMessage > -1)
				{
					setErrorMessage(errorMessage);
					setFail(1);
					theData.m_Tutorial.isMainGameNotTouch = true;
				}
			}
			break;
		}
	}
	// ============================================================================
	// ============================================================================
	// ============================================================================
	private void commandStage03()
	{
		// Steps 0, 2, 4 and 5 advance by timer. Steps 1 and 3 start no timer and wait for an
		// outside increaseStep. Step 6 closes the panel and hands control back with o_mark active.
		switch(m_nStep)
		{
		case 0:
			if(m_isStepStartCommand == true)
			{
				setMentPanelActive(true);
				setDrawString(m_nStep);
				startStepTime();

				theData.m_Tutorial.isMainGameNotTouch = true;
				m_isStepStartCommand = false;
			}
			break;
		case 1:
			if(m_isStepStartCommand == true)
			{
				setMentPanelActive(true);
				setDrawString(m_nStep);

				theData.m_Tutorial.isMainGameNotTouch = false;

				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);

				m_isStepStartCommand = false;
			}
			break;
		case 2:
			if(m_isStepStartCommand == true)
			{
				setMentPanelActive(true);
				setDrawString(m_nStep);
				startStepTime();

				theData.m_Tutorial.isMainGameNotTouch = true;


				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.normal;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);

				// Of the position buttons hidden in Init, only the left-view button on both
				// windows is shown again.
				PositionButtonActive(theDef.CameraView.LEFT, true);

				m_isStepStartCommand = false;
			}
			break;
		case 3:
			if(m_isStepStartCommand == true)
			{
				// Raises the shared progress counter from 0 to 1 at this step, since Init reset
				// it.
				theData.m_Tutorial.nTutorialStep++;
				setDrawString(m_nStep);
				m_isStepStartCommand = false;
			}
			break;
		case 4:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 5:
			if(m_isStepStartCommand == true)
			{
				setDrawString(m_nStep);
				startStepTime();
				m_isStepStartCommand = false;
			}
			break;
		case 6:
			if(m_isStepStartCommand == true)
			{
				// No setDrawString here, which matches the six-entry text array for stage 3.
				endTutorial();

				theData.m_Tutorial.isMainGameNotTouch = false;
				CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
				objMainCamera.GetComponent<GameMain>().setCurrentQubeMarkCursorUIActive(theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);

				m_isStepStartCommand = false;
			}
			break;
		}
	}
	// ============================================================================
	// ============================================================================
	// ============================================================================
	public void increaseStep()
	{
		// Nothing else in this class holds the step back, and there is no upper bound; a step past
		// the last case simply matches nothing in the switch.
		m_nStep++;
		m_isStepStartCommand = true;
	}
	public int getStep()
	{
		return m_nStep;
	}
	public void startStepTime()
	{
		m_isStepTime = true;
		m_fStepTime = 0;
	}
	/// <summary>
	/// Adds frame time while armed. On the first frame the total exceeds five seconds, it disarms
	/// the timer before advancing, so each startStepTime yields exactly one step.
	/// </summary>
	public void increaseStepNextTime()
	{
		if(m_isStepTime == false)
		{
			return;
		}
		m_fStepTime += Time.deltaTime;
		if(m_fStepTime > STEP_SHOW_TIME)
		{
			m_isStepTime = false;
			increaseStep();
		}
	}

	public void setDrawString(int step)
	{
		// The step must be below m_strTutoMent.Length; the array sizes set in Init cover every
		// step that calls this.
		objUIRoot2D.transform.Find("main UI/Tutorial/Ment/Label").GetComponent<UILabel>().text = m_strTutoMent[step];
	}
	public void setMentPanelActive(bool isOpen)
	{
		objUIRoot2D.transform.Find("main UI/Tutorial/Ment").gameObject.SetActive(isOpen);
	}
	public void setMark_X_Active(bool isOpen)
	{
		// gsIsOption_UseHandMode true selects the right-hand button layout, false the left. Both
		// the highlight animation and the button's collider follow isOpen.
		if(theData.gsIsOption_UseHandMode == true)
		{
			objUIRoot2D.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-Mark/Animation").gameObject.SetActive(isOpen);
			objUIRoot2D.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-Mark").GetComponent<BoxCollider2D>().enabled = isOpen;
		}
		else
		{
			objUIRoot2D.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-Mark/Animation").gameObject.SetActive(isOpen);
			objUIRoot2D.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-Mark").GetComponent<BoxCollider2D>().enabled = isOpen;
		}

	}
	public void setMark_Choice_Active(bool isOpen)
	{
		// Same layout choice as setMark_X_Active, applied to the choice button.
		if(theData.gsIsOption_UseHandMode == true)
		{
			objUIRoot2D.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-Choice/Animation").gameObject.SetActive(isOpen);
			objUIRoot2D.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-Choice").GetComponent<BoxCollider2D>().enabled = isOpen;
		}
		else
		{
			objUIRoot2D.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-Choice/Animation").gameObject.SetActive(isOpen);
			objUIRoot2D.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-Choice").GetComponent<BoxCollider2D>().enabled = isOpen;
		}
	}
	private void setErrorMessage(int msgNum)
	{
		objUIRoot2D.transform.Find("main UI/Tutorial/ErrorMessage").gameObject.SetActive(true);
		// Korean text for Korean, English for any other language. Calling again restarts the
		// three-second countdown.
		if(theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			objUIRoot2D.transform.Find("main UI/Tutorial/ErrorMessage/Label").GetComponent<UILabel>().text = strErrorMsg[msgNum];
		}
		else
		{
			objUIRoot2D.transform.Find("main UI/Tutorial/ErrorMessage/Label").GetComponent<UILabel>().text = strErrorMsg_Eng[msgNum];
		}
		m_fErrorMsgShowTime = ERROR_MSG_SHOW_TIME;
	}
	private void showErrorMessage()
	{
		// Counts down only while positive and hides the panel on the frame it reaches zero, so the
		// hide happens once per message.
		if(m_fErrorMsgShowTime > 0)
		{
			m_fErrorMsgShowTime -= Time.deltaTime;
			if(m_fErrorMsgShowTime <= 0)
			{
				objUIRoot2D.transform.Find("main UI/Tutorial/ErrorMessage").gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Arms the fail countdown; the calling step's branch must keep calling showFail for it to run
	/// down.
	/// </summary>
	private void setFail(int typeNum)
	{
		m_isFail = true;
		m_nFailTypeNum = typeNum;
		m_fFailShowTime = FAIL_SHOW_TIME;
	}
	private void showFail()
	{
		int i;
		// Counts FAIL_SHOW_TIME down. When it reaches zero, it resets cubes by fail type, then
		// clears m_isFail so the step's checks resume next frame.
		if(m_fFailShowTime > 0)
		{
			m_fFailShowTime -= Time.deltaTime;
			if(m_fFailShowTime <= 0)
			{
				// 아주 지운다.
				if(m_nFailTypeNum == 0)
				{
					// Type 0 clears all five question cubes, including a correct mark, so the
					// player redoes the whole marking.
					for(i=0; i<5; i++)
					{
						CubeManager.m_PuzzleViewtInfo.objQuestion[i].GetComponent<sCube>().gsSituation = CubeManager.CubeSituationType.normal;
					}
				}
				else if(m_nFailTypeNum == 1)
				{
					// Type 1 clears only the cubes flagged as wrong and their flags. It then
					// unlocks input and, if the remaining marks already solve the puzzle, switches
					// the game state to ViewClear.
					for(i=0; i<m_isMissCube.Length; i++)
					{
						if(m_isMissCube[i] == true)
						{
							CubeManager.m_PuzzleViewtInfo.objQuestion[i].GetComponent<sCube>().gsSituation = CubeManager.CubeSituationType.normal;;
							m_isMissCube[i] = false;
						}
					}
					
					theData.m_Tutorial.isMainGameNotTouch = false;
					if(CubeManager.check_PuzzleClear() == true)
					{
						theData.gsGameState = theDef.GameState.ViewClear;
					}
				}

				m_isFail = false;
			}
		}
	}




	/// <summary>
	/// Sets all six view buttons on both the right and left position windows.
	/// </summary>
	private void PositionButtonActive_ALL(bool isActive)
	{
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/1.Btn-Front").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/2.Btn-Back").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/3.Btn-Left").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/4.Btn-Right").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/5.Btn-Top").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/6.Btn-Bottom").gameObject.SetActive(isActive);

		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/1.Btn-Front").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/2.Btn-Back").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/3.Btn-Left").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/4.Btn-Right").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/5.Btn-Top").gameObject.SetActive(isActive);
		objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/6.Btn-Bottom").gameObject.SetActive(isActive);
	}
	/// <summary>
	/// Sets one view's button on both windows together; a view not listed in the switch changes
	/// nothing.
	/// </summary>
	private void PositionButtonActive(theDef.CameraView view, bool isActive)
	{
		switch(view)
		{
		case theDef.CameraView.FRONT:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/1.Btn-Front").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/1.Btn-Front").gameObject.SetActive(isActive);
			break;
		case theDef.CameraView.BACK:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/2.Btn-Back").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/2.Btn-Back").gameObject.SetActive(isActive);
			break;
		case theDef.CameraView.LEFT:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/3.Btn-Left").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/3.Btn-Left").gameObject.SetActive(isActive);
			break;
		case theDef.CameraView.RIGHT:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/4.Btn-Right").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/4.Btn-Right").gameObject.SetActive(isActive);
			break;
		case theDef.CameraView.TOP:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/5.Btn-Top").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/5.Btn-Top").gameObject.SetActive(isActive);
			break;
		case theDef.CameraView.BOTTOM:
			objUIRoot2D.transform.Find("main UI/PosWindow_L/Anchor/PostionBtns/6.Btn-Bottom").gameObject.SetActive(isActive);
			objUIRoot2D.transform.Find("main UI/PosWindow_R/Anchor/PostionBtns/6.Btn-Bottom").gameObject.SetActive(isActive);
			break;
		}
	}


}

/*
 * Drives the timed UI effects of the main game screen: game-start, surface-clear and puzzle-clear
 * banners, a view-direction label, hint and miss flashes, and the cube-mark button animation. Each
 * effect has an Active_ method that shows its object or plays an animator state and starts an
 * stAniActive timer. Update calls a Process_ method for each effect every frame, which adds
 * Time.deltaTime to that timer. Once the timer passes the effect's play time, the matching
 * Deactive_ method runs. Objects are found by path under the object tagged UI_ROOT_2D, using the
 * _Kor branch when the language is Korean and _Eng otherwise.
 */
using UnityEngine;

public class sMainGameAniEffects : MonoBehaviour
{

    /// <summary>
    /// Timer state for one effect. isActive lets the Process_ step run, and fAccumulate holds the
    /// seconds since the last Active_ call. It is a struct held in fields, so the code changes it
    /// through the field itself; a copy in a local variable would update only the copy.
    /// </summary>
    public struct stAniActive
    {
        public bool isActive;
        public float fAccumulate;
    }


    /// <summary>
    /// Root found by tag in Start, and again in Active_CubeMarkAniPlay. Every path lookup in this
    /// class starts from it, so the Active_ and Deactive_ methods other than the cube-mark ones
    /// need Start to have run first.
    /// </summary>
    private GameObject objUIRoot;
    private GameObject objMainCamera;

    // 게임 시작 시 사용하는 연출.
    public stAniActive m_stGameStart = new stAniActive();


    // 객체 시리얼 모두 맞출 시 연출.
    private Animator m_AnimatorSurfaceClear;
    public stAniActive m_stSurfaceClear = new stAniActive();
    /// <summary>
    /// Play times are in seconds. Each is compared with the summed Time.deltaTime of the matching
    /// timer, and the effect ends on the first frame the sum is greater than the value.
    /// </summary>
    private float ANI_PLAYTIME_SURFACECLEAR = 2.15f;

    // 게임 시작 시 연출.
    private float ANI_PLAYTIME_GAMESTART = 2.3f;


    // 퍼즐 완성시 사용하는 연출.
    private Animator m_AnimatorPuzzleClear;
    public stAniActive m_stPuzzleClear = new stAniActive();
    private float ANI_PLAYTIME_PUZZLECLEAR = 4.0f;


    // 방향 전환 시 사용하는 연출.
    public stAniActive m_stPositionEffect = new stAniActive();
    /// <summary>
    /// For example, with frames of 0.3 s the timer reads 0.3, 0.6, 0.9 and then 1.2, so the label
    /// is hidden on the fourth frame.
    /// </summary>
    private float ANI_PLAYTIME_POSITIONEFFECT = 1.0f;



    // 힌트 사용시 사용하는 연출.
    public stAniActive m_stHintEffect = new stAniActive();
    private float ANI_PLAYTIME_HINTEFFECT = 1.4f;



    // 오답 입력 시 사용하는 연출.
    public stAniActive m_stMissEffect = new stAniActive();
    /// <summary>
    /// At about 60 frames per second, this flash lasts roughly a dozen frames.
    /// </summary>
    private float ANI_PLAYTIME_MISSEFFECT = 0.2f;



    
    // Cube Mark ANI
    public enum CubeMarkAniType
    {
        Idle_Choice,            // 선택.
        Idle_Marking,           // 체크.

        ChoiceToMarking,        // 선택 -> 체크 전환
        MarkingToChoice,        // 체크 -> 선택 전환
    };

    /// <summary>
    /// These are the right-hand and left-hand cube-mark button animators. Hand mode true plays on
    /// the right one and false on the left. Fields left null are found by path in Start or in
    /// Active_CubeMarkAniPlay.
    /// </summary>
    public Animator                 m_AnimatorCubeMark_R = null;
    public Animator                 m_AnimatorCubeMark_L = null;
    /// <summary>
    /// Holds the state last passed to Active_CubeMarkAniPlay. Update hands it to
    /// Process_CubeMarkAni, which uses it to decide whether to stop at once or to wait out a
    /// transition time.
    /// </summary>
    public CubeMarkAniType          m_CurCubeMarkAni = CubeMarkAniType.Idle_Choice;
    public stAniActive              m_stCubeMarkAni = new stAniActive();

    
    private float ANI_PLAYTIME_IDLE_CHOICETOMARKING = 0.2f;      // (선택 -> 체크) 사이의 애니 시간.
    private float ANI_PLAYTIME_IDLE_MARKINGTOCHOICE = 0.2f;      // (체크 -> 선택) 사이의 애니 시간.



    // Use this for initialization
    void Start ()
    {
        // 애니메이션 연출들을 제어함.
        // 필요할때 초기 Setting 해주고, 애니메이션을 플레이 시킴.
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");


        // Any language other than Korean falls through to the English objects. The same two-way
        // choice repeats in every lookup below, so a new language would need its own branch in
        // each of them.
        if ( theData.gsOption_Language == theDef.LanguageType.Korean )
            m_AnimatorSurfaceClear = objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Kor/Animation").GetComponent<Animator>();
        else
            m_AnimatorSurfaceClear = objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Eng/Animation").GetComponent<Animator>();


        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            m_AnimatorPuzzleClear = objUIRoot.transform.Find("main UI/GameInfoEffects/PuzzleClear_Kor/Animation").GetComponent<Animator>();
        else
            m_AnimatorPuzzleClear = objUIRoot.transform.Find("main UI/GameInfoEffects/PuzzleClear_Eng/Animation").GetComponent<Animator>();


        // Animators that are already assigned, for example by an earlier Active_CubeMarkAniPlay,
        // are kept; only null ones are looked up.
        if ( null == m_AnimatorCubeMark_R)
        {
            m_AnimatorCubeMark_R = objUIRoot.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-CubeMark/Animation").GetComponent<Animator>();
        }
        if (null == m_AnimatorCubeMark_L)
        {
            m_AnimatorCubeMark_L = objUIRoot.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-CubeMark/Animation").GetComponent<Animator>();
        }


        // 비활성화 override.    
        Deactive_GameStart();

        Deactive_SurfaceClear();
        Deactive_PuzzleClear();
        // Only the label for the view stored in CubeManager.gsCurrentCubeView at this moment is
        // hidden here. Labels for the other five views are left as they are.
        Deactive_PositionEffect(CubeManager.gsCurrentCubeView);

        Deactive_HintEffect();
        Deactive_MissEffect();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // 연출 종료 확인.
        Process_GameStart();

        Process_SurfaceClear();
        Process_PuzzleClear();

        Process_PositionEffect();

        Process_HintEffect();

        Process_MissEffect();

        // The hand side is read from the option on every frame rather than stored at activation. A
        // timed transition therefore finishes on whichever side the option names when it ends.
        Process_CubeMarkAni(theData.gsIsOption_UseHandMode, m_CurCubeMarkAni);
    }

    /// <summary>
    /// While the timer is active, this adds the frame time and hides the banner once the sum passes
    /// 2.15 s. It does nothing while inactive.
    /// </summary>
    public void Process_SurfaceClear()
    {
        if( m_stSurfaceClear.isActive)
        {
            if ((m_stSurfaceClear.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_SURFACECLEAR)
            {
                Deactive_SurfaceClear();
            }
        }       
    }

    /// <summary>
    /// Shows the banner that matches the language, plays its animator state and restarts the timer.
    /// Calling it again while the banner is active restarts the timer.
    /// </summary>
    public void Active_SurfaceClear()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Kor").gameObject.SetActive(true);
            // The Korean and English controllers use different state names for this clip.
            m_AnimatorSurfaceClear.Play("SurfaceClear");
        }
        else
        {
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Eng").gameObject.SetActive(true);
            m_AnimatorSurfaceClear.Play("SurfaceClear_Eng");
        }



        m_stSurfaceClear.isActive = true;
        m_stSurfaceClear.fAccumulate = 0.0f;
    }

    /// <summary>
    /// The banner is switched on before Play("Idle") so the Idle state is set while its object is
    /// active, and it is then hidden. Whatever its state before, it ends hidden with the timer
    /// stopped.
    /// </summary>
    public void Deactive_SurfaceClear()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean )
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Kor").gameObject.SetActive(true);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Eng").gameObject.SetActive(true);


        m_AnimatorSurfaceClear.Play("Idle");
        m_stSurfaceClear.isActive = false;

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Kor").gameObject.SetActive(false);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/SurfaceClear_Eng").gameObject.SetActive(false);
    }




    /// <summary>
    /// Uses the same timer pattern as Process_SurfaceClear, with a 2.3 s limit.
    /// </summary>
    public void Process_GameStart()
    {
        if (m_stGameStart.isActive)
        {
            if ((m_stGameStart.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_GAMESTART)
            {
                Deactive_GameStart();
            }
        }
    }


    // 게임 시작 시 연출 활성.
    public void Active_GameStart()
    {
        Debug.LogWarning("Active_GameStart");
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Kor").gameObject.SetActive(true);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Eng").gameObject.SetActive(true);


        m_stGameStart.isActive = true;
        m_stGameStart.fAccumulate = 0.0f;
    }

    /// <summary>
    /// Ends with the start banner for the current language hidden and the timer stopped.
    /// </summary>
    public void Deactive_GameStart()
    {
        Debug.LogWarning("Deactive_GameStart");
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Kor").gameObject.SetActive(true);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Eng").gameObject.SetActive(true);

        m_stGameStart.isActive = false;

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Kor").gameObject.SetActive(false);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/GameStart_Eng").gameObject.SetActive(false);

    }


    /// <summary>
    /// Calls Deactive_PuzzleClear once the timer passes 4 s.
    /// </summary>
    public void Process_PuzzleClear()
    {
        if (m_stPuzzleClear.isActive)
        {
            if ((m_stPuzzleClear.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_PUZZLECLEAR)
            {
                Deactive_PuzzleClear();
            }
        }
    }

    public void Active_PuzzleClear()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot.transform.Find("main UI/GameInfoEffects/PuzzleClear_Kor").gameObject.SetActive(true);
        else
            objUIRoot.transform.Find("main UI/GameInfoEffects/PuzzleClear_Eng").gameObject.SetActive(true);


        m_stPuzzleClear.isActive = true;
        m_stPuzzleClear.fAccumulate = 0.0f;
    }

    /// <summary>
    /// Only stops the timer; no object is switched here.
    /// </summary>
    public void Deactive_PuzzleClear()
    {
        m_stPuzzleClear.isActive = false;
    }






    /// <summary>
    /// When the timer passes 1 s, this hides the label for the view current at that moment, which
    /// it reads from CubeManager.gsCurrentCubeView.
    /// </summary>
    public void Process_PositionEffect()
    {
        if (m_stPositionEffect.isActive)
        {
            if ((m_stPositionEffect.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_POSITIONEFFECT)
            {
                Deactive_PositionEffect(CubeManager.gsCurrentCubeView);
            }
        }
    }

    /// <summary>
    /// Shows the label for curView and restarts the 1 s timer. If a label is still up, all six are
    /// hidden first, because Deactive_PositionEffect hides only one view's label. A quick turn from
    /// Front to Left thus leaves only LeftSide visible.
    /// </summary>
    public void Active_PositionEffect(CubeManager.CubeViewSituation curView)
    {
        if(m_stPositionEffect.isActive)
        {
            Deactive_PositionAll();
        }

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            // A view outside the six cases, such as None, shows no label but still starts the
            // timer.
            switch (curView)
            {
                case CubeManager.CubeViewSituation.Front:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/FrontSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Back:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BackSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Left:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/LeftSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Right:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/RightSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Top:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/TopSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Bottom:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BottomSide").gameObject.SetActive(true);
                    break;
            }
        }
        else
        {
            switch (curView)
            {
                case CubeManager.CubeViewSituation.Front:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/FrontSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Back:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BackSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Left:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/LeftSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Right:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/RightSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Top:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/TopSide").gameObject.SetActive(true);
                    break;
                case CubeManager.CubeViewSituation.Bottom:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BottomSide").gameObject.SetActive(true);
                    break;
            }
        }        


        m_stPositionEffect.isActive = true;
        m_stPositionEffect.fAccumulate = 0.0f;
    }

    /// <summary>
    /// Clears the timer and hides only the label for curView, in the branch for the current
    /// language.
    /// </summary>
    public void Deactive_PositionEffect(CubeManager.CubeViewSituation curView)
    {
        m_stPositionEffect.isActive = false;

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            switch (curView)
            {
                case CubeManager.CubeViewSituation.Front:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/FrontSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Back:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BackSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Left:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/LeftSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Right:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/RightSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Top:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/TopSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Bottom:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BottomSide").gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            switch (curView)
            {
                case CubeManager.CubeViewSituation.Front:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/FrontSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Back:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BackSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Left:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/LeftSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Right:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/RightSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Top:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/TopSide").gameObject.SetActive(false);
                    break;
                case CubeManager.CubeViewSituation.Bottom:
                    objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BottomSide").gameObject.SetActive(false);
                    break;
            }
        }
        
    }

    /// <summary>
    /// Hides all six labels of the current language branch and leaves the timer untouched. Labels
    /// in the other language branch are not affected.
    /// </summary>
    public void Deactive_PositionAll()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/FrontSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BackSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/LeftSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/RightSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/TopSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Kor/BottomSide").gameObject.SetActive(false);
        }
        else
        {
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/FrontSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BackSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/LeftSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/RightSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/TopSide").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/GameInfoEffects/Position_Eng/BottomSide").gameObject.SetActive(false);
        }
            
    }



    /// <summary>
    /// Hides the hint object after 1.4 s of summed frame time.
    /// </summary>
    public void Process_HintEffect()
    {
        if (m_stHintEffect.isActive)
        {
            if ((m_stHintEffect.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_HINTEFFECT)
            {
                Deactive_HintEffect();
            }
        }
    }

    /// <summary>
    /// The hint object has no language branch, so the same path is used for every language.
    /// </summary>
    public void Active_HintEffect()
    {
        objUIRoot.transform.Find("main UI/GameInfoEffects/HintEffect").gameObject.SetActive(true);

        m_stHintEffect.isActive = true;
        m_stHintEffect.fAccumulate = 0.0f;
    }

    public void Deactive_HintEffect()
    {
        m_stHintEffect.isActive = false;

        objUIRoot.transform.Find("main UI/GameInfoEffects/HintEffect").gameObject.SetActive(false);
    }








    /// <summary>
    /// Idle states need no wait: the next Process call after their activation clears the flag.
    /// Transition states wait 0.2 s, and then Deactive_CubeMarkAni plays the matching idle state
    /// and sets the mark. That idle state is active for one more frame before it is cleared.
    /// </summary>
    public void Process_CubeMarkAni(bool isUseHand, CubeMarkAniType type)
    {
        if (!m_stCubeMarkAni.isActive)
            return;

        switch (type)
        {
            case CubeMarkAniType.Idle_Choice:       // 선택 상태는 바로 끔.
                Deactive_CubeMarkAni(isUseHand, type);
                break;
            case CubeMarkAniType.Idle_Marking:      // 체크 상태는 바로 끔.
                Deactive_CubeMarkAni(isUseHand, type);
                break;
            case CubeMarkAniType.ChoiceToMarking:
                if ((m_stCubeMarkAni.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_IDLE_CHOICETOMARKING)
                {
                    Deactive_CubeMarkAni(isUseHand, type);          // 체크 상태로 변경.
                }
                break;
            case CubeMarkAniType.MarkingToChoice:
                if ((m_stCubeMarkAni.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_IDLE_MARKINGTOCHOICE)
                {
                    Deactive_CubeMarkAni(isUseHand, type);          // 선택 상태로 변경
                }
                break;
        }
    }

    /// <summary>
    /// Fetches the root and any missing animator itself, so it can run before Start has stored
    /// them. It records the state and restarts the timer. It then plays the side-specific state on
    /// the right animator when isUseHand is true, and on the left animator otherwise.
    /// </summary>
    public void Active_CubeMarkAniPlay(bool isUseHand, CubeMarkAniType type)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if ( null == m_AnimatorCubeMark_R)
        {
            m_AnimatorCubeMark_R = objUIRoot.transform.Find("main UI/LowButtons_RightHand/Anchor/Btn-CubeMark/Animation").GetComponent<Animator>();
        }
        if (null == m_AnimatorCubeMark_L)
        {
            m_AnimatorCubeMark_L = objUIRoot.transform.Find("main UI/LowButtons_LeftHand/Anchor/Btn-CubeMark/Animation").GetComponent<Animator>();
        }

        m_CurCubeMarkAni = type;
        m_stCubeMarkAni.isActive = true;
        m_stCubeMarkAni.fAccumulate = 0.0f;


        switch( type )
        {
            case CubeMarkAniType.Idle_Choice:
                if (isUseHand)
                {
                    m_AnimatorCubeMark_R.Play("Idle_Choice_R");                 // 우측
                }
                else
                {
                    m_AnimatorCubeMark_L.Play("Idle_Choice_L");                 // 좌측
                }
                break;
            case CubeMarkAniType.Idle_Marking:
                if (isUseHand)
                {
                    m_AnimatorCubeMark_R.Play("Idle_Marking_R");                // 우측
                }
                else
                {
                    m_AnimatorCubeMark_L.Play("Idle_Marking_L");
                }
                break;
            case CubeMarkAniType.ChoiceToMarking:
                if (isUseHand)
                {
                    m_AnimatorCubeMark_R.Play("ChoiceToMarking_Btn_R");
                }
                else
                {
                    m_AnimatorCubeMark_L.Play("ChoiceToMarking_Btn_L");
                }
                break;
            case CubeMarkAniType.MarkingToChoice:
                if (isUseHand)
                {
                    m_AnimatorCubeMark_R.Play("MarkingToChoice_Btn_R");
                }
                else
                {
                    m_AnimatorCubeMark_L.Play("MarkingToChoice_Btn_L");
                }
                break;
        }
    }

    /// <summary>
    /// Clears the flag first, then for a finished transition calls Active_CubeMarkAniPlay, which
    /// sets the flag again with an idle type. Reversing that order would cancel the idle. Example:
    /// when ChoiceToMarking ends, Idle_Marking plays, gsCurrentCubeMark becomes x_mark, and the
    /// next Update clears the flag.
    /// </summary>
    public void Deactive_CubeMarkAni(bool isUseHand, CubeMarkAniType type)
    {
        m_stCubeMarkAni.isActive = false;

        // 체크 상태로 들어갈 시에 Marking State로 바꿔서 상태 표시.
        switch ( type )
        {
            // Idle states only stop the timer; they play nothing and leave the mark as it is.
            case CubeMarkAniType.Idle_Choice:              
                break;
            case CubeMarkAniType.Idle_Marking:          // 체크 상태
                break;
            case CubeMarkAniType.ChoiceToMarking:       // 선택 -> 체크 상태로 들어갈때 체크 상태 활성.
                // 체크 ( Marking ) 애니메이션 활성
                Active_CubeMarkAniPlay(isUseHand, CubeMarkAniType.Idle_Marking);
                // The shared mark changes only after the transition clip has run for its 0.2 s.
                CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.x_mark;
                break;
            case CubeMarkAniType.MarkingToChoice:
                // 선택 ( Choice ) 애니메이션 활성
                Active_CubeMarkAniPlay(isUseHand, CubeMarkAniType.Idle_Choice);
                CubeManager.gsCurrentCubeMark = CubeManager.CubeSituationType.o_mark;
                break;
        }
    }


    /// <summary>
    /// Hides the miss flash once its timer passes 0.2 s.
    /// </summary>
    public void Process_MissEffect()
    {
        if (m_stMissEffect.isActive)
        {
            if ((m_stMissEffect.fAccumulate += Time.deltaTime) > ANI_PLAYTIME_MISSEFFECT)
            {
                Deactive_MissEffect();
            }
        }
    }

    /// <summary>
    /// A new miss while the flash is showing restarts its timer, so rapid misses keep it visible.
    /// </summary>
    public void Active_MissEffect()
    {
        objUIRoot.transform.Find("main UI/GameInfoEffects/MissEffect").gameObject.SetActive(true);

        m_stMissEffect.isActive = true;
        m_stMissEffect.fAccumulate = 0.0f;
    }

    public void Deactive_MissEffect()
    {
        m_stMissEffect.isActive = false;

        objUIRoot.transform.Find("main UI/GameInfoEffects/MissEffect").gameObject.SetActive(false);
    }
}

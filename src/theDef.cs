using UnityEngine;

/*
*	theDef.cs
* 	상태별 enum 및 게임 데이터 struct, 상수 선언.
*/

public class theDef {
	//빌드버전 표시용
	#region
    public static readonly string strBuildVersion = "Ver. 1.190113a";
    #endregion

	#region
	public static readonly bool CHEAT_KEY = false;										//치트키 온오프
	public static readonly bool CHEAT_MAINGAME_IMMEDIATELY_CLEAR = false;				//처음 Play 버튼누르면 바로 세이브 파일에서 게임 시작위치로 이동하는지
	public static readonly bool CHEAT_WORLD_1_THEME_ALL_CLEAR = false;					//1장 모두 클리어 유무
	public static readonly bool CHEAT_WORLD_1_THEME_1_2_3_CLEAR = false;				//1장 1테마 2테마 3테마 클리어 유무
	public static readonly bool CHEAT_THEMA_UNLOCKTIME = false;							//테마 ,장 랜덤 추가 테마 
	public static readonly bool GOOGLE_SERVICE = true;									//Google Service TrophyCollection
	public static readonly bool IAP_SERVICE = true;
	public static readonly bool GOOGLE_ADS_BANNER = false;								//Google AD
	/// <summary>
	/// Answer blinking follows the master cheat switch, so turning CHEAT_KEY on also turns answer
	/// display on.
	/// </summary>
	public static readonly bool CHEAT_CUBE_ANSWER_SHOW = CHEAT_KEY;						//Answer Blink
	/// <summary>
	/// Not readonly, so this value can change at run time and every reader sees the change.
	/// </summary>
	public static bool isAuto_x_Marking_System = false;
	#endregion

	#region

	public static readonly int SERVICE_WORLDPRACTICE_COUNT = 1;				//연습 모드	현재 연습모드는 1개만 지원
	public static readonly int SERVICE_WORLD_COUNT = 3;						// 게임하면서 보여줄 최대 World 수
	public static readonly int SERVICE_WORLD_NUM = 2;						//현재 World , 게임하면서 현재 위치
	public static readonly int SERVICE_THEMA_NUM = 2;						//현재 테마 , 게임하면서 현재 위치
	public static readonly int PRACTICE_WORLD = 0;							//practice world, loaded as ThemaSelect0000
	/// <summary>
	/// Marks the daily-puzzle world. CreateFileName switches to a four-digit stage field for this
	/// value, so no regular world may use 9999.
	/// </summary>
	public static readonly int DAILY_WORLD = 9999;

	/** MainGame Layer Tag define.	*/
	//Cube GameObject의 Layer Tag
	public static readonly string LAYER_TAG_CUBE_CURRENT   = "Cube_Current";  //한붓그리기 1개
	public static readonly string LAYER_TAG_CUBE_NORMAL    = "Cube_Normal";   //못찾은 답
	public static readonly string LAYER_TAG_CUBE_CLEARSHOW = "Cube_ClearShow";//그린 Cube ,클리어하면 보여짐
	public static readonly string LAYER_TAG_CUBE_CLEARHIDE = "Cube_ClearHide";//그렇지 않은 Cube,클리어하면 사라짐

	#endregion

	#region

	//게임 옵션
	//게임 상태에 대한 Enum 정의.
	public enum GameState {
		Loading = 0,
		LoadComplete,
		Init,
		ViewCreatePuzzle,
		ViewCreatePuzzleNumber,
		GameStartReady,
		Gameing,
		SurfaceReady,
		Rotate,
		ViewClear,
		TotalClear,
		Pause,
		GameOver,
		UseHint,
		ReStart
	};
	//표면에 대한 Enum 정의
	public enum CameraView {
		FRONT  = 0,
		BACK   = 1,
		LEFT   = 2,
		RIGHT  = 3,
		TOP    = 4,
		BOTTOM = 5,
	};
	public enum ThemaLockSituation{
		Close  = 0,
		Ing    = 1,
		OpenWait    = 2
	};
	//Main Camera 3D Question, Answer ,Culling MaskType 정의
	public enum Camera3DCullingMaskType {
		All = 0,
		Only_Question,
		Only_Clear,
		None
	};
	// real 3D object 에서 Layer별 cube 정의
	public struct ConCubeData {
		public bool isRender;
		public bool isHint;
		public bool isBoxCollider;
		public CubeManager.CubeSituationType situation;
		public int nLayer;
	};
	// 게임 카메라 이동 및 이동Frame 반환값 정의
	public enum CameraMove {
		NONE = 0,
		RIGHT,
		LEFT,
		UP,
		DOWN,
		FORWARD,
		BACK,
		ZOOMIN,
		ZOOMOUT,
		FADEIN,
		FADEOUT
	};
	public enum AppState {
		Logo = 0,
		Title,
		Loading,
		WorldSelect,
		ThemeSelect,
		ThemeSelectPractice,
		MainGame,
		GameClear,
		Tutorial,
		DailyPuzzle
	};
	public enum LanguageType {
		Korean = 0,
		English
	};
	public enum DEVICE_TYPE { PHONE = 0, TABLET };						//theData.m_DeviceType, set from the screen aspect
	/// <summary>
	/// UnityAdsManager.FinishReward switches on this type. None grants nothing.
	/// </summary>
	public enum AdsRewardType{
		None = 0,
		RewardEvent,
		GameContinue
	};
	#endregion
	#region
	public enum ErrorPopupType {
		None = 0,
		LargerNumberLimit
	};
	#endregion
	#region
	/// <summary>
	/// CONTINUE_ADD_TIME is passed to add_GameLimitTime after a finished rewarded ad. For example,
	/// a 1800 limit becomes 2400.
	/// </summary>
	public static readonly int CONTINUE_GOLD = 50;
	public static readonly float CONTINUE_ADD_TIME = 600.0f;
	/// <summary>
	/// Limits rise by 600 per size step: 5 gives 1800, 10 gives 2400, 15 gives 3000 and 20 gives
	/// 3600.
	/// </summary>
	public static readonly float GAMEOVER_TIME_20 = 3600.0f;
	public static readonly float GAMEOVER_TIME_15 = 3000.0f;
	public static readonly float GAMEOVER_TIME_10 = 2400.0f;
	public static readonly float GAMEOVER_TIME_5 = 1800.0f;
	public static readonly float ANSWER_MISS_MINUS_TIME = 300.0f;
	#endregion
    #region
    /// <summary>
    /// Rewards are grouped by puzzle size 5, 10, 15 and 20.
    /// </summary>
    public static readonly int DAILY_10_STAGE_REWARD_GOLD = 50;
    public static readonly int DAILY_15_STAGE_REWARD_GOLD = 100;
    public static readonly int DAILY_20_STAGE_REWARD_GOLD = 150;
    public static readonly int BUY_DIRECT_STAGE_GOLD = 500;
    public static readonly int DAILY_10_STAGE_COUNT = 13;
    public static readonly int DAILY_15_STAGE_COUNT = 18;
    public static readonly int DAILY_20_STAGE_COUNT = 14;
    public static readonly int REWARD_5_DEFAULT = 10;
    public static readonly int REWARD_10_DEFAULT = 15;
    public static readonly int REWARD_15_DEFAULT = 20;
    public static readonly int REWARD_20_DEFAULT = 30;
    public static readonly int REWARD_5_NOMISS = 5;
    public static readonly int REWARD_10_NOMISS = 5;
    public static readonly int REWARD_15_NOMISS = 10;
    public static readonly int REWARD_20_NOMISS = 15;
    /// <summary>
    /// Not readonly, so a change here affects every later camera move that reads it.
    /// </summary>
    public static float CAMERA_MOVE_SPEED = 10.0f;
    #endregion
    #region

    // Cube Array의 위치값
	public struct FirstTouch {
		public Utility.Coordinate.MoveDirection DrawDirection;
		public CubeManager.CubeSituationType DrawSituType;
		public int   CubeIndex;
		public Vector3 Pos;
	};
	//계속하기 관련
    public struct ContinueData {
        public bool isContinueStart;
        public bool isDataExist;
        public int nCurWorld;
		public int nCurThema;
		public int nCurStage;
        public int nMonth;
        public int nDay;
        public CubeManager.CubeViewSituation m_CurView;
		public theDef.Camera3DCullingMaskType nCur3DCameraShowCullingMask;
		public int[] m_CurGameLine;
        public float fCurTime;
		public float fLimitTime;
		public int nCurMissCount;
        public int nCubeCount;
		public System.Collections.ArrayList m_arrData;
	};
	#endregion
	#region
	//퍼즐 Clear 상황
	public struct PuzzleStage {
		public bool isExist;
		public bool isClear;
		public float fBestRecord;
	};

	//퍼즐 테마
	public struct PuzzleThema {
		public bool isNotDev;
		public bool isOpen;
		public bool isAllClear;
		public PuzzleStage[] stStage;
	};

	//월드 Clear 및 Open 상황.
	public struct PuzzleWorld {
		public bool isNotDev;
		public bool isOpen;
		public PuzzleThema[] stThema;
	};

	//퍼즐 마지막에 Select 하고 선택한 정보.(clear 했다면..)
	public struct PuzzleClear {
		public bool isDraw;
		public int  nWorld;
		public int  nThema;
		public int  nStage;
	};

	//Practice Mode 이전, 이후 사용.
	public struct PuzzleForm {
		public int   nCurWorld;    //Game 중인 World
		public int   nCurThema;	   //Game 중인 테마
		public int   nCurStage;
		public float fCurTime;
		public float fLimitTime;
		public int nCurMissCount;
		public theDef.Camera3DCullingMaskType nCur3DCameraShowCullingMask;
		public int nStartCursor_worldNum;
		public int[] nStartCursor_themaNum;
		public PuzzleClear stClearInfo;
		public PuzzleWorld[] stWorld;
		public PuzzleStage[] stPracticeStage;
        public DailyPuzzle stDailyPuzzle;
	};

	#endregion

	//Stage별 PuzzleViewInfo 가 값이 틀림.
	public struct PuzzleViewtInfo {
		public GameObject []objQuestion;
		public int  nStartLine;
		public int  nEndLine;
		public int  nXLength;
		public int  nYLength;
		public int  nTotalObjCount;
	};

	public enum PopUpList {
		Shortage_Money = 0
	};

	public struct RateIt {
		public bool isDo;
        public bool isChoice;
		public System.DateTime openTime;
	};
	public enum RateItType{
		No = 0,
		Next = 1,
		Do = 2
	};
	public struct RewardEvent {
        public int nDay;
		public int nCurList;
		public System.DateTime LimitTime;
	};
	/// <summary>
	/// The arrays are null in a default value and must be allocated before use.
	/// </summary>
	public struct DailyPuzzle {
        public int nMonth;
		public int nDay;
		public bool[] isClear;
		public bool[] isRewarded;
        public int[] nStageNum;
	};
    public struct DailyQuest {
        public int nDay;
        public int nPuzzleClearCount;
        public bool isLeaderLook;
        public bool isNoMissClear;
        public bool isBonusPuzzleClear;
        public bool[] isRewarded;
    };
	public struct TutorialCommander {
		public bool isTutorialStage;
        public bool isMainGameNotTouch;
        public int nTutorialStep;
	};
    
    public struct GuideActive {
		public bool isFirstTutorial;
		public bool isFirstWorld;
		public bool isFirstThemaPractice;
		public bool isFirstThema;
	};
    public struct Trophy{
		public int PuzzleClearCount;
		public int PuzzleNoMissClearCount;
	    public int PuzzleGaChaCount;
        public int PuzzleBonusStageClearCount;
        public int PuzzleThemaClearCount;
	};
	public struct LorroliaData {
		public int 			Gold;
		public int 			QubeGold;
		public int 			Hint;
	};
	/// <summary>
	/// limitTime is meaningful together with lockSituation.
	/// </summary>
	public struct BuyPuzzleInfo{
		public int worldNum;
		public int themaNum;
		public bool isBuy;
        public theDef.ThemaLockSituation lockSituation;
        public System.DateTime limitTime;
	};
    public struct GachaPuzzle{
        public int nThemaNum;
        public int nStageNum;
        public int nRemoveIndex;
    };
}

/** theDef.cs End.	*/

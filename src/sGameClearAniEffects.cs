/*
 * Shows a language-specific result-scene arrow object and hides it again after 1.2 seconds.
 * Active_OpenArrowEffect starts the timer, Update advances it each frame, and
 * Deactive_OpenArrowEffect hides the object once the time passes.
 */
using UnityEngine;

public class sGameClearAniEffects : MonoBehaviour {

    public struct stAniActive {
        public bool     isActive;        // 열림 화살표 애니 재생.
        public float    fAccumulate;     // 재생시간 경과.
    }

    private GameObject objUIRoot;

    public stAniActive      m_stOpenArrowEffect;
    /// <summary>
    /// How long, in seconds, the arrow stays visible.
    /// </summary>
    private float           ANI_PLAYTIME_OPENARROW      = 1.2f;


    void Awake ()
    {
        objUIRoot   = GameObject.FindWithTag("UI_ROOT_2D");
    }

    void Start ()
    {
    }

    void Update ()
    {
        Process_OpenArrowEffect();
    }

    public void Process_OpenArrowEffect()
    {
        if (m_stOpenArrowEffect.isActive == true) {
            m_stOpenArrowEffect.fAccumulate += Time.deltaTime;
            // For example, at about 60 frames per second it hides on roughly the 73rd frame, once
            // the total passes 1.2.
            if (m_stOpenArrowEffect.fAccumulate > ANI_PLAYTIME_OPENARROW) Deactive_OpenArrowEffect();
        }
    }
    public void Active_OpenArrowEffect()
    {
        // Deactive checks the language again, so it hides whichever object matches the language
        // setting at that moment.
        if (theData.gsOption_Language == theDef.LanguageType.Korean) {
            objUIRoot.transform.Find("main UI/ResultSceneEnter_Kor").gameObject.SetActive(true);
        }else {
            objUIRoot.transform.Find("main UI/ResultSceneEnter_Eng").gameObject.SetActive(true);
        }
        m_stOpenArrowEffect.isActive        = true;
        // Calling this again while the arrow is showing restarts the 1.2-second timer.
        m_stOpenArrowEffect.fAccumulate     = 0.0f;
    }
    public void Deactive_OpenArrowEffect()
    {
        m_stOpenArrowEffect.isActive        = false;

        if (theData.gsOption_Language == theDef.LanguageType.Korean) {
            objUIRoot.transform.Find("main UI/ResultSceneEnter_Kor").gameObject.SetActive(false);
        }else {
            objUIRoot.transform.Find("main UI/ResultSceneEnter_Eng").gameObject.SetActive(false);
        }
    }
}

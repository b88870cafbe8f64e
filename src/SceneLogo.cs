/*
 * Caps the frame rate at 30, initializes the shared data, and sets the language option from the
 * system language. After one second it switches once to the title scene.
 */
using UnityEngine;

public class sceneLogo : MonoBehaviour
{
    private GameObject objUIRoot;

    private readonly float NEXT_TIME = 1f;
    private float m_nextTime;
    private bool m_IsNext;

    //-------------------------------------------------------------

    // Use this for initialization
    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        theData.Init();
        // Runs every time this scene starts, replacing any language option set earlier with the
        // one taken from the system language.
        theData.gsOption_Language = Utility.SysLanguage.IsKorean() ? theDef.LanguageType.Korean : theDef.LanguageType.English;
        theData.gsAppState = theDef.AppState.Logo;
    }

    // Use this for initialization
    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        m_nextTime = 0f;
        // Here true means "still waiting". The flag is cleared after the single scene change, the
        // reverse of how sceneLoading uses its flag.
        m_IsNext = true;
    }

    // Update is called once per frame
    void Update()
    {
        m_nextTime += Time.deltaTime;

        if (m_nextTime > NEXT_TIME && m_IsNext == true)
        {
            nextscene();
            m_IsNext = false;
        }
    }

    //-------------------------------------------------------------

    public void nextscene()
    {
        Debug.LogWarning("next scene");

        Utility.sceneManager.Set(Utility.sceneManager.scentType.Title, 0);
    }

}

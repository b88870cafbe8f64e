/*
 * Hides all eight tip nodes, shows one chosen at random, and switches to the main game scene after
 * two seconds of frame time.
 */
using UnityEngine;

public class sceneLoading : MonoBehaviour
{
    private GameObject objUIRoot;

    private readonly float NEXT_TIME = 2f;
    private float m_nextTime;
    private bool m_IsNext;

    //-------------------------------------------------------------

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        theData.gsAppState = theDef.AppState.Loading;

        Tip_DeactiveAll();
        // The random index picks one of the Tip01 to Tip08 nodes that were just hidden.
        drawTip(Utility.RandomSystem.int_Random(1, 8));
    }

    // Update is called once per frame
    void Update()
    {
        // m_IsNext makes the scene change a one-shot once the timer passes.
        m_nextTime += Time.deltaTime;

        if (m_nextTime > NEXT_TIME && !m_IsNext)
        {
            m_IsNext = true;
            nextscene();
        }
    }

    //-------------------------------------------------------------
    private void drawTip(int drawNum)
    {
        string strFormat = "{0:D2}";
        // The "{0:D2}" format pads to two digits, so 3 becomes "Tip03" to match the node names.
        objUIRoot.transform.Find("Tips/Tip" + string.Format(strFormat, drawNum)).gameObject.SetActive(true);
    }

    private void Tip_DeactiveAll()
    {
        string strFormat = "{0:D2}";

        for (int n = 1; n <= 8; n++)
        {
            objUIRoot.transform.Find("Tips/Tip" + string.Format(strFormat, n)).gameObject.SetActive(false);
        }
    }

    //-------------------------------------------------------------

    void nextscene()
    {
        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame, 0);
    }

}

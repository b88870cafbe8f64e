/*
 * Forwards the cube-mark button to GameMain along with the hand-mode option, and handles the hint
 * button while a game is running.
 */
using UnityEngine;

public class btnCubeMark : MonoBehaviour
{
    private GameObject objMainCamera;

    void Start()
    {
        objMainCamera = GameObject.FindWithTag("MainCamera");
    }

    public void OnButtonCubeMark()
    {
        // The camera is looked up again here even though Start already cached it. OnButtonHint
        // uses the cached reference.
        objMainCamera = GameObject.FindWithTag("MainCamera");
		
		objMainCamera.GetComponent<GameMain>().OnButtonCubeMark_Ani( theData.gsIsOption_UseHandMode );
    }

    public void OnButtonHint()
    {
        if (theData.gsGameState == theDef.GameState.Gameing)
        {
            // Zero hints shows the shortage notice and a positive count hands off to the UseHint
            // state. A negative count, or any state other than Gameing, does nothing.
            if( theData.gsHint == 0)
                objMainCamera.GetComponent<sAutoRemoveObjectManager>().createHintShortage();
            else if( theData.gsHint > 0 )
                theData.gsGameState = theDef.GameState.UseHint;            
        }        
    }
}

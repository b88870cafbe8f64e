/*
 * Changes which face of the 3D cube is shown. Each of the six toggle handlers does the same steps
 * with a different face. It ignores the press while the option window is open or the toggle is
 * switching off. It acts only in the Gameing or SurfaceReady state, where it writes the chosen
 * face to the static CubeManager.gsCurrentCubeView and then switches theData.gsGameState to
 * ViewCreatePuzzle. Each handler looks up the UI root again on every call, so nothing has to be
 * set up in Start.
 */
using UnityEngine;

public class btn3DChangeView : MonoBehaviour
{
    /// <summary>
    /// Reassigned at the top of every handler, so it only ever holds the result of the latest
    /// lookup.
    /// </summary>
    private GameObject objUIRoot;

    public void OnButtonFront(bool isOn)
    {
        // The root is found by tag on each press rather than cached, so the handler relies on an
        // object tagged UI_ROOT_2D existing at that moment.
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        // While the option window's Anchor is active anywhere in the hierarchy, the press is
        // swallowed and neither the view nor the game state changes.
        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        // Toggle groups also call this with false for the toggle being switched off, and that call
        // does nothing.
        if (isOn == true)
        {
            // In any other state, for example while ViewCreatePuzzle is still being handled, the
            // press leaves the view and the state as they are.
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                // The face is stored before the state changes, so whatever reacts to
                // ViewCreatePuzzle already sees the new face.
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Front;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }

    /// <summary>
    /// Same guards and order as OnButtonFront, selecting the Back face.
    /// </summary>
    public void OnButtonBack(bool isOn)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        if (isOn == true)
        {
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Back;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }

    /// <summary>
    /// Same guards and order as OnButtonFront, selecting the Left face.
    /// </summary>
    public void OnButtonLeft(bool isOn)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        if (isOn == true)
        {
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Left;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }

    /// <summary>
    /// Same guards and order as OnButtonFront, selecting the Right face.
    /// </summary>
    public void OnButtonRight(bool isOn)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        if (isOn == true)
        {
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Right;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }

    /// <summary>
    /// Same guards and order as OnButtonFront, selecting the Top face.
    /// </summary>
    public void OnButtonTop(bool isOn)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        if (isOn == true)
        {
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Top;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }

    /// <summary>
    /// Same guards and order as OnButtonFront, selecting the Bottom face.
    /// </summary>
    public void OnButtonBottom(bool isOn)
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

        if (objUIRoot.transform.Find("main UI/OptionWindow/Anchor").gameObject.activeInHierarchy == true)
            return;

        if (isOn == true)
        {
            if (theData.gsGameState == theDef.GameState.Gameing ||
                 theData.gsGameState == theDef.GameState.SurfaceReady )
            {
                CubeManager.gsCurrentCubeView = CubeManager.CubeViewSituation.Bottom;
                theData.gsGameState = theDef.GameState.ViewCreatePuzzle;
            }
        }
    }
}

/*
 * Handles two in-game buttons. One asks GameMain to apply the 3D camera culling mask, and the
 * other opens the pause window. The camera and UI root are cached in Start.
 */
using UnityEngine;

public class btnGameMain : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    
    void Start()
    {
        objMainCamera = GameObject.FindWithTag("MainCamera");
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
    }

    /// <summary>
    /// 버튼 : 3D 큐브 카메라 시야각 적용.
    /// </summary>
    public void OnButtonn3DCameraShowCullingMask()
    {
        objMainCamera.GetComponent<GameMain>().OnButton_set3DCameraShowCullingMask();
    }

    public void OnButtonnPause()
    {
        // btnExitGame hides this same PauseWindow again, either when returning to the game or when
        // restarting.
        objUIRoot.transform.Find("main UI/PauseWindow").gameObject.SetActive(true);
    }
}

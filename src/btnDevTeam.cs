/*
 * Closes the DevTeam panel under the UI root found in Start.
 */
using UnityEngine;

public class btnDevTeam : MonoBehaviour
{
    private GameObject objUIRoot;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
    }

    public void OnButtonClose()
    {        
        objUIRoot.transform.Find("main UI/DevTeam").gameObject.SetActive(false);
    }
}

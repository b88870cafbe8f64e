/*
 * Routes the world-select screen's UI events to the scene logic on the main camera. Start caches
 * the tagged 2D UI root and the main camera. Handlers reach the shop and exit panels through the
 * UI root and the sceneWorldSelect component through the camera. Each numbered world has a toggle
 * handler that records whether it is on, and a color handler that, on false, copies that recorded
 * state into a per-world flag gating the matching select button. Practice and daily selection
 * bypass these flags.
 */
using UnityEngine;

public class btnWorldSelect : MonoBehaviour {
	private GameObject objUIRoot;
	private GameObject objMainCamera;
	/// <summary>
	/// Set only by the color handlers; a world's select button moves on only while its flag is
	/// true, and the flag stays true until a color callback with false arrives while the toggle is
	/// off.
	/// </summary>
	private bool		isAbleWorld_01 = false;
	private bool		isAbleWorld_02 = false;
	private bool		isAbleWorld_03 = false;
	/// <summary>
	/// Last value passed to the matching toggle handler, read later by the color handler.
	/// </summary>
	private bool		isWorld_01_Toggle = false;
	private bool		isWorld_02_Toggle = false;
	private bool		isWorld_03_Toggle = false;

	// Use this for initialization
	private void Start() {
		// Both lookups run once here; a handler invoked before Start, or with no object carrying
		// the tag, dereferences null.
		this.objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
		this.objMainCamera = GameObject.FindWithTag("MainCamera");
		
	}


	// Instance
	public void OnButtonShop() {		
		this.objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(true);

		this.objMainCamera.GetComponent<sShop>().updateUI();

		// The ad-removal purchase entry is shown only while theData.m_isNoAds is false.
		this.objUIRoot.transform.Find("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive(theData.m_isNoAds ? false : true);
	}
	public void OnButtonExit() {
		Debug.LogWarning("in OnButtonExit");
		this.objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
		
	}
	public void OnButtonBack() {
		sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
		scene.beforeScene();
	}

	public void OnButton1_Toggle(bool isOn) {
		isWorld_01_Toggle = isOn;
		if(isOn==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.setActive_WorldClear(1, false);
		}
	}
	public void OnButton2_Toggle(bool isOn) {
		isWorld_02_Toggle = isOn;
		if(isOn==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.setActive_WorldClear(2, false);
		}
	}
	public void OnButton3_Toggle(bool isOn) {
		isWorld_03_Toggle = isOn;
		if(isOn==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.setActive_WorldClear(3, false);
		}
	}

	/// <summary>
	/// Does nothing on true; on false, a world that was toggled on becomes selectable and has its
	/// theme-clear situation shown, while one toggled off loses selectability.
	/// </summary>
	public void OnButton1_Color(bool isOn) {
		if(isOn==false) {
			isAbleWorld_01 = isWorld_01_Toggle==true? true : false;
			if(isAbleWorld_01==true) {
				sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
				scene.setSituation_ThemaClear_in_World(1);
			}
		}
	}
	public void OnButton2_Color(bool isOn) {
		if(isOn==false) {
			isAbleWorld_02 = isWorld_02_Toggle==true? true : false;

			if(isAbleWorld_02==true) {
				sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
				scene.setSituation_ThemaClear_in_World(2);
			}
		}
	}
	public void OnButton3_Color(bool isOn) {
		if(isOn==false) {
			isAbleWorld_03 = isWorld_03_Toggle==true? true : false;
			
			if(isAbleWorld_03==true) {
				sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
				scene.setSituation_ThemaClear_in_World(3);
			}
		}
	}

	public void OnButton00_Select() {
		sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
		scene.nextScene(theDef.PRACTICE_WORLD);
	}
	public void OnButton01_Select() {
		if(isAbleWorld_01==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.nextScene(1);
		}
	}
	public void OnButton02_Select() {
		if(isAbleWorld_02==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.nextScene(2);
		}
	}
	public void OnButton03_Select() {
		if(isAbleWorld_03==true) {
			sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
			scene.nextScene(3);
		}
	}
	public void OnButtonDaily_Select() {
		sceneWorldSelect scene = this.objMainCamera.GetComponent<sceneWorldSelect>();
		scene.nextScene(theDef.DAILY_WORLD);
	}

	/* 
	 *  End of Class
	 */
}

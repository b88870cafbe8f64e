/*
 * Spawns short-lived feedback objects: hint notices under the 2D UI, and surface-clear particles
 * and miss texts in the 3D view. Start finds the parent transforms and loads every prefab from
 * Resources. It picks the Korean or English hint prefabs by the language option. The create
 * methods therefore depend on Start having run. Each create method instantiates a prefab, parents
 * it, places it and schedules its destruction after a fixed number of seconds.
 */
using UnityEngine;

public class sAutoRemoveObjectManager : MonoBehaviour {
  /// <summary>
  /// Lifetimes in seconds passed to Destroy for each kind of spawned object.
  /// </summary>
  private const float ACTIVE_TIME_HINTSHORTAGE = 2.00f;
  private const float ACTIVE_TIME_HINTNONEEXIST = 2.00f;
  private const float ACTIVE_TIME_CLEAREFFECT = 2.00f;
  private const float ACTIVE_MISSTEXT_SHOWTIME = 0.50f;

  private GameObject objUIRoot;
  private GameObject obj3DView;

  private GameObject obj_Hint_Shortage;
  private GameObject obj_Hint_NoneExist;
  private GameObject obJ_SurfaceClearPaticle;
  private GameObject obj_MissText;

  private Transform tranNotice;
  private Transform tranClearEffect;
  private Transform tranMisstext;

  void Start() {
    objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
    obj3DView = GameObject.FindWithTag("3D_VIEW");
    tranNotice = objUIRoot.transform.Find("main UI/Notice").transform;
    tranClearEffect = obj3DView.transform.Find("Effects").transform;
    tranMisstext = obj3DView.transform.Find("MissMessage").transform;

    if (theData.gsOption_Language == theDef.LanguageType.Korean) {
      obj_Hint_Shortage = Resources.Load("Prefabs/AutoRemove/Hint_Shortage") as GameObject;
      obj_Hint_NoneExist = Resources.Load("Prefabs/AutoRemove/Hint_NoneExist") as GameObject;
    }
    else {
      obj_Hint_Shortage = Resources.Load("Prefabs/AutoRemove/Hint_Shortage_Eng") as GameObject;
      obj_Hint_NoneExist = Resources.Load("Prefabs/AutoRemove/Hint_NoneExist_Eng") as GameObject;
    }

    obJ_SurfaceClearPaticle = Resources.Load("Prefabs/EX/ClearEffect2") as GameObject;
    obj_MissText = Resources.Load("Prefabs/Ex/MissText") as GameObject;
  }

  public void createHintShortage() {
    GameObject createObj = Instantiate(obj_Hint_Shortage) as GameObject;
    createObj.transform.SetParent(tranNotice);
    // Set after SetParent, so the offset is relative to the Notice transform: 800 units below its
    // origin.
    createObj.transform.localPosition = new Vector3(0.0f, -800.0f, 0.0f);
    createObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    Destroy(createObj, ACTIVE_TIME_HINTSHORTAGE);
  }

  public void createHintNoneExist() {
    GameObject createObj = Instantiate(obj_Hint_NoneExist) as GameObject;
    createObj.transform.SetParent(tranNotice);
    createObj.transform.localPosition = new Vector3(0.0f, -800.0f, 0.0f);
    createObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    Destroy(createObj, ACTIVE_TIME_HINTNONEEXIST);
  }

  public void createSurfaceClearEffect(Vector3 pos) {
    GameObject createObj = Instantiate(obJ_SurfaceClearPaticle) as GameObject;
    createObj.transform.SetParent(tranClearEffect);
    // Unlike the hint notices, this uses a world position, so the effect appears at the caller's
    // point in the scene.
    createObj.transform.position = pos;
    createObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    Destroy(createObj, ACTIVE_TIME_CLEAREFFECT);
  }

  public void createMissText(Vector3 pos, CubeManager.CubeViewSituation curSurface) {
    GameObject createObj = Instantiate(obj_MissText) as GameObject;
    createObj.transform.SetParent(tranMisstext);
    // Shifts the text by one CUBE_SIZE along the axis of the viewed surface. For example, Front
    // lowers z and Top raises y by CUBE_SIZE. Any other value leaves pos unchanged.
    switch (curSurface) {
      case CubeManager.CubeViewSituation.Front: {
        pos.z -= CubeManager.CUBE_SIZE;
        break;
      }

      case CubeManager.CubeViewSituation.Back: {
        pos.z += CubeManager.CUBE_SIZE;
        break;
      }

      case CubeManager.CubeViewSituation.Left: {
        pos.x -= CubeManager.CUBE_SIZE;
        break;
      }

      case CubeManager.CubeViewSituation.Right: {
        pos.x += CubeManager.CUBE_SIZE;
        break;
      }

      case CubeManager.CubeViewSituation.Top: {
        pos.y += CubeManager.CUBE_SIZE;
        break;
      }

      case CubeManager.CubeViewSituation.Bottom: {
        pos.y -= CubeManager.CUBE_SIZE;
        break;
      }
    }
    createObj.transform.position = pos;
    // The same surface value also selects the text's movement in sMissText.
    createObj.GetComponent<sMissText>().setMoveType(curSurface);
    // Lasts half a second, a quarter of the other lifetimes.
    Destroy(createObj, ACTIVE_MISSTEXT_SHOWTIME);
  }
}

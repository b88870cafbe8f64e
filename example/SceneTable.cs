// The host's scene table: for each scene, the tagged root objects and the game scripts on them, as
// the scripts' own lookups require, and the windows that start closed with the scripts that start
// when they open. Scenes themselves are not written: the rest of each screen is made on demand.
//   Line: PATH [closed|open] [: Script Script ...] [; Script.field = PATH or Script.Method]
//   PATH starts with the root's tag; a root object is named after its tag.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SceneTable
{
    const string Guide = "UI_ROOT_2D/main UI/Panel_Guide closed";
    const string Windows = @"
UI_ROOT_2D/main UI/ExitWindow closed : sExitWindow
UI_ROOT_2D/main UI/DevTeam closed : sDev
UI_ROOT_2D/main UI/OptionWindow/Anchor closed
UI_ROOT_2D/main UI/Shop closed";
    const string Views = @"
2D_CAMERA : Camera
3D_VIEW
CUBE_SPAWNER
CUBE_SPAWNER_10
CUBE_SPAWNER_15
CUBE_SPAWNER_20";

    static readonly Dictionary<string, string> s_Scenes = new Dictionary<string, string>
    {
        ["00_TeamLogo"] = @"
MainCamera : sceneLogo
UI_ROOT_2D",
        ["02_Title"] = @"
MainCamera : sceneTitle sFaceBookManager GoogleManager GoogleAdsManager
UI_ROOT
UI_ROOT/Coupon_Kor closed : sCouponManager ; sCouponManager.m_UIField = UI_ROOT/Coupon_Kor/Input
UI_ROOT/Coupon_Eng closed : sCouponManager ; sCouponManager.m_UIField = UI_ROOT/Coupon_Eng/Input
UI_ROOT/DataBackUp_Kor closed
UI_ROOT/DataBackUp_Eng closed
UI_ROOT/TutorialWindowQ_Kor closed
UI_ROOT/TutorialWindowQ_Eng closed",
        ["03_Tutorial"] = @"
MainCamera : sceneTutorial GoogleAdsManager
UI_ROOT",
        ["04_WorldSelect"] = @"
MainCamera : sceneWorldSelect GoogleManager GoogleAdsManager sShop IAPManager
UI_ROOT_2D
" + Guide + " : sGuideWorld" + Windows,
        ["ThemaSelect0000"] = @"
MainCamera : sceneThemaSelect_Practice GoogleManager GoogleAdsManager sShop IAPManager
UI_ROOT_2D" + Views + @"
" + Guide + " : sGuideThemePractice" + Windows,
        ["ThemaSelect"] = @"
MainCamera : sceneThemaSelect sGachaManager sDailyQuestManager GoogleManager GoogleAdsManager UnityAdsManager sShop IAPManager
UI_ROOT_2D" + Views + @"
" + Guide + " : sGuideTheme" + Windows + @"
UI_ROOT_2D/main UI/ContinueWindowQ closed
UI_ROOT_2D/main UI/BuyStageWindow closed
UI_ROOT_2D/main UI/BuyStageResult closed
UI_ROOT_2D/main UI/Gacha closed
UI_ROOT_2D/main UI/PuzzleGachaResultBtn closed
UI_ROOT_2D/main UI/PuzzleBonusStageBtn closed
UI_ROOT_2D/main UI/DailyQuest closed
UI_ROOT_2D/main UI/RewardEvent closed" + string.Concat(Enumerable.Range(1, 10).Select(n => string.Format(@"
UI_ROOT_2D/main UI/Panel-Thema/Grid/Thema{0:D2} open : btnThemaSelect UIToggle ; UIToggle.onChange = btnThemaSelect.OnButton{0}_Toggle", n))),
        ["06_MainGame"] = @"
MainCamera : CubeManager GameMain cameraMoveMain sMainGameAniEffects sAutoRemoveObjectManager sGameMainTutorial GoogleManager GoogleAdsManager UnityAdsManager sShop IAPManager
UI_ROOT_2D" + Views + @"
3D_CAMERA : Camera cameraMove3D
UI_ROOT_2D/main UI/GameOver closed : sGameOver
UI_ROOT_2D/main UI/PauseWindow closed : sPauseWindow" + Windows,
        ["07_GameClear"] = @"
MainCamera : sceneGameClear sGameClearAniEffects GoogleManager GoogleAdsManager sShop IAPManager
UI_ROOT_2D" + Views + Windows,
        ["09_DailyPuzzle"] = @"
MainCamera : sceneDailyPuzzle GoogleManager GoogleAdsManager sShop IAPManager
UI_ROOT_2D" + Views + Windows,
    };

    /// <summary>Builds the named scene; false when the table has no such scene.</summary>
    public static bool Build(string scene)
    {
        string key = scene == "03_Tutorial_Eng" ? "03_Tutorial" : scene;
        if (!s_Scenes.ContainsKey(key) && scene.StartsWith("ThemaSelect") && int.TryParse(scene.Substring(11), out int world) && world >= 1)
            key = "ThemaSelect";
        if (!s_Scenes.TryGetValue(key, out string table)) return false;
        foreach (string raw in table.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
        {
            string[] halves = raw.Split(';');
            string[] parts = halves[0].Split(':');
            string path = parts[0].Trim();
            bool closed = path.EndsWith(" closed"), open = path.EndsWith(" open");
            if (closed || open) path = path.Substring(0, path.LastIndexOf(' '));
            GameObject go = Object(path);
            if (closed || open) go.SetActive(open);
            var scripts = new List<Component>();
            if (parts.Length > 1)
                foreach (string script in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    scripts.Add(go.AddComponent(EngineHost.FindType(script)));
            foreach (string field in halves.Skip(1))
            {
                string[] kv = field.Split('=');
                string[] target = kv[0].Trim().Split('.');
                Component owner = scripts.First(c => c.GetType().Name == target[0]);
                var info = owner.GetType().GetField(target[1]);
                if (typeof(Delegate).IsAssignableFrom(info.FieldType))
                {
                    // A handler the scene binds: Script.Method of a script on the same object.
                    string[] handler = kv[1].Trim().Split('.');
                    info.SetValue(owner, Delegate.CreateDelegate(info.FieldType, scripts.First(c => c.GetType().Name == handler[0]), handler[1]));
                }
                else
                    info.SetValue(owner, Object(kv[1].Trim()).GetComponent(info.FieldType));
            }
        }
        return true;
    }

    /// <summary>The root of the tag (made, active, if the scene has none yet), then the path under it.</summary>
    static GameObject Object(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject root = GameObject.FindWithTag(parts[0]);
        if (root == null) root = new GameObject(parts[0]) { tag = parts[0] };
        return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
    }
}

/*
 * Sets the camera's filters from the stage master record for the current level and story route.
 * Change reads the level and can step it back by one. It then looks up the stage item and passes
 * either its base or its going-out background number to ChangeBackground. ChangeBackground turns
 * on at most one of three camera filter components.
 */
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQHandG.Game;
using UnityEngine;

public class BackgroundManager : SingletonMonoBehaviour<BackgroundManager>
{

    public static void Change(BaseInGameSceneManager.ScreenState screenState, Camera camera, bool previousLevel = false)
    {
        // Backgroundの切り替え処理
        int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
        if (previousLevel)
        {
            // With previousLevel set, the lookup uses the level before the current one; for
            // example, level 3 looks up stage 2.
            level--;
        }
        StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
        StageItem item = (StageItem)SingletonMonoBehaviour<MasterDataManager>.Instance.StageMaster.Get(level, route);
        // If the master has no entry for this level and route, the camera keeps its current
        // filters. Screen states other than Base and GoingOut also leave it unchanged.
        if (item != null)
        {

            // 状態
            // 拠点/外出中
            if (screenState == BaseInGameSceneManager.ScreenState.Base)
            {
                // 拠点
                ChangeBackground(item.backgroundBase, camera);
            }
            else if (screenState == BaseInGameSceneManager.ScreenState.GoingOut)
            {
                // 外
                ChangeBackground(item.backgroundOdekake, camera);
            }
        }
    }

    private static void ChangeBackground(int backgroundNo, Camera camera)
    {
		// Each case sets all three filters, so switching backgrounds turns the old filter off. A
		// number outside 0 to 3 changes nothing. Every GetComponent call expects that filter
		// component to be on the camera.
		switch (backgroundNo)
		{
			case 0:
				// 通常カメラ
                camera.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                camera.GetComponent<CameraFilterPack_Color_Invert>().enabled = false;
                camera.GetComponent<CameraFilterPack_AAA_Blood>().enabled = false;
                break;
			case 1:
				// 白黒
                camera.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = true;
                camera.GetComponent<CameraFilterPack_Color_Invert>().enabled = false;
                camera.GetComponent<CameraFilterPack_AAA_Blood>().enabled = false;
                break;
			case 2:
				// 色反転
                camera.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                camera.GetComponent<CameraFilterPack_Color_Invert>().enabled = true;
                camera.GetComponent<CameraFilterPack_AAA_Blood>().enabled = false;
                break;
			case 3:
				// 赤
                camera.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                camera.GetComponent<CameraFilterPack_Color_Invert>().enabled = false;
                camera.GetComponent<CameraFilterPack_AAA_Blood>().enabled = true;
                break;
		}
    }
}

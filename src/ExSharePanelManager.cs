/*
 * Redirects the share panel's camera-position switch to the shared CameraChanger singleton's
 * texture camera, passing the position number through unchanged.
 */
using UnityEngine;

public class ExSharePanelManager : jp.co.Fentatro.CQCommon.UI.SharerPanelManager
{
    /// <summary>
    /// カメラ位置切替
    /// </summary>
    /// <param name="no">位置No</param>
    public override void SetCameraPosition(int no)
    {
		//自作カメラ処理対応
		jp.co.Fentatro.CQCommon.Common.
			SingletonMonoBehaviour<jp.co.Fentatro.CQCommon.Game.CameraChanger>.Instance.SetTextureCameraPosition(no, false);
	}
}

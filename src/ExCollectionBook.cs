/*
 * Redirects the collection book's camera-position switch to the shared CameraChanger singleton's
 * texture camera, passing the position number through unchanged.
 */
using UnityEngine;

public class ExCollectionBook : jp.co.Fentatro.CQCommon.UI.CollectionBook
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

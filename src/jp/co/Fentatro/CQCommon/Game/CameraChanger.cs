using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// The scene's cameras; the current one is the base camera except during the level-up.
	/// </summary>
	public class CameraChanger : SingletonMonoBehaviour<CameraChanger>
	{
		[SerializeField] Camera baseCamera;
		[SerializeField] Camera onigashimaCamera;
		[SerializeField] Camera bonusCamera;
		[SerializeField] Camera levelUpCamera;
		[SerializeField] Camera textureCamera;
		/// <summary>
		/// The level-up zoom starts here each time
		/// </summary>
		[SerializeField] Vector3 levelUpCameraStart = new Vector3(0, 5, 45);
		/// <summary>
		/// Book figure 0; the figures stand 10 apart along -x
		/// </summary>
		[SerializeField] Vector3 textureCameraOrigin = new Vector3(0, 1.5f, -5);

		Camera currentCamera;

		public Camera getCurrentCamera()
		{
			return currentCamera != null ? currentCamera : baseCamera;
		}

		public Camera getBaseCamera()
		{
			return baseCamera;
		}
		public Camera getOnigashimaCamera()
		{
			return onigashimaCamera;
		}
		public Camera getBonusCamera()
		{
			return bonusCamera;
		}

		public void MoveMainStageToLvUpStage()
		{
			levelUpCamera.gameObject.SetActive(true);
			levelUpCamera.transform.position = levelUpCameraStart;
			currentCamera = levelUpCamera;
		}

		public void MoveLvUpStageToMainStage()
		{
			levelUpCamera.gameObject.SetActive(false);
			currentCamera = baseCamera;
		}

		public void SetTextureCameraPosition(int no, bool isAnimation)
		{
			textureCamera.transform.position = textureCameraOrigin + new Vector3(-10 * no, 0, 0);
		}
	}
}

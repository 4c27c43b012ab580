/*
 * Builds one stage entry from an Entity_Stage.Param row, copying its id, level, route, model paths
 * and background indices. It loads the stage model through the shared ResourceManager from
 * resourcePath.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQHandG.Game
{
	public class StageItem : BaseStageItem {

		public string odekakeModelPath;
		public string bonusModelPath;
		public int backgroundBase;
		public int backgroundOdekake;

		public StageItem(Entity_Stage.Param item){
			id				= item.Id;
			level			= item.Level;
			// The numeric route column is cast straight to the enum without any range check.
			route			= (StoryRouteManager.Route)item.Route;
			resourcePath	= item.ModelPath;
			backgroundBase		= item.BackgroundBase;
			backgroundOdekake	= item.BackgroundOdekake;
			odekakeModelPath = item.OdekakeModelPath;
			bonusModelPath	 = item.BonusModelPath;
		}

		public override GameObject LoadModel()
		{
			return SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.LoadStage(resourcePath);
		}
	}
}

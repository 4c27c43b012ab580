/*
 * Each property stays null until Awake has run, and is also null when its asset is missing or of
 * another type. Other components can therefore read them only after this object is activated,
 * which is why Build creates it first.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Loads the master data assets from Resources/MasterData at Awake.
	/// </summary>
	public class MasterDataManager : SingletonMonoBehaviour<MasterDataManager>
	{
		public BaseGameSystemMaster GameSystem { get; private set; }
		public BaseStageMaster StageMaster { get; private set; }
		public BaseCollectionItemMaster CollectionItemMaster { get; private set; }
		public LanguageMaster Language { get; private set; }

		void Awake()
		{
			GameSystem = Resources.Load<BaseGameSystemMaster>("MasterData/GameSystem");
			StageMaster = Resources.Load<BaseStageMaster>("MasterData/Stage");
			CollectionItemMaster = Resources.Load<BaseCollectionItemMaster>("MasterData/CollectionItem");
			Language = Resources.Load<LanguageMaster>("MasterData/Language");
		}
	}
}

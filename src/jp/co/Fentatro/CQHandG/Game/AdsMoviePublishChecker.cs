/*
 * Keeps the ad movie button hidden until the publish checker singleton raises OnEnablePublish. It
 * also supplies the check URL from the game system master data.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQHandG.MasterData;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class AdsMoviePublishChecker : BasePublishChecker<AdsMoviePublishChecker>, IPublishChecker
    {
        [SerializeField]
        private GameObject adMovieButton = null;

        private void Awake()
        {
            adMovieButton.SetActive(false);
            SingletonMonoBehaviour<AdsMoviePublishChecker>.Instance.OnEnablePublish.AddListener(() => {
                adMovieButton.SetActive(true);
            });
        }

        public override string GetCheckURL()
        {
            // The explicit cast to GameSystemMaster throws if the master object is of another
            // type.
            return ((GameSystemMaster)SingletonMonoBehaviour<MasterDataManager>.Instance.GameSystem).adMovieEnableCheckUrl;
        }
    }

}

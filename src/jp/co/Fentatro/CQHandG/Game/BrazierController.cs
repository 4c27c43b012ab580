/*
 * Spawns a soul container as a child and scales its particles by experience progress. Start runs
 * Init first, then sets the scale to current over max experience.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class BrazierController : MonoBehaviour
    {
        [SerializeField]
        private GameObject soulContainer = null;

        GameObject _obj = null;

        void Start()
        {
            Init();

            // 初期化
            int currentExp = SingletonMonoBehaviour<GameLevelManager>.Instance.CurrentExp;
            int currentMaxExp = SingletonMonoBehaviour<GameLevelManager>.Instance.MaxExp;
            float scale = 0f;
            // Example: 30 of 120 experience gives 0.25. A zero or negative value on either side
            // gives 0 and avoids a divide by zero.
            if (currentExp > 0 && currentMaxExp > 0)
            {
                scale = (float)currentExp / currentMaxExp;
            }
            SetScale(scale);
        }

        public void Init()
        {
            _obj = Instantiate(soulContainer, new Vector3(0, 1, 0), Quaternion.identity);
            _obj.transform.SetParent(transform,true);
        }
        public void SetScale(float scale)
        {
            // Uses the first ParticleScaler on this object or its children. If there is none, the
            // call does nothing.
            ParticleScaler ps = gameObject.GetComponentInChildren<ParticleScaler>();
            if (ps != null)
            {
                ps.Scale = scale;
            }
        }
        
        /// <summary>
        /// Both toggles need Init to have run, because _obj is null before that.
        /// </summary>
        public void DisEnabled()
        {
            _obj.SetActive(false);
        }
        public void Enabled()
        {
            _obj.SetActive(true);
        }
    }
}

/*
 * Spawns characters and stage objects into holder objects for the field, bonus, level-up,
 * collection book and stage views. The nine-argument Spown does the shared work: it loads the
 * book, regular or odekake model, instantiates it, parents it, and sets up its TargetController as
 * normal or zombie. Each caller then sets the layer and scale and removes or disables Animators.
 * Enemy and bonus spawns stop at caps and choose a free point with GetSpownPosition. Stage spawns
 * add a NavMeshObstacle, and the two Destroy methods clear their holders.
 */
using UnityEngine;
using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.UI;
using jp.co.Fentatro.CQHandG.MasterData;

namespace jp.co.Fentatro.CQHandG.Game {
	public class ExTargetSpowner : TargetSpowner {

		[SerializeField] protected GameObject StageOdekakeHolder;
		[SerializeField] protected GameObject StageBonusHolder;


		public virtual GameObject LvupStageItemSpown(CQCommon.Game.BaseStageItem item) {
			if(item == null){
				return null;
			}

			GameObject target = Spown(item, gameObject, this.levelUpCharacterSpownPosition.position, true);
			target.SetLayer(SingletonMonoBehaviour<CameraChanger>.Instance.getBaseCamera().gameObject.layer);
			target.transform.localScale = UnityEngine.Vector3.one * 0.25f;
			Destroy(target.GetComponentInChildren<Animator>());

			return target;
		}

		public GameObject Spown(CQCommon.Game.BaseCollectionItem item, GameObject holder, UnityEngine.Vector3 spownPosition, UnityEngine.Vector3 centerPosition, bool isCollected = false, bool useNavMesh = false, bool worldPositionStay = true, bool isOdekake = false, bool inBook = false) {
			if (item == null){
				Debug.LogWarning("cannot spown. collection item is null.");
				return null;
			}

			// When inBook is set, the item must be a CollectionItem, or the cast throws.
			GameObject prefab = inBook ? ((CollectionItem)item).LoadBookObjectModel() : item.LoadModel(isOdekake);

			GameObject clone = Instantiate(prefab, spownPosition, prefab.transform.rotation);

			// With worldPositionStay false, as in the book, the spawn position becomes an offset
			// local to the holder.
			clone.transform.SetParent(holder.transform, worldPositionStay);

			// Without a controller, the clone is returned unconfigured and NavMesh is left off.
			TargetController controller = clone.GetComponent<TargetController>();
			if (controller != null) {
				controller.CollectionItem = item;
				controller.CenterPosition = centerPosition;
				if(isCollected) {
					controller.SetNormal();
				}
				else {
					controller.SetZombie();
				}
				if(useNavMesh) {
					// useNavMesh requires a NavMeshAgent on the root, or this throws.
					clone.GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
				}
			}
			return clone;
		}

		// 敵キャラのスポーン
		public override GameObject EnemySpown () {

			// The enemy cap reuses the small exp item stock limit.
			if (CountEnemy() >= SingletonMonoBehaviour<ExpItemManager>.Instance.smallExpItemStockLimit) {
				return null;
			}

			BaseCollectionItem nextEnemy = SingletonMonoBehaviour<CollectItemManager>.Instance.GetSpownableEnemy();

			Vector3 targetPosition;
			targetPosition = GetSpownPosition(enemySpownPositions);
			// Enemies are uncollected zombies, use the NavMesh, keep their world position and use
			// the odekake model.
			var enemy = Spown(nextEnemy, this.EnemyHolder, targetPosition, this.EnemyHolder.transform.position, false, true, true, true);
			// This is null when no enemy can be spawned.
			if (enemy != null) {
				enemy.tag = "Target";
				enemy.SetLayer(LayerMask.NameToLayer("Enemy"));

				var controller = enemy.GetComponent<TargetController>();
				controller.SetMovable(enemyIsMovable);

				// 親オブジェクトにあるAnimatorは削除
				Destroy(enemy.GetComponentInChildren<Animator>());

				float scale = controller.GetScale();
				enemy.transform.localScale = new Vector3(scale, scale, scale);
			}

			return enemy;
		}

		protected Vector3		GetSpownPosition(List<Transform> positions) {
			// Each candidate is tested with an upward ray from 100 below it over 1000 units. The
			// first candidate with nothing hit is returned, or the last one if every ray hits. An
			// empty list throws here.
			Vector3 pos																= positions[0].position;

			for(int a = 0; a < positions.Count; a++) {
				pos																	= positions[a].position;
				Vector3 top															= new Vector3(pos.x, pos.y-100, pos.z);
				RaycastHit hit;
				if(!Physics.Raycast(top, Vector3.up, out hit, 1000)) {
					break;
				}
			}
			return pos;
		}

		public override GameObject CollectionBookSpown(BaseCollectionItem item, int cnt) {
            // Book entries are laid out along x: cnt 2 gives (-20, 1.5, 0) in holder space.
            Vector3 offset = Vector3.zero + new Vector3(-1*cnt*10, 0, 0);
			offset.y += 1.5f;
			bool isComp = item.IsCompleteItem();
            GameObject chara = Spown(item, this.CollectionField, offset, CharacterHolder.transform.position, isComp, false, false, false, true);
			Destroy(chara.GetComponentInChildren(typeof(Animator)));

			TargetController controller = chara.GetComponent<TargetController>();
			float scale = controller.GetCollectionBookScale();
			chara.transform.localScale = new Vector3(scale, scale, scale);

			var img = chara.GetComponentInChildren<UnityEngine.UI.Image>();
			// The cut-in folder number is the level plus 1 for Route2 or plus 2 for Route3, so
			// level 3 on Route3 loads "Cutin/5". The folder needs at least two sprites because
			// index 1 is used.
			int lv = item.Level;
			if(item.Route == StoryRouteManager.Route.Route2) lv++;
			else if(item.Route == StoryRouteManager.Route.Route3) {
				lv++;
				lv++;
			}
			var sprites = Resources.LoadAll<Sprite>("Cutin/" + lv);
			img.sprite = sprites[1];
			chara.SetLayer(SingletonMonoBehaviour<CQCommon.Game.CameraChanger>.Instance.getBaseCamera().gameObject.layer);
			_bookChara.Add(chara);
			return chara;
		}

		//********************************************************************
		//           ボーナスオブジェクト
		//********************************************************************
		// ボーナスオブジェクトのスポーン
		public override void BonusSpown(BaseCollectionItem item) {
			if(item == null) {
				return;
			}

			// _bonusCount only grows on a spawn, so once it reaches bonusTargetMax, no bonus
			// spawns here.
			if(_bonusCount >= SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.GameSystem.bonusTargetMax) {
				return;
			}

			Vector3 spownPosition = GetSpownPosition(this.bonusSpownPositions);

			var chara = Spown(item, this.BonusCharacterHolder, spownPosition ,this.BonusCharacterHolder.transform.position, false, true, true, true);
			chara.tag = "Target";
			chara.SetLayer(LayerMask.NameToLayer("Enemy"));


			TargetController controller = chara.GetComponent<TargetController>();
			// Bonus characters stay where they spawn.
			controller.SetMovable(false);

			float scale = controller.GetScale();
			chara.transform.localScale = new Vector3(scale, scale, scale);
			this._bonusCount++;
		}

        public GameObject LvupCharacterSpown(StageItem item) {
            if(item == null){
                return null;
            }

			// This matches LvupStageItemSpown except that the scale is 0.3 instead of 0.25.
			GameObject target = Spown(item, gameObject, this.levelUpCharacterSpownPosition.position, true);
			target.SetLayer(SingletonMonoBehaviour<CameraChanger>.Instance.getBaseCamera().gameObject.layer);
			target.transform.localScale = UnityEngine.Vector3.one * 0.3f;
			Destroy(target.GetComponentInChildren<Animator>());

			return target;
        }

		//********************************************************************
		//                          ステージ上のオブジェクト
		//********************************************************************
		public GameObject StageOdekakeSpown(CQCommon.Game.BaseStageItem item) {
			if(item == null){
				return null;
			}

			// 表示位置の取得
			GameObject target = Spown(item, StageOdekakeHolder, StageOdekakeHolder.transform.position, true);
			// Odekake stage objects render on the onigashima camera's layer.
			target.SetLayer(SingletonMonoBehaviour<CameraChanger>.Instance.getOnigashimaCamera().gameObject.layer);
			target.transform.localScale *= stageScale;

			// Animatorの取得
			Animator animator = target.GetComponentInChildren<Animator>();

			// ステージオブジェクトの取得
			TargetController controller = target.GetComponentInChildren<TargetController>();
			controller.SetZombie();

			//　Animatorの無効化
			animator.enabled = false;

			// Each stage object gets a NavMeshObstacle three units on each side, so NavMesh agents
			// route around it.
			NavMeshObstacle obs = target.AddComponent<NavMeshObstacle>();
			obs.size = UnityEngine.Vector3.one * 3;

			return target;
		}

		public GameObject StageBonusSpown(CQCommon.Game.BaseStageItem item) {
			if(item == null){
				return null;
			}

			// 表示位置の取得
			GameObject target = Spown(item, StageBonusHolder, StageBonusHolder.transform.position, true);
			// Bonus stage objects use the bonus camera's layer, and the rest matches
			// StageOdekakeSpown.
			target.SetLayer(SingletonMonoBehaviour<CameraChanger>.Instance.getBonusCamera().gameObject.layer);
			target.transform.localScale *= stageScale;

			// Animatorの取得
			Animator animator = target.GetComponentInChildren<Animator>();

			// ステージオブジェクトの取得
			TargetController controller = target.GetComponentInChildren<TargetController>();
			controller.SetZombie();

			//　Animatorの無効化
			animator.enabled = false;

			NavMeshObstacle obs = target.AddComponent<NavMeshObstacle>();
			obs.size = UnityEngine.Vector3.one * 3;

			return target;
		}

		public void DestroyStageOdekake(){
			// Destroy is deferred to the end of the frame, so childCount stays fixed during the
			// loop and every child is removed.
			for(int a=0; a<StageOdekakeHolder.transform.childCount; a++){
				Destroy(StageOdekakeHolder.transform.GetChild(a).gameObject);
			}
		}

		public void DestroyStageBonus(){
			for(int a=0; a<StageBonusHolder.transform.childCount; a++){
				Destroy(StageBonusHolder.transform.GetChild(a).gameObject);
			}
		}
	}
}

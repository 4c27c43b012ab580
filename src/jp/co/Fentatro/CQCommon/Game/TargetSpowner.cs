/*
 * Creates stage, enemy, bonus and book-figure objects as children of holder objects, and clears
 * them again. Spown holds the shared instantiate-and-parent step, and StageSpown uses it.
 * EnemySpown, BonusSpown and CollectionBookSpown do nothing here and are overridden by a subclass.
 * Update drives EnemySpown on a timer, and Reset empties the enemy and bonus holders and restarts
 * that timer.
 */
using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Spawns the stage, enemies, bonus characters and book figures under their holders.
	/// Enemies come every enemySpownInterval seconds; the game's subclass decides what.
	/// </summary>
	public class TargetSpowner : MonoBehaviour
	{
		[SerializeField] protected Transform levelUpCharacterSpownPosition;
		[SerializeField] protected GameObject enemySpownPositionHolder;
		[SerializeField] protected List<Transform> enemySpownPositions = new List<Transform>();
		[SerializeField] protected GameObject EnemyHolder;
		[SerializeField] protected bool enemyIsMovable = true;
		[SerializeField] protected GameObject CollectionField;
		[SerializeField] protected GameObject CharacterHolder;
		[SerializeField] protected GameObject BonusCharacterHolder;
		[SerializeField] protected GameObject StageHolder;
		[SerializeField] protected List<Transform> bonusSpownPositions = new List<Transform>();
		[SerializeField] protected float stageScale = 1f;
		[SerializeField] protected float enemySpownInterval = 5f;

		protected List<GameObject> _bookChara = new List<GameObject>();
		protected int _bonusCount = 0;

		float timer = 0f;

		/// <summary>
		/// One bonus character per point
		/// </summary>
		public int BonusSpownCount
		{
			get
			{
				return bonusSpownPositions.Count;
			}
		}

		/// <summary>
		/// The timer restarts at 0 and drops any overshoot. With an interval of 5 and a frame that
		/// ends at 5.02, the next spawn comes 5 seconds later, not 4.98.
		/// </summary>
		protected virtual void Update()
		{
			timer += Time.deltaTime;
			if (timer >= enemySpownInterval)
			{
				timer = 0f;
				EnemySpown();
			}
		}

		/// <summary>
		/// The clone starts at position with the prefab's own rotation. With worldPositionStays
		/// true it keeps that world position under holder; with false, the same values become its
		/// local position.
		/// </summary>
		public GameObject Spown(BaseStageItem item, GameObject holder, Vector3 position, bool worldPositionStays)
		{
			GameObject prefab = item.LoadModel();
			GameObject clone = Instantiate(prefab, position, prefab.transform.rotation);
			clone.transform.SetParent(holder.transform, worldPositionStays);
			return clone;
		}

		/// <summary>
		/// Replaces the stage
		/// </summary>
		public GameObject StageSpown(BaseStageItem item)
		{
			// The old stage is destroyed before the new one is made, so only one stage stays under
			// StageHolder once the frame ends.
			DestroyChildren(StageHolder);
			return Spown(item, StageHolder, StageHolder.transform.position, true);
		}

		public void StageClear()
		{
			DestroyChildren(StageHolder);
			// Also hides the characters until CharacterActive shows them again.
			CharacterHolder.SetActive(false);
		}

		public void CharacterActive()
		{
			CharacterHolder.SetActive(true);
		}

		public void EnemyClear()
		{
			DestroyChildren(EnemyHolder);
		}

		/// <summary>
		/// Destroyed children leave at the end of the frame
		/// </summary>
		public int CountEnemy()
		{
			return EnemyHolder.transform.childCount;
		}

		public void BonusClear()
		{
			DestroyChildren(BonusCharacterHolder);
			_bonusCount = 0;
		}

		/// <summary>
		/// A book figure per item, in master data order.
		/// </summary>
		public void CollectionBookLineUp()
		{
			List<BaseCollectionItem> items = SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.Items;
			for (int i = 0; i < items.Count; i++)
			{
				// i is the figure's index, the same index CollectionBook.SelectItem uses to look
				// up the item in the master list.
				CollectionBookSpown(items[i], i);
			}
		}

		public void CollectionBookClear()
		{
			// Only figures that a subclass added to _bookChara are destroyed here.
			foreach (GameObject chara in _bookChara)
			{
				Destroy(chara);
			}
			_bookChara.Clear();
		}

		public void Reset()
		{
			EnemyClear();
			BonusClear();
			timer = 0f;
		}

		public virtual GameObject EnemySpown()
		{
			return null;
		}

		public virtual GameObject CollectionBookSpown(BaseCollectionItem item, int cnt)
		{
			return null;
		}

		public virtual void BonusSpown(BaseCollectionItem item)
		{
		}

		static void DestroyChildren(GameObject holder)
		{
			// Destroy takes effect at the end of the frame, so childCount does not shrink inside
			// this loop and every child is visited.
			for (int i = 0; i < holder.transform.childCount; i++)
			{
				Destroy(holder.transform.GetChild(i).gameObject);
			}
		}
	}
}

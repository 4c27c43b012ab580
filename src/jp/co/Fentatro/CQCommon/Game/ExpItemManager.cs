using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Food stock. Full at start; one small item is added every generateInterval seconds up to
	/// the limit while not suspended.
	/// </summary>
	public class ExpItemManager : SingletonMonoBehaviour<ExpItemManager>
	{
		public int smallExpItemStockLimit = 10;
		public int largeExpItemStockLimit = 3;
		public int smallExp = 15;
		public int largeExp = 60;
		public float generateInterval = 3f;

		public int smallExpItemStock;
		public int largeExpItemStock;

		bool isSuspended = false;
		float timer = 0f;

		void Start()
		{
			StockFullCharge();
		}

		void Update()
		{
			if (isSuspended)
			{
				return;
			}
			if (smallExpItemStock >= smallExpItemStockLimit)
			{
				timer = 0f;
				return;
			}
			timer += Time.deltaTime;
			if (timer >= generateInterval)
			{
				timer -= generateInterval;
				smallExpItemStock++;
			}
		}

		public bool HasPossessionItem(ExpItem.ItemType type)
		{
			return (type == ExpItem.ItemType.Small ? smallExpItemStock : largeExpItemStock) > 0;
		}

		/// <summary>
		/// Takes one item and returns its exp
		/// </summary>
		public int UseItem(ExpItem.ItemType type)
		{
			if (type == ExpItem.ItemType.Small)
			{
				smallExpItemStock--;
				return smallExp;
			}
			largeExpItemStock--;
			return largeExp;
		}

		public void Suspend()
		{
			isSuspended = true;
		}

		public void Resume()
		{
			isSuspended = false;
		}

		public void StockFullCharge()
		{
			smallExpItemStock = smallExpItemStockLimit;
			largeExpItemStock = largeExpItemStockLimit;
		}

		public void Reset()
		{
			smallExpItemStock = 0;
			largeExpItemStock = 0;
		}
	}
}

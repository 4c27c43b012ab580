/*
 * Abstract master row of a collectable item. It supplies the story shown before and after
 * completion, a paged form of the first story, the item's model, its capture path, and the level
 * and route that tie it to a stage.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// A collection item master row
	/// </summary>
	public abstract class BaseCollectionItem
	{
		public abstract string GetBeforeStory();
		public abstract string[] GetPagedBeforeStory();
		public abstract string GetAfterStory();
		public abstract GameObject LoadModel(bool isOdekake);
		public abstract GameObject LoadModel();
		/// <summary>
		/// CollectItemManager spawns only items for which this returns true.
		/// </summary>
		public abstract bool IsCurrentStageItem();
		public abstract bool IsCompleteItem();
		public abstract string GetCapturePath(bool isComplete);

		public abstract int Level { get; set; }
		public abstract StoryRouteManager.Route Route { get; set; }
		public abstract int Exp { get; set; }
		public abstract int Id { get; set; }
		public abstract string Name { get; set; }
	}
}

/*
 * Collection entry built from a master data row. Story text is split into pages on "##", and
 * models and capture paths come from the shared resource manager. Completion is judged from the
 * route's clear state, the clear count and the current level. The override properties read and
 * write the same public fields.
 */
using System;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using UnityEngine;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class CollectionItem : BaseCollectionItem
    {

        public int id;
        public int level;
        public StoryRouteManager.Route route;
        public string resourcePath;
        public string name;
        public string beforeStory;
        public string afterStory;
        public int exp;
        public string odekakeResourcePath;
        public string bookObjectPath;

        public CollectionItem(Entity_CollectionItem.Param item)
        {
            this.id = item.Id;
            this.level = item.Level;
            // The integer is cast to the enum with no range check, so an unknown number is kept as
            // it is.
            this.route = (StoryRouteManager.Route)item.Route;
            this.resourcePath = item.ResourcePath;
            this.name = item.Name;
            this.beforeStory = item.BeforeStory;
            this.afterStory = item.AfterStory;
            this.exp = item.Exp;
            this.odekakeResourcePath = item.OdekakeResourcePath;
            this.bookObjectPath = item.BookObjectPath;
        }

        
        static readonly string PageDelimiter = "##";

        public override string GetBeforeStory()
        {
            string[] stories = GetPagedBeforeStory();
            // Pages are joined again with newlines, so "A##B" reads as two lines.
            return string.Join("\n", stories);
        }

        public override string[] GetPagedBeforeStory()
        {
            // Empty pages are dropped; for example, "A####B##" gives A and B. A null beforeStory
            // throws.
            return beforeStory.Split(new string[] { PageDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        }

        public override string GetAfterStory()
        {
            string[] stories = GetPagedAfterStory();
            return string.Join("\n", stories);
        }
        
        public virtual string[] GetPagedAfterStory()
        {
            return afterStory.Split(new string[] { PageDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        }

        public override GameObject LoadModel(bool isOdekake)
        {
            // The odekakeResourcePath is used only when isOdekake is set and the path is not
            // empty; otherwise resourcePath is loaded.
            if (isOdekake && !string.IsNullOrEmpty(odekakeResourcePath))
            { 
                return SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.LoadCharacter(odekakeResourcePath);
            }
            return SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.LoadCharacter(resourcePath);
        }

        public GameObject LoadBookObjectModel()
        {
            return SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.LoadResourceObject(bookObjectPath);
        }

        /// <summary>
        /// True only when both level and route equal the current ones.
        /// </summary>
        public override bool IsCurrentStageItem()
        {
            return level == SingletonMonoBehaviour<GameLevelManager>.Instance.Level &&
                route == SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
        }

        public override bool IsCompleteItem()
        {
            // A cleared route makes the item complete. Normal route items also count after any
            // clear, or once the current level is past theirs; for example, a level 2 item counts
            // at level 3. Items on other routes that are not cleared are never complete.
            if (SingletonMonoBehaviour<StoryRouteManager>.Instance.IsClear(route))
            {
                return true;
            }
            else if (route == StoryRouteManager.Route.Normal)
            {
                if (SingletonMonoBehaviour<StoryRouteManager>.Instance.clearCount > 0)
                {
                    return true;
                }
                else if (level < SingletonMonoBehaviour<GameLevelManager>.Instance.Level)
                {
                    return true;
                }
            }

            return false;
        }

        public override string GetCapturePath(bool isComplete)
		{
            return isComplete ? SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.GetCompleteCollectionItemCapturePath(id) : SingletonMonoBehaviour<SingletonInitializer>.Instance.ResourceManager.GetNotCompleteCollectionItemCapturePath(id);
        }

        public override GameObject LoadModel()
        {
           // This overload always returns null; models load through LoadModel(bool).
           return null;
        }

        /// <summary>
        /// The properties read and write the public fields directly, so a change through either is
        /// seen by both.
        /// </summary>
        public override int Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        public override StoryRouteManager.Route Route
        {
            get 
            {
                return route;
            }
            set 
            {
                route = value;
            }
        }

        public override int Exp
        {
            get
            {
                return exp;
            }
            set
            {
                exp = value;
            }
        }

        public override int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}

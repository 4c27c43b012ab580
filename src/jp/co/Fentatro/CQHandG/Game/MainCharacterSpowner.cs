/*
 * Shows at most one of three scene characters, normal, dirt or blood, chosen by the current level
 * and story route. Each spawn first hides all three. Levels 1–6 show the normal character with a
 * motion pattern for each pair of levels, level 7 shows dirt, and level 8 depends on the route.
 * The overload without arguments reads the stored route; the other accepts a route that has not
 * been stored yet.
 */
using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;


namespace jp.co.Fentatro.CQHandG.Game
{
    public class MainCharacterSpowner : MonoBehaviour
    {

		[SerializeField]
		GameObject normal;
        [SerializeField]
        GameObject dirt;
		[SerializeField]
		GameObject blood;


        void Start()
        {
            // Spawns the character on scene start using the stored route.
            SpownCharacter();
        }

        public void SpownCharacter()
        {

			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
			SpownCharacter(route);
        }

		public void SpownCharacter(StoryRouteManager.Route route)
		{
			AllCharacterHidden ();

			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;

			// Levels outside 1–8 leave every character hidden.
			switch(level)
			{
			case 1:
			case 2:
				SpownNormal (CharaKigurumiNormal.MortionPattern.Handout);
				break;
			case 3:
			case 4:
				SpownNormal (CharaKigurumiNormal.MortionPattern.LetGoR);
				break;
			case 5:
			case 6:
				SpownNormal (CharaKigurumiNormal.MortionPattern.LetGoL);
				break;
			case 7:
				SpownDirt();
				break;

			case 8:
				switch (route)
				{
				case StoryRouteManager.Route.Route1:
					SpownDirt();
					break;
				// Route2 at level 8 leaves all three characters hidden.
				case StoryRouteManager.Route.Route2:

					break;
				case StoryRouteManager.Route.Route3:
					SpownBlood();
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Each object is optional; a missing one is skipped.
		/// </summary>
		public void AllCharacterHidden()
		{
			if (normal != null)
			{
				normal.SetActive(false);
			}
			if (dirt != null)
			{
				dirt.SetActive(false);
			}
			if (blood != null)
			{
				blood.SetActive(false);
			}
		}

		public void SpownNormal(CharaKigurumiNormal.MortionPattern pattern)
		{
			if(normal != null)
			{
				normal.SetActive(true);
			}

			normal.GetComponent<CharaKigurumiNormal> ().SetMortionPattern (pattern);
		}

        public void SpownDirt()
        {
            if(dirt != null)
            {
                dirt.SetActive(true);
            }
        }

		public void SpownBlood()
		{
			if(blood != null)
			{
				blood.SetActive(true);
			}
		}

    }
}

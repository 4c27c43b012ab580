namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Hands out the game's resource manager, which sits on this object.
	/// </summary>
	public class SingletonInitializer : SingletonMonoBehaviour<SingletonInitializer>
	{
		public IResourceManager ResourceManager
		{
			get
			{
				return GetComponent<IResourceManager>();
			}
		}
	}
}

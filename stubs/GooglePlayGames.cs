// Stand-in for Google Play Games (GooglePlayGames): the player signs in through Social.localUser as
// a local player; signing out ends that.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static PlayGamesPlatform Activate() => Instance;
		public void SignOut()
		{
			UnityEngine.Social.localUser.authenticated = false;
		}
	}
}

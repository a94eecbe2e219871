// Stand-in for the Google Play plug-in (SA.Common.Pattern.Singleton, GooglePlayConnection, GooglePlayManager): state and prints, no sign-in.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		/// <summary>The one in the scene, or a new one kept across scenes.</summary>
		public static T Instance
		{
			get
			{
				if (instance == null) instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(instance);
				}
				return instance;
			}
		}
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;

	public void Connect() { State = GPConnectionState.STATE_CONNECTED; Debug.Log("Google Play: connected"); }
	public void Disconnect() { State = GPConnectionState.STATE_DISCONNECTED; Debug.Log("Google Play: disconnected"); }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
	public void ShowAchievementsUI() { Debug.Log("Google Play: achievements"); }
	public void ShowLeaderBoardsUI() { Debug.Log("Google Play: leaderboards"); }
}

/*
 * Records why the app was launched, once the player's login first succeeds, and logs analytics
 * when the launch came from a local or remote notification. Awake takes the player from the game
 * context, Start subscribes to its login event, and the handler unsubscribes, then reads the
 * platform launch reason and dispatches it. Only Direct and the two notification reasons are
 * stored; every other reason leaves LaunchReason empty.
 */
using UnityEngine;

public class LaunchReasonTracker : PersistentGenericSingleton<LaunchReasonTracker>
{
	private string launchReason = string.Empty;

	private Player player;

	public string LaunchReason
	{
		get
		{
			return launchReason;
		}
	}

	public bool IsLaunchByNotification
	{
		get
		{
			string launchReason = LaunchReasonWrapper.GetLaunchReason();
			// Queries the wrapper fresh on each call rather than reading the stored field, so it
			// does not depend on login having happened.
			return launchReason == "LocalNotification" || launchReason == "RemoteNotification";
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Game game = GameContext.Game;
		if (game != null)
		{
			player = game.Player;
		}
	}

	protected void Start()
	{
		// If no game existed at Awake, nothing is subscribed and LaunchReason stays empty.
		if (player != null)
		{
			player.LoginSucceeded += Player_LoginSucceeded;
		}
	}

	protected void OnApplicationLaunch(string launchReason)
	{
		if (launchReason != null)
		{
			switch (launchReason)
			{
			case "Direct":
				OnApplicationLaunchReasonDirect(launchReason);
				break;
			case "ProtocolHandler":
				break;
			case "AnotherApp":
				break;
			case "LocalNotification":
				OnApplicationLaunchReasonLocalNotification(launchReason);
				break;
			case "RemoteNotification":
				OnApllicationLaunchReasonRemoteNotification(launchReason);
				break;
			case "AnnotationKey":
				break;
			case "LocationEvent":
				break;
			case "Newsstand":
				break;
			}
		}
	}

	private void OnApplicationLaunchReasonDirect(string str)
	{
		launchReason = str;
	}

	private void OnApplicationLaunchReasonLocalNotification(string str)
	{
		launchReason = str;
		AnalyticLogger.LogLocalNotificationReceive(str);
	}

	private void OnApllicationLaunchReasonRemoteNotification(string str)
	{
		launchReason = str;
		AnalyticLogger.LogRemoteNotificationReceive(str);
	}

	private void OnReceiveLocalNotification(string str)
	{
		launchReason = str;
		AnalyticLogger.LogLocalNotificationReceive(str);
	}

	private void OnReceiveRemoteNotification(string str)
	{
		launchReason = str;
		AnalyticLogger.LogRemoteNotificationReceive(str);
	}

	protected void Player_LoginSucceeded(LoginEventArgs obj)
	{
		// Unsubscribing first makes the handler run only once, even if login succeeds again.
		player.LoginSucceeded -= Player_LoginSucceeded;
		OnApplicationLaunch(LaunchReasonWrapper.GetLaunchReason());
	}
}

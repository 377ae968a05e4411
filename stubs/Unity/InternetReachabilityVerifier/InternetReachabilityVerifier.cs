// Stand-in for the Internet Reachability Verifier plug-in: NetVerified while a TCP connect to a set host:port
// succeeds, Offline when not; checked every five seconds in the background, reported on the main thread.
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
	public enum Status { Offline, PendingVerification, Error, Mismatch, NetVerified }

	/// <summary>Where the check connects.</summary>
	public static string CheckHost = "127.0.0.1";
	public static int CheckPort = 7001;

	static InternetReachabilityVerifier instance;

	public Action<Status> statusChangedDelegate;

	Status status = Status.PendingVerification;
	Task<bool> check;
	float nextCheck;

	/// <summary>The scene's verifier; one is created when the scene has none.</summary>
	public static InternetReachabilityVerifier Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("InternetReachabilityVerifier").AddComponent<InternetReachabilityVerifier>();
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	void Update()
	{
		if (check == null)
		{
			if (Time.realtimeSinceStartup < nextCheck)
				return;
			string host = CheckHost;
			int port = CheckPort;
			check = Task.Run(() =>
			{
				try
				{
					using (TcpClient client = new TcpClient())
						return client.ConnectAsync(host, port).Wait(3000) && client.Connected;
				}
				catch (Exception)
				{
					return false;
				}
			});
			// The first answer comes in the first frame, before the game's login has finished (a verification is quicker
			// than a login); later checks run in the background.
			if (status != Status.PendingVerification)
				return;
			check.Wait();
		}
		if (!check.IsCompleted)
			return;
		Status result = check.Result ? Status.NetVerified : Status.Offline;
		check = null;
		nextCheck = Time.realtimeSinceStartup + 5f;
		if (result != status)
		{
			status = result;
			if (statusChangedDelegate != null)
				statusChangedDelegate(status);
		}
	}
}

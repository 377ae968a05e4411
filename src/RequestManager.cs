/*
 * Carries the game's server traffic over one TCP connection owned by a single persistent
 * component. Send connects on demand, tags each request with a new id, writes it and parks the
 * caller's Response in m_Pending; Update, on the main thread, matches each reply by id, fills that
 * Response and so ends Send's wait. Pushed events go to the one handler registered with On for
 * their name. Every failure (no connection, write error, timeout, closed connection) fills the
 * Response with code 500 and an errorMessage, so a caller runs the coroutine to its end and reads
 * the Response either way.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SimpleJson;
using UnityEngine;

// The connection to the game server: TCP, one JSON object a line. A request {"id","route","data"} is
// answered by {"id","code","message"}; the server also pushes {"event","data"} lines. A reader thread
// queues the lines and Update hands them out on the main thread.
public class RequestManager : MonoBehaviour
{
	// Seconds of wall-clock time (the network does not follow the frame clock).
	private const double RequestTimeout = 10;

	/// <summary>
	/// The live instance: set by Awake or by the getter, and cleared in OnDestroy of that same
	/// instance.
	/// </summary>
	private static RequestManager m_Instance;

	public static RequestManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				// AddComponent runs Awake at once, which finds m_Instance still null, takes this
				// component and marks it to survive scene loads before the getter stores it again.
				m_Instance = new GameObject("Request Manager").AddComponent<RequestManager>();
			}
			return m_Instance;
		}
	}

	// Set while a Facebook sign-up has the app in the background, so the pause does not drop the session.
	public bool fbIsSigningUp;

	/// <summary>
	/// The current connection, null when there is none; Update also compares each queued line's
	/// client against it to tell current lines from those of an older connection.
	/// </summary>
	private TcpClient m_Client;
	private NetworkStream m_Stream;
	/// <summary>
	/// True while a Connect coroutine is waiting for its socket, so a second caller waits for that
	/// attempt instead of opening another socket.
	/// </summary>
	private bool m_Connecting;
	/// <summary>
	/// Set only by ConnectionClosed and cleared only by a successful Connect.
	/// </summary>
	private bool m_ConnectionLost;
	/// <summary>
	/// Incremented before use, so the first request gets id 1; it is not reset on reconnect, so ids
	/// keep rising across connections.
	/// </summary>
	private int m_LastId;
	// Lines read by the reader thread; a null marks the end of the connection it read from.
	private readonly ConcurrentQueue<KeyValuePair<TcpClient, string>> m_Incoming = new ConcurrentQueue<KeyValuePair<TcpClient, string>>();
	/// <summary>
	/// Requests written and not yet answered, by id; used only on the main thread, and taking an id
	/// out of it is what ends Send's wait.
	/// </summary>
	private readonly Dictionary<int, Response> m_Pending = new Dictionary<int, Response>();
	/// <summary>
	/// One handler per event name; a push whose name has no entry is dropped.
	/// </summary>
	private readonly Dictionary<string, Action<JSONNode>> m_Handlers = new Dictionary<string, Action<JSONNode>>();

	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
		}
		// Only the instance held in m_Instance survives scene loads; any other copy is left as an
		// ordinary object.
		if (m_Instance == this)
		{
			DontDestroyOnLoad(gameObject);
		}
	}

	void Update()
	{
		KeyValuePair<TcpClient, string> item;
		// Drains every line queued since the last frame, in the order the reader thread queued
		// them.
		while (m_Incoming.TryDequeue(out item))
		{
			// Skips lines from a connection that is no longer current, so the end marker of a
			// released or replaced connection can't close the new one or set m_ConnectionLost.
			if (item.Key != m_Client)
			{
				continue;
			}
			if (item.Value == null)
			{
				// The reader thread has ended: the pending requests fail and the connection counts
				// as lost; any later items still carry the old client and are skipped by the check
				// above.
				ConnectionClosed();
				continue;
			}

			JSONNode node = JSON.Parse(item.Value);
			// A push is told from a reply by its "event" key.
			if (node.ContainsKey("event"))
			{
				Action<JSONNode> handler;
				if (m_Handlers.TryGetValue(node["event"].Value, out handler))
				{
					handler(node["data"]);
				}
				continue;
			}

			Response response;
			int id = node["id"].AsInt;
			// A reply whose id is no longer pending, for example one that arrives after its
			// request timed out, is ignored.
			if (m_Pending.TryGetValue(id, out response))
			{
				// Taking the id out is what lets Send's loop end the next time it resumes, and by
				// then the Response is already filled.
				m_Pending.Remove(id);
				response.Code = node["code"].AsInt;
				response.Message = node["message"];
			}
		}
	}

	void OnDestroy()
	{
		// Only the live instance releases, so destroying a duplicate leaves the shared connection
		// open.
		if (m_Instance == this)
		{
			Release();
			m_Instance = null;
		}
	}

	// Registers the handler of a server push; a later registration of the same event replaces it,
	// so a re-init does not handle each push twice.
	public void On(string eventName, Action<JSONNode> handler)
	{
		m_Handlers[eventName] = handler;
	}

	// Sends a request and waits for its reply, connecting first when there is no connection.
	public IEnumerator Send(string route, JSONNode data, Response response)
	{
		// With no connection, Connect runs first, or waits for an attempt already in progress.
		if (m_Client == null)
		{
			yield return Connect();
			// Still null means the connection attempt failed or timed out.
			if (m_Client == null)
			{
				Fail(response, "no connection to the server");
				yield break;
			}
		}

		int id = ++m_LastId;
		JSONClass request = new JSONClass();
		request.Add("id", id);
		request.Add("route", route);
		request.Add("data", data);
		// The trailing newline ends the message, as the server reads one JSON object per line.
		byte[] bytes = Encoding.UTF8.GetBytes(request.ToString() + "\n");
		// Registered before writing, so if the write fails, Release (through ConnectionClosed)
		// answers this Response with 500 as well; registered after the write, it would be left
		// unanswered.
		m_Pending[id] = response;
		try
		{
			// A synchronous write on the main thread.
			m_Stream.Write(bytes, 0, bytes.Length);
		}
		catch (Exception)
		{
			// A failed write drops the whole connection; this request's Response already holds
			// code 500 with "connection closed".
			ConnectionClosed();
			yield break;
		}

		// Timed on wall-clock time; with RequestTimeout 10, a reply arriving after 10.5 s finds
		// its id gone and Update ignores it.
		DateTime start = DateTime.UtcNow;
		// Update removes the id on a reply and Release clears every id, so either one ends this
		// loop.
		while (m_Pending.ContainsKey(id))
		{
			if ((DateTime.UtcNow - start).TotalSeconds > RequestTimeout)
			{
				m_Pending.Remove(id);
				Fail(response, "timeout");
				yield break;
			}
			yield return null;
		}
	}

	private IEnumerator Connect()
	{
		// A second caller only waits for the running attempt to end; it then reads m_Client to
		// learn the outcome.
		if (m_Connecting)
		{
			while (m_Connecting)
			{
				yield return null;
			}
			yield break;
		}

		m_Connecting = true;
		AoLEnvironment settings = GameManager.Instance.gameSettings;
		TcpClient client = new TcpClient();
		System.Threading.Tasks.Task connect = client.ConnectAsync(settings.masterServerAddress, settings.masterServerPort);
		DateTime start = DateTime.UtcNow;
		// Polls once a frame for at most RequestTimeout seconds.
		while (!connect.IsCompleted && (DateTime.UtcNow - start).TotalSeconds < RequestTimeout)
		{
			yield return null;
		}

		// Only a connect that finished successfully counts; a faulted attempt, or one still
		// running after the timeout, is closed and m_Client stays null.
		if (connect.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
		{
			m_Client = client;
			m_Stream = client.GetStream();
			m_ConnectionLost = false;
			// The reader thread is given this client so every line it queues carries it; as a
			// background thread it does not keep the process alive.
			Thread reader = new Thread(() => ReadLines(client));
			reader.IsBackground = true;
			reader.Start();
		}
		else
		{
			client.Close();
		}
		m_Connecting = false;
	}

	// Runs on the reader thread until the connection ends.
	private void ReadLines(TcpClient client)
	{
		try
		{
			StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
			string line;
			// ReadLine returns null when the server closes the stream; an exception, for instance
			// after Release closes the socket, also ends the loop and is swallowed.
			while ((line = reader.ReadLine()) != null)
			{
				m_Incoming.Enqueue(new KeyValuePair<TcpClient, string>(client, line));
			}
		}
		catch (Exception)
		{
		}
		// The end marker is queued however the loop ended, tagged with this client so Update can
		// tell whether it still concerns the current connection.
		m_Incoming.Enqueue(new KeyValuePair<TcpClient, string>(client, null));
	}

	private void ConnectionClosed()
	{
		Release();
		m_ConnectionLost = true;
	}

	private static void Fail(Response response, string message)
	{
		// The Response gets code 500 and a message object of the form {"errorMessage": message}.
		response.Code = 500;
		response.Message = new JSONClass();
		response.Message.Add("errorMessage", message);
	}

	// Closes the connection; the requests still waiting are answered with 500.
	public void Release()
	{
		if (m_Client != null)
		{
			// Closing the socket also ends the reader thread; its end marker is then skipped by
			// Update because m_Client is null, so Release alone leaves CheckForServerHeartbeat
			// true.
			m_Client.Close();
			m_Client = null;
			m_Stream = null;
		}
		// Each waiting Send finds its id gone after the Clear below and ends with this 500 reply.
		foreach (Response response in m_Pending.Values)
		{
			Fail(response, "connection closed");
		}
		// Cleared after the loop, as the dictionary can't be changed while it is enumerated.
		m_Pending.Clear();
	}

	// Connects when there is no connection, notes the server's address and calls back.
	public void CheckConnectionToMasterServer(Action onFail, Action onSuccess)
	{
		StartCoroutine(ICheckConnectionToMasterServer(onFail, onSuccess));
	}

	private IEnumerator ICheckConnectionToMasterServer(Action onFail, Action onSuccess)
	{
		// An existing connection counts as success at once, with no new attempt.
		if (m_Client == null)
		{
			yield return Connect();
		}
		if (m_Client != null)
		{
			// The address is recorded only when a connection exists after the attempt.
			GameManager.serverIp = GameManager.Instance.gameSettings.masterServerAddress;
			if (onSuccess != null)
			{
				onSuccess();
			}
		}
		else if (onFail != null)
		{
			onFail();
		}
	}

	// False once the server has closed the connection (not after Release), until a new connection is made.
	public bool CheckForServerHeartbeat()
	{
		return !m_ConnectionLost;
	}

	// Builds a request's data from key, value pairs.
	private static JSONClass Data(params object[] keysAndValues)
	{
		JSONClass data = new JSONClass();
		// Keys sit at even indexes with their values right after them, so the count must be even;
		// Data("tier", 2u, "amount", 5) gives {"tier": 2, "amount": 5}.
		for (int i = 0; i < keysAndValues.Length; i += 2)
		{
			object value = keysAndValues[i + 1];
			JSONNode node = value as JSONNode;
			// Strings and bools are converted first; a JSONNode is kept as given; any other value,
			// such as int or uint, goes through Convert.ToInt64, so a null value is sent as 0.
			if (value is string)
			{
				node = (string)value;
			}
			else if (value is bool)
			{
				node = (bool)value;
			}
			else if (node == null)
			{
				node = Convert.ToInt64(value);
			}
			data.Add((string)keysAndValues[i], node);
		}
		return data;
	}

	#region Routes

	/// <summary>
	/// Each route method only builds Send's iterator; nothing is sent until the caller runs it, for
	/// example with StartCoroutine or yield return, and the Response is ready once it has finished.
	/// </summary>
	public IEnumerator AddSkillPoints(JSONClass skillPoints, Response response) { return Send("addSkillPoints", Data("skillPoints", skillPoints), response); }
	public IEnumerator AlliancePlayerManagement(string action, int allianceId, Response response) { return Send("alliancePlayerManagement", Data("action", action, "allianceId", allianceId), response); }
	public IEnumerator BlockUser(int userId, Response response) { return Send("blockUser", Data("userId", userId), response); }
	public IEnumerator ChangePlayerAvatar(int avatarType, Response response) { return Send("changePlayerAvatar", Data("avatarType", avatarType), response); }
	public IEnumerator ChangePushNotificationSettings(Response response, JSONClass settings) { return Send("changePushNotificationSettings", Data("settings", settings), response); }
	public IEnumerator CheckAllianceAcronym(string acronym, Response response) { return Send("checkAllianceAcronym", Data("acronym", acronym), response); }
	public IEnumerator CheckAllianceName(string name, Response response) { return Send("checkAllianceName", Data("name", name), response); }
	public IEnumerator ChooseFacebookLinkAccount(Response response, string account) { return Send("chooseFacebookLinkAccount", Data("account", account), response); }
	public IEnumerator ChooseGooglePlayLinkAccount(Response response, string account) { return Send("chooseGooglePlayLinkAccount", Data("account", account), response); }
	public IEnumerator CollectDailyReward(Response response, bool videoAd, bool facebookLike, bool autoClose) { return Send("collectDailyReward", Data("videoAd", videoAd, "facebookLike", facebookLike, "autoClose", autoClose), response); }
	/// <summary>
	/// Routes without parameters pass null as the data.
	/// </summary>
	public IEnumerator CollectSecretGift(Response response) { return Send("collectSecretGift", null, response); }
	public IEnumerator CreateAlliance(string name, string acronym, Response response) { return Send("createAlliance", Data("name", name, "acronym", acronym), response); }
	public IEnumerator CreateNewAccount(string email, string password, Response response) { return Send("createNewAccount", Data("email", email, "password", password), response); }
	public IEnumerator DeleteBookmark(int slot, Response response) { return Send("deleteBookmark", Data("slot", slot), response); }
	public IEnumerator DisconnectFacebookAccount(Response response) { return Send("disconnectFacebookAccount", null, response); }
	public IEnumerator DisconnectGooglePlayAccount(Response response) { return Send("disconnectGooglePlayAccount", null, response); }
	public IEnumerator EquipEquipment(Response response, int equipmentType, int slotId) { return Send("equipEquipment", Data("equipmentType", equipmentType, "slotId", slotId), response); }
	public IEnumerator ForgotAccountPassword(string account, Response response) { return Send("forgotAccountPassword", Data("account", account), response); }
	public IEnumerator GetCompletedQuests(Response response) { return Send("getCompletedQuests", null, response); }
	public IEnumerator GetFrequentlyAskedQuestions(Response response) { return Send("getFrequentlyAskedQuestions", null, response); }
	public IEnumerator HireKnight(uint knightId, Response response) { return Send("hireKnight", Data("knightId", knightId), response); }
	public IEnumerator InstantResearh(int researchType, int level, int realTime, int goldCost, Response response) { return Send("instantResearh", Data("researchType", researchType, "level", level, "realTime", realTime, "goldCost", goldCost), response); }
	public IEnumerator KickAllianceMember(int userId, Response response) { return Send("kickAllianceMember", Data("userId", userId), response); }
	public IEnumerator LeaveAlliance(Response response) { return Send("leaveAlliance", null, response); }
	public IEnumerator LinkFacebookAccount(Response response, string userId, string token) { return Send("linkFacebookAccount", Data("userId", userId, "token", token), response); }
	public IEnumerator LinkGooglePlayAccount(Response response, string userId, string token) { return Send("linkGooglePlayAccount", Data("userId", userId, "token", token), response); }
	public IEnumerator LogEnterStore(Response response) { return Send("logEnterStore", null, response); }
	public IEnumerator LogMoreDetailsStorePack(Response response, string externalId) { return Send("logMoreDetailsStorePack", Data("externalId", externalId), response); }
	public IEnumerator LogOnboardingStep(int step, int type, bool skip, Response response) { return Send("logOnboardingStep", Data("step", step, "type", type, "skip", skip), response); }
	public IEnumerator LogOutAccount(Response response) { return Send("logOutAccount", null, response); }
	public IEnumerator LogTutorialStep(int step, string type, bool skip, Response response) { return Send("logTutorialStep", Data("step", step, "type", type, "skip", skip), response); }
	public IEnumerator RequestAllianceMembers(Response response) { return Send("requestAllianceMembers", null, response); }
	public IEnumerator RequestGetAlliance(Response response) { return Send("requestGetAlliance", null, response); }
	public IEnumerator RequestGetJoinAlliances(Response response) { return Send("requestGetJoinAlliances", null, response); }
	public IEnumerator RequestGetJoinAlliancesByName(string name, Response response) { return Send("requestGetJoinAlliancesByName", Data("name", name), response); }
	public IEnumerator RequestJoinAlliance(int allianceId, Response response) { return Send("requestJoinAlliance", Data("allianceId", allianceId), response); }
	/// <summary>
	/// The same route as the overload above, keyed by acronym instead of allianceId.
	/// </summary>
	public IEnumerator RequestJoinAlliance(string acronym, Response response) { return Send("requestJoinAlliance", Data("acronym", acronym), response); }
	public IEnumerator RequestPlayersByPower(Response response) { return Send("requestPlayersByPower", null, response); }
	public IEnumerator Research(int researchType, int level, Response response) { return Send("research", Data("researchType", researchType, "level", level), response); }
	public IEnumerator SaveBookmark(Response response, int coordinates, int avatar, string name, int slot) { return Send("saveBookmark", Data("coordinates", coordinates, "avatar", avatar, "name", name, "slot", slot), response); }
	public IEnumerator SaveHeroPreset(Response response, string presetType, string presetName, int presetSlot, JSONClass skillPreset, JSONClass equipmentPreset) { return Send("saveHeroPreset", Data("presetType", presetType, "presetName", presetName, "presetSlot", presetSlot, "skillPreset", skillPreset, "equipmentPreset", equipmentPreset), response); }
	public IEnumerator SaveMarchPreset(Response response, string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive) { return Send("saveMarchPreset", Data("presetType", presetType, "presetName", presetName, "presetSlot", presetSlot, "marchPreset", marchPreset, "lordActive", lordActive), response); }
	public IEnumerator SendVideoAdWatchedSuccesseful(Response response, string speedupType) { return Send("sendVideoAdWatchedSuccesseful", Data("speedupType", speedupType), response); }
	public IEnumerator SetAllianceUserRank(int userId, int rank, Response response) { return Send("setAllianceUserRank", Data("userId", userId, "rank", rank), response); }
	public IEnumerator SetCountryCode(string code, Response response, bool isAlliance) { return Send("setCountryCode", Data("code", code, "isAlliance", isAlliance), response); }
	public IEnumerator SetFBReferrer(JSONNode referrer, Response response) { return Send("setFBReferrer", Data("referrer", referrer), response); }
	public IEnumerator SetUserName(string name, Response response) { return Send("setUserName", Data("name", name), response); }
	public IEnumerator StartHeal(Response response, JSONClass troops, bool instantHeal) { return Send("startHeal", Data("troops", troops, "instantHeal", instantHeal), response); }
	/// <summary>
	/// The march object is sent as the data itself, not wrapped under a key; Login and StartRally
	/// do the same.
	/// </summary>
	public IEnumerator StartMarch(JSONClass march, Response response) { return Send("startMarch", march, response); }
	public IEnumerator SubscribeOnMapZone(JSONArray cells, Response response, bool isFirstSubscribe) { return Send("subscribeOnMapZone", Data("cells", cells, "isFirstSubscribe", isFirstSubscribe), response); }
	public IEnumerator SwitchGooglePlayAccount(Response response) { return Send("switchGooglePlayAccount", null, response); }
	public IEnumerator Train(uint tier, uint type, uint amount, Response response) { return Send("train", Data("tier", tier, "type", type, "amount", amount), response); }
	public IEnumerator UnblockUser(int userId, Response response) { return Send("unblockUser", Data("userId", userId), response); }
	public IEnumerator UnequipEquipment(Response response, int equipmentType, int slotId) { return Send("unequipEquipment", Data("equipmentType", equipmentType, "slotId", slotId), response); }
	public IEnumerator UnsubscribeOnMapZone(JSONArray cells, Response response, bool isLastUnsubscribe) { return Send("unsubscribeOnMapZone", Data("cells", cells, "isLastUnsubscribe", isLastUnsubscribe), response); }
	public IEnumerator UpgradeEquipment(Response response, int equipmentType) { return Send("upgradeEquipment", Data("equipmentType", equipmentType), response); }
	public IEnumerator UseItemEquipHeroPreset(Response response, ItemEquipHeroPreset item, int slot) { return Send("useItemEquipHeroPreset", Data("itemId", item.Id, "slot", slot), response); }
	public IEnumerator UseItemResetHeroPreset(Response response, ItemResetHeroPreset item, int slot) { return Send("useItemResetHeroPreset", Data("itemId", item.Id, "slot", slot), response); }
	public IEnumerator UseItemResetMarchPreset(Response response, ItemResetMarchPreset item, int slot) { return Send("useItemResetMarchPreset", Data("itemId", item.Id, "slot", slot), response); }
	public IEnumerator ValidateFacebookTransaction(string paymentId, Response response) { return Send("validateFacebookTransaction", Data("paymentId", paymentId), response); }

	#endregion

	#region Routes of the login, chat, rallies, help requests, quests and leaderboards

	public IEnumerator Login(JSONClass login, Response response) { return Send("login", login, response); }
	public IEnumerator JoinChannel(string channel, Response response) { return Send("joinChannel", Data("channel", channel), response); }
	public IEnumerator LeaveChannel(string channel, Response response) { return Send("leaveChannel", Data("channel", channel), response); }
	public IEnumerator AllianceMemberManagement(string action, int userId, Response response) { return Send("allianceMemberManagement", Data("action", action, "userId", userId), response); }
	public IEnumerator StartRally(JSONClass rally, Response response) { return Send("startRally", rally, response); }
	public IEnumerator RequestHelp(string type, Response response) { return Send("requestHelp", Data("type", type), response); }
	public IEnumerator UseFreeSpeedUp(string type, Response response) { return Send("useFreeSpeedUp", Data("type", type), response); }
	public IEnumerator CollectCityQuest(int questId, Response response) { return Send("collectCityQuest", Data("questId", questId), response); }
	/// <summary>
	/// The forWho value goes out under the key "for".
	/// </summary>
	public IEnumerator GetLeaderboard(string type, string forWho, Response response) { return Send("getLeaderboard", Data("type", type, "for", forWho), response); }
	public IEnumerator GetLeaderboardsLeaders(Response response) { return Send("getLeaderboardsLeaders", null, response); }

	#endregion
}

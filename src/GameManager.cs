/*
 * Runs the client's life cycle as a Unity component. Awake records the first instance as the
 * static singleton and makes sure a bundle manager exists. Start hooks reachability changes,
 * blocks input, caches the city tiles, starts InitGame and keeps the city view hidden until both
 * background textures come out of an asset bundle. Pause, resume, reachability changes and a
 * closed socket each lead back into InitGame, usually after releasing the request manager or
 * showing the no-connection modal. Update runs at most one task per frame from a lock-guarded
 * queue and polls the heartbeat and master server on fixed frame counts. ResetData empties tiles,
 * researches, queued tasks, lists and progress flags so the next InitGame starts clean, and the
 * static events let views refresh when data changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Edelweiss.Coroutine;
using I2.Loc;
using UnityEngine;
using Debug = UnityEngine.Debug;


public partial class GameManager : MonoBehaviour {
    // game server request manager
    private RequestManager m_RequestManager;
    /// <summary>
    /// Cached from Game.Instance in Awake, but only by the instance that becomes the singleton;
    /// ResetData resets researches and lists through it.
    /// </summary>
    private Game m_GameInstance;

    // per game flags
    private bool onHelpRequest = false;

    // camera view
    private UIPanel cityView;

    // walls
    private UIWidget walls;

    // avoid remote update spamming
    public static DateTime dateForDailyQuestsRefresh;
    public static DateTime dateForAllianceQuestsRefresh;
    public static DateTime dateForVipQuestsRefresh;
    public static DateTime eventFinishDate;

    public static UIPanel activeView;
    /// <summary>
    /// Filled from the city view in Start. ResetData walks it and empties each non-null tile, so it
    /// has to be set before ResetData runs.
    /// </summary>
    public static GameObject[] cityTiles;
    /// <summary>
    /// Taken from the city view in Start, then replaced by ResetData with a fresh array of 53 empty
    /// slots.
    /// </summary>
    public static Building[] buildingTiles;
    public static string serverIp;
    [HideInInspector]
    public WorldTile activeKingdomTile;
    [HideInInspector]
    public March lastSelectedMarch;
    [SerializeField]
    public AoLEnvironment gameSettings;
    [SerializeField]
    public UIComponentsSpecific uiComponentsSpecific;
    [SerializeField]
    public UIComponents uiComponents;
    [SerializeField]
    public UIScripts uiScripts;
    [SerializeField]
    public UIWindows uiWindows;
    [SerializeField]
    public UIModals uiModals;
    [SerializeField]
    public UIFonts uiFont;
    [SerializeField]
    public UIAnimations uiAnimations;

    /// <summary>
    /// Set by the first GameManager to reach Awake; later instances leave it unchanged.
    /// </summary>
    private static GameManager m_Instance;

    // actual value used to determine recommended quest text
    public CityQuest recommendedQuest;
    public QueueAction ExecuteAfterHideAll;
    public bool isUpdateVersionPopUpVisible = false;

    private Coroutine bugUserRefrenceCoroutine;
    public int refreshCycles;

    private int retryValidateNo;
    public Dictionary<int, float> equipmentSkills = new Dictionary<int, float>();

    // maximum number of simultaneous server requests for which the loading banner that
    // is shown at the bottom of the screen will be visible
    private int m_NrOfRequestsForBottomLoader = 0;

    private const int maxFailRetry = 2;
    private int currentRetries;
    private bool mAuthenticating;
    private Coroutine requestAccesTokenCoroutine;
    public bool isDebug;
    private int noOfChecks;

    // tasks to be executed on next update
    Queue<Task> TaskQueue = new Queue<Task>();
    /// <summary>
    /// Guards TaskQueue; both the per-frame dequeue in Update and the clear in ResetData take this
    /// lock.
    /// </summary>
    private object _queueLock = new object();
    public List<CityQuest> cityQuests = new List<CityQuest>();
    public List<DailyQuest> dailyQuests = new List<DailyQuest>();
    public List<AllianceQuest> vipQuests = new List<AllianceQuest>();
    public List<AllianceQuest> allianceQuests = new List<AllianceQuest>();
    public List<FBGoldReceived> fbGoldReceived = new List<FBGoldReceived>();
    public Dictionary<int, BlockedUser> blockedUsers = new Dictionary<int, BlockedUser>();
    public List<Troop> troops = new List<Troop>();

    // gather and marches lists
    private List<PlayerGatheringCacheResource> m_PlayerGatheringsInfo = new List<PlayerGatheringCacheResource>();
    private List<PlayerMarchCacheResource> m_PlayerMarchesInfo = new List<PlayerMarchCacheResource>();

    // list of incoming marches for the player on his kingdom
    private List<IncomingMarch> m_PlayerIncomingMarches = new List<IncomingMarch>();

    /// <summary>
    /// Makes OnApplicationPause swallow the first call it receives, so only later pause and resume
    /// transitions release or reinitialise the connection.
    /// </summary>
    private bool ignoreFirstOnApplicationPause = true;
    /// <summary>
    /// Last heartbeat state seen by Update. Only the change from true to false is acted on there,
    /// so OnSocketConnectionClosed fires once per outage until ResetData sets this back to true.
    /// </summary>
    private bool m_InternetIsPresent = true;
    protected string lastResponse = string.Empty;
    private Dictionary<string, bool> mUnlockedAchievements = new Dictionary<string, bool>();
    private SimpleJson.JSONClass stats = new SimpleJson.JSONClass();

    public List<PlayerMarchCacheResource> PlayerMarchesInfo { get { return m_PlayerMarchesInfo; } }
    public List<PlayerGatheringCacheResource> PlayerGatheringsInfo { get { return m_PlayerGatheringsInfo; } }
    public List<IncomingMarch> PlayerIncomingMarches { get { return m_PlayerIncomingMarches; } }
    public static GameManager Instance { get { return m_Instance; } }
    /// <summary>
    /// Kept in PlayerPrefs as the string form of a bool and read back with Convert.ToBoolean; a
    /// missing key is first written as true, so the effect defaults to on.
    /// </summary>
    public static bool IsSnowFXOn
    {
        get
        {
            if (!PlayerPrefs.HasKey("isSnowFXOn"))
            {
                PlayerPrefs.SetString("isSnowFXOn", Convert.ToString(true));
            }

            return Convert.ToBoolean(PlayerPrefs.GetString("isSnowFXOn"));
        }
        set
        {
            PlayerPrefs.SetString("isSnowFXOn", Convert.ToString(value));
            // Saving at once writes the choice to disk instead of waiting for the next PlayerPrefs
            // flush.
            PlayerPrefs.Save();
        }
    }
    // called to update a specific model in the active window
    public static event Action<uint> UpdateGoldAmount;
    public static event Action<int> UpdateUnreadMessages;
    public static event Action<int> UpdateCompletedQuests;
    public static event Action<int> UpdateAvailableQuests;
    public static event Action UpdateAlliancePoints;
    public static event Action UpdateEventPoints;
    public static event Action<SimpleJson.JSONNode> UpdateResources;
    public static event Action<SimpleJson.JSONClass> UpdateMessages;
    public static event Action<SimpleJson.JSONClass> UpdateSystemMessages;
    public static event Action<User> InitUser;
    public static event Action<List<AllianceMember>> UpdateAllianceMembers;
    public static event Action<Alliance> UpdateAlliance;
    public static event Action<List<Alliance>> UpdateJoinAlliances;
    public static event Action<bool> UpdateUserName;
    public static event Action<List<AllianceMember>> UpdateLeaderboardDetails;
    public static event Action UpdateActiveMarchesViews;
    public static event Action UpdateInjuredTroops;
    public static event Action UpdateDailyQuests;
    public static event Action UpdateAllianceQuests;
    public static event Action UpdateVipQuests;
    public static event Action UpdatePlayerItemsViews;
    public static event Action QueuedUpdates;
    public static event Action UpdateHelpRequestsView;
    public static event Action UpdateIncomingMarches;
    public static event Action<SimpleJson.JSONNode> UpdateLeaderboardsLeaders;
    public static event Action<SimpleJson.JSONNode> UpdateAllianceInvites;
    public static event Action UpdateHeroSkillPoints;
    public static event Action UpdateReinforcements;
    public static event Action UpdateMarchMenu;
    public static event Action UpdateRally;
    public static event Action<uint> UpdateRallyMember;
    public static event Action UpdateKnight;
    public static event Action UpdateStorePacks;
    public static event Action UpdateAllianceGifts;
    public static event Action UpdateAllianceGiftLevel;
    public static event Action UpdateWonderTitles;
    public static event Action ForcedBuyButtonUpdate;
    /// <summary>
    /// Raised from ResetData after pending tasks are dropped but before Game data is reset, so
    /// listeners still see the old Game state.
    /// </summary>
    public static event Action OnResetData;

    // application cycle
    private void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("--------------->>>>> application PAUSE BEFORE");
        
        if(ignoreFirstOnApplicationPause)
        {
            ignoreFirstOnApplicationPause = false;
        }
        else
        {
            if(pauseStatus == false) // app has resumed from sleep
            {
                // Reinitialise only when none of these flows is active: Facebook sign-up or its
                // modal, an IAP transaction, the store, the more windows or menu, or the sign-in
                // overlay. If any is active, the resume is ignored so that flow is not torn down
                // by a full reload.
                if (m_RequestManager.fbIsSigningUp == false && uiModals.facebookModal.gameObject.activeSelf == false && !IAPStoreManager.Instance.IsTransactionInProgress && !Instance.uiWindows.store.gameObject.activeSelf && !Instance.uiWindows.moreWindows.gameObject.activeSelf && !Instance.uiScripts.uiMoreMenu.gameObject.activeSelf && !uiWindows.signInOverlay.gameObject.activeSelf)
                {
                    Debug.Log("----------------------------->>> REINIT GAME App Pause");
                    if (Instance.uiScripts.uiOnboarding.gameObject.activeSelf)
                    {
                        Instance.uiScripts.uiOnboarding.gameObject.SetActive(false);
                    }

                    if (Instance.uiComponents.guidedTutorial.Value != null)
                    {
                        Instance.uiComponents.guidedTutorial.Value.SetActive(false);
                    }
                    uiScripts.uiQuestHelper.HideCurrentHighlight();

                    // The master-server check runs with no callbacks, and the no-connection modal
                    // is hidden before InitGame reloads with input blocked.
                    RequestManager.Instance.CheckConnectionToMasterServer(null, null);
                    uiModals.noInternetConnectionModal.SetActive(false);

                    InitGame(showBlockUI: true);
                }
            }
            else // app has suspended
            {

                // Same guard as on resume. When it passes, input is blocked, the request manager's
                // connection is released and UIWindow.ShowClean(null, true) runs, so the matching
                // resume rebuilds everything through InitGame.
                if (m_RequestManager.fbIsSigningUp == false && uiModals.facebookModal.gameObject.activeSelf == false && !IAPStoreManager.Instance.IsTransactionInProgress && !Instance.uiWindows.store.gameObject.activeSelf && !Instance.uiWindows.moreWindows.gameObject.activeSelf && !Instance.uiScripts.uiMoreMenu.gameObject.activeSelf && !uiWindows.signInOverlay.gameObject.activeSelf)
                {
                    BlockUI();
                    Debug.Log("--------------------------- Releasing connection ");
                    m_RequestManager.Release();
                    UIWindow.ShowClean(null, true);
                }

                // Onboarding and the guided tutorial are hidden on every suspend, even when the
                // guard above fails.
                if (Instance.uiScripts.uiOnboarding.gameObject.activeSelf)
                {
                    Instance.uiScripts.uiOnboarding.gameObject.SetActive(false);
                }

                if (Instance.uiComponents.guidedTutorial.Value != null)
                {
                    Instance.uiComponents.guidedTutorial.Value.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// For right-to-left languages the main camera's current projection is multiplied by a (-1, 1,
    /// 1) scale, mirroring it on X. The UI root is then toggled off and on so it rebuilds under the
    /// flipped view. Otherwise the projection goes back to Unity's default. forceRefresh toggles
    /// the root again whatever the language.
    /// </summary>
    public void CheckIfRTL(bool forceRefresh = false)
    {
        if (LocalizationManager.IsRight2Left)
        {
            var flipMatrix = Camera.main.projectionMatrix;
            flipMatrix *= Matrix4x4.Scale(new Vector3(-1, 1, 1));
            Camera.main.projectionMatrix = flipMatrix;

            uiComponents.uiRoot.SetActive(false);
            uiComponents.uiRoot.SetActive(true);
        }
        else
        {
            Camera.main.ResetProjectionMatrix();
        }

        if (forceRefresh)
        {
            uiComponents.uiRoot.SetActive(false);
            uiComponents.uiRoot.SetActive(true);
        }
    }

    /// <summary>
    /// CheckIfRTL runs before the singleton is set, so it uses only the serialized uiComponents and
    /// Camera.main. A missing BundleManager is created on a new GameObject, which lets the
    /// coroutines that wait for BundleManager.Instance go on.
    /// </summary>
    void Awake()
    {
        CheckIfRTL();
        if (m_Instance == null)
        {
            m_Instance = this;
            m_GameInstance = Game.Instance;
        }
        // create the bundle manager if the scene doesn't have one
        if (BundleManager.Instance == null)
        {
            var go = new GameObject();
            go.name = "Bundle Manager";
            go.AddComponent<BundleManager>();
        }

    }

    /// <summary>
    /// Offline, error and mismatch show the no-connection modal. A verified connection hides it and
    /// passes InitGame as the second callback of the master-server check. Pending verification
    /// leaves the modal as it is, and any other status hides it.
    /// </summary>
    public void NetStatusChanged(InternetReachabilityVerifier.Status newStatus)
    {
        switch (newStatus)
        {
            case InternetReachabilityVerifier.Status.Offline:
            case InternetReachabilityVerifier.Status.Error:
            case InternetReachabilityVerifier.Status.Mismatch:
                uiModals.noInternetConnectionModal.gameObject.SetActive(true);
                break;
            case InternetReachabilityVerifier.Status.NetVerified:
                uiModals.noInternetConnectionModal.gameObject.SetActive(false);
                RequestManager.Instance.CheckConnectionToMasterServer(null, () => { InitGame(); });
                break;
            case InternetReachabilityVerifier.Status.PendingVerification:
                break;
            default:
                uiModals.noInternetConnectionModal.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Subscribes to reachability changes first, then blocks input before InitGame starts. Music
    /// starts only when a SoundManager exists.
    /// </summary>
    void Start()
    {
        InternetReachabilityVerifier.Instance.statusChangedDelegate += NetStatusChanged;

        BlockUI(); // so the player doesn't have time to tap on the city in the first few seconds of launching

        if(SoundManager.Instance!=null)
        SoundManager.Instance.PlayInGameMusic();

        cityTiles = uiScripts.uiCityView.tiles;
        buildingTiles = uiScripts.uiCityView.buildings;

        Debug.Log("----------------------------->>> REINIT GAME ->> App Start " + DateTime.Now);
        InitGame();

        // Social sign-in is attempted, with false, only when a Google Play connection was recorded
        // and no sign-out key is present.
        if (PlayerPrefs.HasKey("googlePlayConnected") && !PlayerPrefs.HasKey("signOutGooglePlayConnect"))
        {
            SocialAuthenticate(false);
        }

        // Both objects are found by scene name and must exist here, because LoadCityBackgrounds
        // sets their alpha as soon as it starts.
        cityView = GameObject.Find("City View - Scroll View").transform.GetComponent<UIPanel>();
        walls = GameObject.Find("Tile 1").GetComponent<UIWidget>();
        StartCoroutine(LoadCityBackgrounds());
    }

    /// <summary>
    /// Hides the city view and walls by zeroing alpha, then waits for the bundle manager. The rural
    /// and urban textures then load in two parallel coroutines, and each callback assigns its
    /// texture and sets its flag. Only when both flags are set are the views shown and
    /// Game.IsCityBackgroundLoaded set. If either asset is not found, its callback never runs, so
    /// the loop keeps waiting and the city stays hidden.
    /// </summary>
    public IEnumerator LoadCityBackgrounds()
    {
        walls.alpha = 0;
        cityView.alpha = 0;

        while (!BundleManager.Instance.isReady)
        {
            yield return null;
        }

        bool urbanLoaded = false;
        bool ruralLoaded = false;

        StartCoroutine(Instance.LoadCityBackground("city_background", "city_bg_rural", ruralTxt => {
            Texture ruralTexture = ruralTxt as Texture;

            GameObject.Find("City View Background/Rural").transform.GetComponent<UITexture>().mainTexture = ruralTexture;
            ruralLoaded = true;
        }));

        StartCoroutine(Instance.LoadCityBackground("city_background", "city_bg_urban", urbanTxt => {
            Texture urbanTexture = urbanTxt as Texture;

            GameObject.Find("City View Background/Urban").transform.GetComponent<UITexture>().mainTexture = urbanTexture;
            urbanLoaded = true;
        }));

        while (!ruralLoaded || !urbanLoaded)
        {
            yield return null;
        }
        cityView.alpha = 1;
        walls.alpha = 1;
        Game.Instance.IsCityBackgroundLoaded = true;
    }

    /// <summary>
    /// Waits frame by frame for a BundleManager, then for it to be ready, then for the bundle to
    /// load. The load is requested only if the bundle is neither loaded nor loading, so two callers
    /// for the same bundle, like the rural and urban requests, start one load. The callback gets
    /// the raw asset object and is skipped when the asset is not found.
    /// </summary>
    public IEnumerator LoadCityBackground(string assetBundleName, string assetName, Action<object> callback)
    {
        while (BundleManager.Instance == null)
        {
            yield return null;
        }

        while (!BundleManager.Instance.isReady)
        {
            yield return null;
        }

        if (!BundleManager.Instance.IsBundleLoaded(assetBundleName) && !BundleManager.Instance.IsLoadingBundle(assetBundleName))
        {
            BundleManager.Instance.LoadBundle(assetBundleName);
        }

        while (!BundleManager.Instance.IsBundleLoaded(assetBundleName))
        {
            yield return null;
        }

        UnityEngine.Object assetObj = BundleManager.Instance.GetAssetFromBundle(assetBundleName, assetName);

        if (assetObj != null)
        {
            callback(assetObj);
        }
    }
    /// <summary>
    /// Inside one scheduled task, marks the connection closed and the game uninitialised, shows the
    /// no-connection modal if it is hidden, and restarts InitGame with input blocked.
    /// </summary>
    public void OnSocketConnectionClosed()
    {
        ScheduleTask(
            () => {

            isConnectionClosed = true;
            isGameInit = false;

            if (!uiModals.noInternetConnectionModal.gameObject.activeSelf) {
                uiModals.noInternetConnectionModal.SetActive(true);
            }

            InitGame(showBlockUI: true);
        });
    }

    // Called by Unity when Application is closed or System is closed
    void OnApplicationQuit()
    {
        // The shutdown flag is set before the request manager is released.
        isShuttingDown = true;
        m_RequestManager.Release();
    }

    void Update()
    {
        lock (_queueLock)
        {
            // Only one task is dequeued per frame, so a backlog of five tasks takes five frames to
            // drain.
            if (TaskQueue.Count > 0)
            {
                TaskQueue.Dequeue()();
            }
        }

        // Every 60th frame, about once a second at 60 fps, the heartbeat is checked and a pending
        // help request turns on the help-all button.
        if (Time.frameCount % 60 == 0)
        {
            if (m_RequestManager != null)
            {

                bool internetIsPresent = m_RequestManager.CheckForServerHeartbeat();
                if (internetIsPresent == false && m_InternetIsPresent == true)
                {
                    OnSocketConnectionClosed();
                    m_InternetIsPresent = internetIsPresent;
                }
            }
            
            if (onHelpRequest)
            {
                onHelpRequest = false;
                NGUITools.SetActive(uiComponents.helpAllButton, true);
            }
        }

        // Every 360th frame, about every six seconds at 60 fps, the master-server connection is
        // rechecked; the check is skipped while the no-connection modal is showing.
        if (Time.frameCount % 360 == 0)
        {
            if (m_RequestManager != null)
            {
                if (!Instance.uiModals.noInternetConnectionModal.activeSelf)
                {
                    m_RequestManager.CheckConnectionToMasterServer(null, null);
                }
            }
        }
    }


    /// <summary>
    /// Returns client state to empty before a reinit. It clears city tiles, researches and pending
    /// tasks, notifies listeners, then clears game, account, quest-timer, progress-flag and march
    /// data. Finally it hides the kingdom view, the help-all and march-menu buttons and the chat
    /// preview.
    /// </summary>
    public void ResetData()
    {
        foreach (GameObject tileObj in cityTiles)
        {
            if (tileObj != null)
            {
                // Passing true includes inactive children. Each tile must hold at least one
                // UICityTile or the [0] index throws.
                UICityTile tile = tileObj.GetComponentsInChildren<UICityTile>(true)[0];
                tile.SetTileEmpty();
            }
        }

        // Slot 0 is reset on its own. Then each enum value's integer is used as an index, so
        // Researches must be large enough for the largest ResearchTypes value.
        m_GameInstance.Researches[0] = new Research(0, 0);
        foreach (ResearchTypes.Type researchType in Enum.GetValues(typeof(ResearchTypes.Type)))
        {
            m_GameInstance.Researches[(int)researchType] = new Research(0, 0);
        }

        lock (_queueLock)
        {
            if (TaskQueue.Count > 0)
            {
                TaskQueue.Clear();
            }
        }

        
        if (OnResetData != null)
        {
            OnResetData();
        }
        uiScripts.uiQueue.ClearQueue();
        // A new list replaces the old one instead of clearing it, so a caller still holding the
        // list from PlayerIncomingMarches keeps the old contents.
        m_PlayerIncomingMarches = new List<IncomingMarch>();
        m_GameInstance.ResetGameData();

        AccountManager.ResetData();

        Game.Instance.AllianceQuestTimer = null;
        Game.Instance.DailyQuestTimer = null;
        Game.Instance.VipQuestTimer = null;

        // From here on the array no longer refers to the city view's buildings set in Start.
        buildingTiles = new Building[53];


        isTrainingTroopsInProgress = false;
        isBuildingInProgress = false;
        isResearchInProgress = false;
        isDailyQuestInProgress = false;
        isAllianceQuestInProgress = false;
        isVipQuestInProgress = false;
        isHealingTroopsInProgress = false;
        isUpdateVersionPopUpVisible = false;
        onHelpRequest = false;
        // Re-arms the heartbeat check in Update, so a later outage triggers
        // OnSocketConnectionClosed again.
        m_InternetIsPresent = true;
        activeTileId = -1;

        m_GameInstance.InAppPurchaseStoreItems = new List<IAPStoreProduct>();
        m_GameInstance.Bookmarks = new List<Bookmark>();

        if (MarchManager.Instance != null)
        {
            MarchManager.Instance.ClearMarches();
        }

        BugUserForInput();
        NGUITools.SetActive(uiComponents.kingdomView, false);
        NGUITools.SetActive(uiComponents.helpAllButton, false);
        NGUITools.SetActive(uiComponents.marchMenuButton, false);
        uiScripts.uiChatPreview.gameObject.SetActive(false);
    }

    /// <summary>
    /// On success, marks the game initialised, resets the UI queue, clears the closed-connection
    /// flag, then handles any pending shortcut and video ad callbacks. isInitialising is cleared
    /// whether or not the run succeeded.
    /// </summary>
    private void InitGameFinished(bool finishedOK)
    {
        if (finishedOK)
        {
            isGameInit = true;
            uiScripts.uiQueue.ResetData();
            isConnectionClosed = false;

            // check for shortcut action
            QuickActionsHandler.Instance.HandleShortcut();

            // check for video ad callback
            VideoAdHandler.CheckForVideoAdsCallback();
            
        }
        isInitialising = false;
    }

    /// <summary>
    /// Start, resume, reachability and socket-close paths all end up here. The work runs in the
    /// IInitGame coroutine through StartSafeCoroutine, and showBlockUI defaults to true, so the
    /// explicit showBlockUI: true arguments above match the default.
    /// </summary>
    public void InitGame(LoginParams loginParams = null, bool showBlockUI = true)
    {
        this.StartSafeCoroutine(IInitGame(loginParams, showBlockUI));
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Used for scrolling the user to the tile and highlighting it of the building
/// required for the quest.
/// </summary>
public class UIQuestHelper : MonoBehaviour
{
    /// <summary>
    /// Holds the last empty tile found by FindEmptyTile and is left unchanged when no tile is free.
    /// </summary>
    public GameObject emptyTile;

    private UIScrollView scrollView;
    private UICenterOnChild centerOnChild;
    private CityQuest quest;
    private GameObject currentHighlight;

    /// <summary>
    /// Building type ids from the quest "what" requirement. Types in neither list are searched as
    /// Rural by FindEmptyTile.
    /// </summary>
    public int[] urbanBuildings = { 1, 2, 4, 5, 10, 11, 12, 13, 14, 16, 17 }; 
    public int[] ruralBuildings = { 3, 6, 7, 8, 9, 15 };
    

    void Start()
    {
        centerOnChild = GameManager.Instance.uiScripts.uiCenterChildCityView;
        scrollView = GameManager.Instance.uiComponents.cityScrollView.GetComponent<UIScrollView>();
    }

    /// <summary>
    /// Highlights the tile given in the method
    /// </summary>
    /// <param name="tile"></param>
    public void HighlightTile(GameObject tile)
    {
        HighlightTile(tile, false);
    }

    /// <summary>
    /// Highlights the tile given in the method, tile will scale if chosen
    /// </summary>
    /// <param name="tile"></param>
    /// <param name="scaleBuilding"></param>
    public void HighlightTile(GameObject tile, bool scaleBuilding)
    {
        // The tile must have a child named "Highlight" with a TweenAlpha component, or this
        // throws.
        currentHighlight = tile.transform.Find("Highlight").gameObject;
        GameObject highlight = currentHighlight;
        UITweener t = currentHighlight.GetComponent<TweenAlpha>();

        // canAnimateTile stops a second scale pulse from starting while one is still running. The
        // OnComplete handler resets the scale to one and re-arms the flag.
        if (scaleBuilding && canAnimateTile)
        {
            canAnimateTile = false;
            Holoville.HOTween.HOTween.To(tile.transform, 0.5f, new Holoville.HOTween.TweenParms()
                .Prop("localScale", new Vector3(0.1f, 0.1f, 0.0f), true).Loops(4, Holoville.HOTween.LoopType.Yoyo).Delay(0.5f)
                .AutoKill(true)
                .OnComplete(() =>
                {
                    tile.transform.localScale = Vector3.one;
                    canAnimateTile = true;
                    TweenScale.Begin(highlight, 0.2f, Vector3.zero);
                }));
        }

        //Highlight tile with an animation
        TweenScale.Begin(currentHighlight, 0.2f, Vector3.one).method = UITweener.Method.BounceIn;
        NGUITools.SetActive(currentHighlight, true);

        //reset the animation
        t.ResetToBeginning();

        //start a timer the stops the animation or not if scaleBuilding is true
        if (!scaleBuilding)
        {
            // A non-scaling highlight shrinks away after 5 seconds, while a scaling highlight is
            // hidden when the pulse ends.
            Timer timer = new Timer(5f, false, () =>
            {
                TweenScale.Begin(highlight, 0.2f, Vector3.zero);
            });
            StartCoroutine(timer.Start());
        }      
    }

    /// <summary>
    /// Hides the current highlighted tile
    /// </summary>
    public void HideCurrentHighlight()
    {
        if (currentHighlight != null)
        {
            NGUITools.SetActive(currentHighlight, false);
        }
    }

    /// <summary>
    /// Scrolls the view towards the given tile
    /// </summary>
    /// <param name="tile"></param>
    public void ScrollView(Transform tile)
    {
        //center on the tile
        centerOnChild.enabled = true;
        // The handlers are removed before they are added, so repeated scrolls do not stack them.
        centerOnChild.onCenter -= OnScroll;
        centerOnChild.onCenter += OnScroll;
        centerOnChild.onFinished -= OnScrollComplete;
        centerOnChild.onFinished += OnScrollComplete;

        centerOnChild.CenterOn(tile);
        // Centering is disabled again right away so the player can drag freely, and
        // OnScrollComplete disables it again.
        centerOnChild.enabled = false;
    }

    /// <summary>
    /// Scroll animation has ended
    /// </summary>
    /// <param name="go"></param>
    private void OnScroll(GameObject go)
    {
        scrollView.RestrictWithinBounds(true);
    }

    /// <summary>
    /// Scrolling by finger is enabled
    /// </summary>
    private void OnScrollComplete()
    {
        centerOnChild.enabled = false;
    }

    /// <summary>
    /// Finds an empty tile
    /// </summary>
    public void FindEmptyTile()
    {
        Transform tile = null;

        // The quest building decides the tile tag, and the first free tile with that tag is
        // chosen.
        string urban = IsUrbanBuilding() ? "Urban" : "Rural";

        //Look for cityTile with the required tag for building
        for (int i = 0; i < GameManager.cityTiles.Length; i++)
        {            
            if (GameManager.cityTiles[i].CompareTag(urban))
            {
                if (GameManager.buildingTiles[i] == null)
                {
                    tile = GameManager.cityTiles[i].transform;
                    emptyTile = GameManager.cityTiles[i];
                    break;
                }
            }
        }

        //No empty tile could be found - no free urban/rural tile available
        if (tile == null)
        {
            // With no free tile of that kind, the view just recenters and nothing is highlighted.
            centerOnChild.Recenter();
        }
        else
        {
            ScrollView(tile);
            HighlightTile(tile.gameObject);
        }        
    }

    /// <summary>
    /// Finds a building, either as a replacement for the upgrade quest or as a new build
    /// </summary>
    public void FindBuilding()
    {
        FindBuilding(false);     
    }

    public void FindBuilding(bool lookForUpgrade)
    {
        FindBuilding(lookForUpgrade, -1);
    }

    /// <summary>
    /// Finds a building, either as a replacement for the upgrade quest or as a new build
    /// Alternate version of FindBuilding
    /// </summary>
    public void FindBuilding(bool lookForUpgrade, int buildingTypeExplicit)
    {
        Transform tile = null;

        int buildingType;
        if (buildingTypeExplicit != -1)
        {
            buildingType = buildingTypeExplicit;
        }
        else {
            buildingType = GetBuildingType();
        }

        //The specific level of the building in the quest in case user wants to upgrade a building 
        //to the highest level asked to
        int level = GetLevel();

        //The highest lower level of the building in case lookForUpgrade is true and the
        //user hasn't built the building to the level required
        int lowerLevel = 1;

        //To hold the index of the building with the lowerLevel
        int indexHolder = -1;
        bool levelReached = false;

        // With lookForUpgrade, the search keeps the highest building at or above the required
        // level, or failing that the highest below it. indexHolder stays -1 if there is no building
        // of that type, so no tile is shown.
        for (int i = 0; i < GameManager.cityTiles.Length; i++)
        {
            if (GameManager.buildingTiles[i] != null && GameManager.buildingTiles[i].Type == buildingType)
            {
                if (lookForUpgrade)
                {
                    if (level <= GameManager.buildingTiles[i].Level)
                    {
                        level = GameManager.buildingTiles[i].Level;
                        indexHolder = i;
                        levelReached = true;
                    }
                    else if (!levelReached && lowerLevel <= GameManager.buildingTiles[i].Level)
                    {
                        lowerLevel = GameManager.buildingTiles[i].Level;
                        indexHolder = i;
                    }
                    
                }
                else
                {
                    // Without upgrade the first building of the type is used. If there is none,
                    // tile remains null and nothing is highlighted.
                    tile = GameManager.cityTiles[i].transform;
                    break;
                }
            }
        }

        if (lookForUpgrade && indexHolder != -1)
        {
            tile = GameManager.cityTiles[indexHolder].transform;
        }

        if (tile == null)
        {
            return;
        }

        ScrollView(tile);
        HighlightTile(tile.gameObject, true);
    }

    /// <summary>
    /// Find a building of a specific type and highlight it
    /// </summary>
    /// <param name="buildingTypeExplicit">Explicit definition of a buildingType</param>
    public void FindBuilding(int buildingTypeExplicit)
    {
        Transform tile = null;

        int buildingType = -1;

        if (buildingTypeExplicit != -1) {
            buildingType = buildingTypeExplicit;
        }

        // Unlike the other overloads, this keeps the last matching tile rather than the first.
        for (int i = 0; i < GameManager.cityTiles.Length; i++)
        {
            if (GameManager.buildingTiles[i] != null && GameManager.buildingTiles[i].Type == buildingType)
            {
                tile = GameManager.cityTiles[i].transform;
            }
        }

        if (tile == null)
        {
            return;
        }

        ScrollView(tile);
        HighlightTile(tile.gameObject, true);
    }

    /// <summary>
    /// Gets the type of the building in the quest
    /// </summary>
    /// <returns></returns>
    private int GetBuildingType()
    {
        // The quest must have been set through QuestGuide before these helpers run.
        return ConvertJson.ToInt32(quest.Requirements.GetValue("what"));
    }

    /// <summary>
    /// Returns if the building in the quest is a City Building
    /// </summary>
    /// <returns></returns>
    private bool IsUrbanBuilding()
    {
        var index = Array.IndexOf(urbanBuildings, GetBuildingType());

        return index != -1;
    }

    /// <summary>
    /// Returns if the building in the quest is a Country Building
    /// </summary>
    /// <returns></returns>
     private bool IsRuralBuilding()
    {
        var index = Array.IndexOf(ruralBuildings, GetBuildingType());

        return index != -1;
    }

    /// <summary>
    /// Gets the level required for the build in the quest
    /// </summary>
    /// <returns></returns>
    private int GetLevel()
    {
        return ConvertJson.ToInt32(quest.Requirements.GetValue("level"));
    }

    private bool canAnimateTile = true;

    /// <summary>
    /// Makes the QuestHelper move the user towards the place he needs to be in the city to launch the correct type of quest
    /// </summary>
    public void QuestGuide(CityQuest cityQuest)
    {
        var uiComponents = GameManager.Instance.uiComponents;

        quest = cityQuest;

        // Quest ids 2 to 7 open a one-time guided tutorial. The PlayerPrefs key stored in
        // guidedTutorial marks it as done, and the key strings must stay as they are.
        switch (quest.GetID())
        {           
            case 2:
                if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingLumberCampCompleted"))
                {
                    uiComponents.uiOnboardingLumberCamp.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingLumberCampCompleted", uiComponents.uiOnboardingLumberCamp.gameObject);
                }
               break;
            case 3:
               if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingUniversityCompleted"))
                {
                    uiComponents.uiOnboardingUniversity.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingUniversityCompleted", uiComponents.uiOnboardingUniversity.gameObject);
                }
               break;
            case 4:
               if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingQuarryCompleted"))
                {
                    uiComponents.uiOnboardingQuarry.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingQuarryCompleted", uiComponents.uiOnboardingQuarry.gameObject);
                }
               break;
            case 5:
               if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingIronMineCompleted"))
                {
                    uiComponents.uiOnboardingIronMine.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingIronMineCompleted", uiComponents.uiOnboardingIronMine.gameObject);
                }
               break;
            case 6:
               if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingHouseCompleted"))
                {
                    uiComponents.uiOnboardingHouse.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingHouseCompleted", uiComponents.uiOnboardingHouse.gameObject);
                }
               break;
            case 7:
               if (GameManager.isOnboardingBuildAvailable && !GameManager.isBuildingInProgress && !PlayerPrefs.HasKey("onboardingUBarracksCompleted"))
                {
                    uiComponents.uiOnboardingBarracks.gameObject.SetActive(true);
                    uiComponents.guidedTutorial = new KeyValuePair<string, GameObject>("onboardingUBarracksCompleted", uiComponents.uiOnboardingBarracks.gameObject);
               }
               break;
		}

        // The details window is closed before scrolling, so the city view is visible.
        if (UIWindow.current == GameManager.Instance.uiWindows.questDetails)
        {          
            UIWindow.ShowClean(null, true);
        }

        switch (ConvertJson.ToString(quest.Requirements.GetValue("type")))
        {
            case "build":
                FindEmptyTile();                
                break;
            case "upgrade":
                if (GetLevel() > 1)
                {
                    FindBuilding(true);
                }
                else
                {
                    FindEmptyTile();
                }
                break;
            case "research":
                // Research and training always point to building types 11 and 10 whatever the
                // quest's "what" value is.
                FindBuilding(false, 11);
                break;
            case "train":
                FindBuilding(false, 10);
                break;
            case "miscellaneous":

                // Quest 910 opens account creation, and every other miscellaneous quest opens the
                // alliance window.
                if (quest.GetID() == 910)
                {
                    var accountOverlay = GameManager.Instance.uiWindows.signInOverlay.GetComponent<UIAccountOverlay>();
                    accountOverlay.OpenView(accountOverlay.newAccount);
                }
                else
                {
                    GameManager.Instance.LaunchJoinAllianceOrAllianceWindow();
                }

                break;
        }
    }
}

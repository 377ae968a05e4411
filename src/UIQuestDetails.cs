using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Panel that lists a quest's descriptions and its non-zero rewards, and offers Collect once the
/// quest is in the Completed category.
/// </summary>
public class UIQuestDetails : MonoBehaviour
{
    // These objects hold the icons for the reward type, as well 
    // as the amounts. I don't mess with the icons, rather we 
    // just turn them on or off depending on the Quest being 
    // presented.

	public GameObject	Power;
	public GameObject 	XP;
	public GameObject	Food;
	public GameObject	Stone;
	public GameObject	Iron;
	public GameObject	Wood;
	public GameObject	Silver;

	// Image that holds the quest icon.
	public UISprite Icon;

	// Label where we list longer details, often with examples
	public UILabel longDescription;
	public UILabel shortDescription;

	// Component that houses the stack of Rewards in upper left. 
	public UIGrid grid;

	// NGUI component
	// we find this in order to turn on or off when it's relevant.
	public  GameObject collectButton;
    public  GameObject helpQuestButton;
	
	// The _interesting_ part.  What quest are we displaying currently
	// Set everytime UpdateDisplay() is called.
	public CityQuest quest;

    private CityQuest _activeQuest;
    private QuestDisplay _activeQuestDisplay;


    /// <summary>
    /// The quest and display passed here are the ones CollectQuest acts on, while the panel itself
    /// reads QuestDisplay.activeQuest, so callers should keep the two the same.
    /// </summary>
    public void StartUpdateDisplay(CityQuest quest, QuestDisplay questDisplay)
    {
        this._activeQuest = quest;
        this._activeQuestDisplay = questDisplay;
        // Bring this window to life when this method is called.
        UIWindow.Show(GameManager.Instance.uiWindows.questDetails, true);
        // GA tracking for Quests
        MetricsManagerHandler.Log_ActionCityView(new string[] { "Quest", "Read Quest Details" });
        StartCoroutine(UpdateDisplay());
    }

	// Toggle the collect button on or off
    void SetCollectButtonState(bool isOn)
    {
        // With no collect button assigned, neither button is toggled, so the help button keeps
        // whatever state it already had.
        if (collectButton != null)
        {
            if (isOn)
            {
                // Collect button
                collectButton.SetActive(true);
                helpQuestButton.SetActive(false);
            }
            else
            {
                //Lets show the old button
                collectButton.SetActive(false);
                helpQuestButton.SetActive(true);
            }
        }
    }

    public void CollectQuest()
    {
        // The quest list is refreshed by calling OnEnable directly after collecting, so it
        // rebuilds even though the window stays enabled, and only then does the panel close.
        GameManager.Instance.CollectCityQuest(this._activeQuest, this._activeQuestDisplay);
        GameManager.Instance.uiWindows.cityQuests.GetComponent<UICityQuests>().OnEnable();
        UIWindow.GoBack();
    }

    // The help button: the quest guide shows where the quest on display is done.
    public void HelpQuest()
    {
        GameManager.Instance.uiScripts.uiQuestHelper.QuestGuide(QuestDisplay.activeQuest);
    }
    

    // Iterates through all possible combinations to see how to 
    // lay out the data.
    IEnumerator UpdateDisplay()
	{
        // Collect is hidden first so that a previously shown completed quest never leaves it
        // visible during the one-frame wait below.
        SetCollectButtonState(false);


        // First, empty out labels that may have text
		// already through NGUI or by a previous pass in the code
		CleanUIlabel( Power );
		// Labels are cut back to the text before the colon, because AddReward appends ": amount"
		// and each reshow would otherwise stack another amount.
		CleanUIlabel( XP );
		CleanUIlabel( Food );
		CleanUIlabel( Stone );
		CleanUIlabel( Iron );
		CleanUIlabel( Wood );
		CleanUIlabel( Silver );
		
		// assume we're not rewarding any of these things
		Power.SetActive( false );
		Food.SetActive( false );
		XP.SetActive( false );
		Stone.SetActive( false );
		Iron.SetActive( false );
		Wood.SetActive( false );
		Silver.SetActive( false );
		
        // Set up a delay so that NGUI widgets have time to set export their positions.
        yield return new WaitForEndOfFrame();

        // The quest is read after the wait, so it reflects QuestDisplay.activeQuest at that time
        // rather than the argument given to StartUpdateDisplay.
        quest = QuestDisplay.activeQuest;
        // If the quest is completed, enable the collect button.
        if (quest != null && quest.GetQuestCategory() == CityQuest.Category.Completed)
        {
            SetCollectButtonState(true);
            // EventDelegate.Set replaces the existing onClick handlers, so repeated shows never
            // register CollectQuest more than once.
            EventDelegate.Set(collectButton.GetComponentInChildren<UIButton>().onClick, CollectQuest);
        }
        else
        {
            SetCollectButtonState(false);
        }
        
		if ( quest != null )
		{
			// update the text.
			longDescription.text = quest.GetLongDescription();
			shortDescription.text = quest.GetShortDescription();
			
			// IMPORTANT: Only toggle these on if they have values.
			// if they do have values, toggle them on, and then add them into the Grid
			// for auto-repositioning
			if ( quest.GetRewardValue( CityQuest.Reward.Power ) == 0 )
				Power.SetActive( false );
			else
			{
				// Each amount is appended one frame later by AddReward, after the cleaned label
				// has settled.
				Power.SetActive( true );
				StartCoroutine( AddReward( Power, quest.GetRewardValue( CityQuest.Reward.Power ) ) );
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Food ) == 0 )
				Food.SetActive( false );
			else
			{
				Food.SetActive( true );
				StartCoroutine( AddReward( Food, quest.GetRewardValue( CityQuest.Reward.Food ) ) );
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Experience ) == 0 )
				XP.SetActive( false );
			else
			{
				XP.SetActive( true );
                // The bonus is a percentage of the base reward and is truncated. For example, 250
                // XP with a booster value of 15 gives 250 + (int)37.5 = 287. Without a matching
                // booster the base value is shown.
                var xpBooster = Game.Instance.ActiveBoosts.FirstOrDefault(x => x.BoosterName == "lordXpBooster");
                var xpReward = quest.GetRewardValue(CityQuest.Reward.Experience);
                var xpRwdWithPerks = xpReward + (xpBooster != null ? (int)(xpReward * xpBooster.BonusValue / 100f) : 0);
                StartCoroutine(AddReward(XP, xpRwdWithPerks));
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Stone ) == 0 )
				Stone.SetActive( false );
			else
			{
				Stone.SetActive( true );
				StartCoroutine( AddReward( Stone, quest.GetRewardValue( CityQuest.Reward.Stone ) ) );
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Iron ) == 0 )
				Iron.SetActive( false );
			else
			{
				Iron.SetActive( true );
				StartCoroutine( AddReward( Iron, quest.GetRewardValue( CityQuest.Reward.Iron ) ) );
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Wood ) == 0 )
				Wood.SetActive( false );
			else
			{
				Wood.SetActive( true );
				StartCoroutine( AddReward( Wood, quest.GetRewardValue( CityQuest.Reward.Wood ) ) );
			}
			
			if ( quest.GetRewardValue( CityQuest.Reward.Silver ) == 0 )
				Silver.SetActive( false );
			else
			{
				Silver.SetActive( true );
				StartCoroutine( AddReward( Silver, quest.GetRewardValue( CityQuest.Reward.Silver ) ) );
			}
			
			// now automatically reposition these
			grid.Reposition();
		}
		
		yield return null;
	}
	
	
	/// <summary>
	/// Keeps only the text before the first colon. For example, "Food: 1,200" becomes "Food", and a
	/// label with no colon is left as it is.
	/// </summary>
	void CleanUIlabel( GameObject go )
	{
		// do the dang things
		UILabel label = go.GetComponentInChildren<UILabel>();
		
		if ( label != null )
		{
			string txt = label.text;
			int charPos = txt.IndexOf(':');
			
			if ( charPos != -1 )
			{
				txt = txt.Remove(charPos, txt.Length - charPos);
			}
			
			label.text = txt;
		}
	}
	
	
	// We only want to make some selective updates here
	// EX: Collect Button is enabled when Quest is _Completed_
	public void CheckAndUpdateCollectButton()
	{
	}
	
	void Start()
	{
	}

	
	
	/// <summary>
	/// Appends ": value" to the first child label, so the label must already have been cleaned, or
	/// the amounts accumulate.
	/// </summary>
	IEnumerator AddReward( GameObject go, int value )
	{
		// Wait for the display to reset
		yield return new WaitForEndOfFrame();
		
		// now append the value to their text
		UILabel label = go.GetComponentInChildren<UILabel>();
		
		if ( label != null )
		{
			label.text += ": " + Utils.FormatNumber(value);
		}
	}


    /// <summary>
    /// Editor Reset hook that wires the fields by child name, so renaming any of these children
    /// breaks it. helpQuestButton and Icon are not assigned here.
    /// </summary>
    void Reset()
    {
        // First, Cache our Power Reward
        GameObject aGo = Utils.GetTransform("1. Power Reward", transform).gameObject;
        this.Power = aGo;

        // then XP
        aGo = Utils.GetTransform("2. XP Reward", transform).gameObject;
        this.XP = aGo;

        // then Food
        aGo = Utils.GetTransform("3. Food Reward", transform).gameObject;
        this.Food = aGo;

        // then Stone
        aGo = Utils.GetTransform("4. Stone Reward", transform).gameObject;
        this.Stone = aGo;

        // then Iron
        aGo = Utils.GetTransform("5. Iron Reward", transform).gameObject;
        this.Iron = aGo;

        // then Wood
        aGo = Utils.GetTransform("6. Wood Reward", transform).gameObject;
        this.Wood = aGo;

        // then Silver
        aGo = Utils.GetTransform("7. Silver Reward", transform).gameObject;
        this.Silver = aGo;

        // cache the Quest Name and Description labels
        UILabel aLabel = Utils.GetTransform("Description Label", transform).gameObject.GetComponent<UILabel>();
        this.longDescription = aLabel;

        aLabel = Utils.GetTransform("Quest Title", transform).gameObject.GetComponent<UILabel>();
        this.shortDescription = aLabel;

        // Grab the ui grid
        UIGrid aGrid = Utils.GetTransform("Grid", transform).gameObject.GetComponent<UIGrid>();
        this.grid = aGrid;

        collectButton = Utils.GetTransform("Collect Button Holder", transform).gameObject;
    }
}

/*
 * Builds and maintains the barracks troop list. Each troop from GameManager's list becomes a
 * button under the grid, showing the owned count read from Game.Instance.UserTroops by tier and
 * then type, and a lock state taken from the matching military research. Unlocked buttons open the
 * train menu, and locked ones open a confirmation modal that leads to the military research tree.
 * OnEnable only caches the troop list and refreshes the timer strip, so SetBarracks must be called
 * after it to build the buttons. OnDisable destroys every button and empties the static
 * button-to-troop map.
 */
using System.Collections.Generic;
using I2.Loc;
using SimpleJson;
using UnityEngine;

public class UIBarracksWindow : MonoBehaviour
{
	/// <summary>
	/// Parent of the troop buttons; its UIGrid is repositioned once all buttons are added.
	/// </summary>
	public GameObject grid;
	/// <summary>
	/// Prefab cloned once per troop; it must carry UITroopButton, UIDragScrollView and UIButton
	/// components.
	/// </summary>
	public GameObject troopButtonGo;
	public UILabel totalTroopsLabel;
	public GameObject trainTroopsMenu;
	public GameObject timeDisplayHolder;
	public UIQueueTimer timerDisplay;
	public UIScrollView troopScrollView;

	/// <summary>
	/// Holds the same list object as GameManager.Instance.troops, assigned on each enable.
	/// </summary>
	private List<Troop> troopList;
	/// <summary>
	/// Sum of the counts shown on the buttons; reset at the start of every build.
	/// </summary>
	private uint totalTroops = 0;
	/// <summary>
	/// Static, so every barracks window shares it; it maps each built button to its troop until
	/// ClearView empties it.
	/// </summary>
	public static Dictionary<GameObject, Troop> troopMenuEntries = new Dictionary<GameObject, Troop >();

	/// <summary>
	/// Each value is an array of text pieces meant to be joined, with ", " stored as a separate
	/// piece. Type 4 gets a single "-" as its strong-against entry.
	/// </summary>
	public void SetTroopsStats()
	{
		Game.Instance.TroopStrongAgainst.Add(1, new string[]
		    { ScriptLocalization.CavalryTroops, ", ", ScriptLocalization.SiegeTroops });
		Game.Instance.TroopWeakAgainst.Add(1, new string[]
		    { ScriptLocalization.RangedTroops });
		
		Game.Instance.TroopStrongAgainst.Add(2, new string[]
		    { ScriptLocalization.InfantryTroops, ", ", ScriptLocalization.SiegeTroops });
		Game.Instance.TroopWeakAgainst.Add(2, new string[]
		    { ScriptLocalization.CavalryTroops });
		
		Game.Instance.TroopStrongAgainst.Add(3, new string[]
		    { ScriptLocalization.RangedTroops, ", ", ScriptLocalization.SiegeTroops });
		Game.Instance.TroopWeakAgainst.Add(3, new string[]
		    { ScriptLocalization.InfantryTroops });
		
		Game.Instance.TroopStrongAgainst.Add(4, new string[]
		    { "-" });
		Game.Instance.TroopWeakAgainst.Add(4, new string[]
		    { ScriptLocalization.InfantryTroops, ", ", ScriptLocalization.CavalryTroops, ", ", ScriptLocalization.RangedTroops });
	}
	
	// Unity OnEnable method
	private void OnEnable()
	{
		// Only the reference is cached here; the buttons are built later by SetBarracks.
		troopList = GameManager.Instance.troops;

		// Closes a train menu left open from the previous visit.
		if( trainTroopsMenu.activeSelf )
		{
			NGUITools.SetActive(trainTroopsMenu, false);
		}
		
		CheckTrainingActive();
	}

	// Set barracks data
	public void SetBarracks()
	{
		// Depends on troopList from OnEnable, so this must run after the window is enabled.
		AddTroopListings();
		
		CheckTrainingActive();
	}

	// Troop training handler
	public void CheckTrainingActive()
	{
		// A null timer and a timer with zero or negative time left both take the collapsed branch.
		if( Game.Instance.TrainTimer != null && Game.Instance.TrainTimer.TimeLeft > 0 )
		{
			// Expanded strip: 84 high and fully visible, with its bottom anchor at -74.
			timeDisplayHolder.GetComponent<UIWidget>().height = 84;
			timeDisplayHolder.GetComponent<UIWidget>().alpha = 1;

			timeDisplayHolder.GetComponent<UIWidget>().topAnchor.absolute = 6;
			timeDisplayHolder.GetComponent<UIWidget>().leftAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().rightAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().bottomAnchor.absolute = -74;

			NGUITools.SetActive(timeDisplayHolder, true);

			// Anchors are recalculated after activation so the new absolute offsets take effect.
			timeDisplayHolder.GetComponent<UIWidget>().ResetAndUpdateAnchors();
			timerDisplay.DisplayTimer( Game.Instance.TrainTimer );
		}
		else
		{
			// Collapsed strip: bottom anchor 4, height 2 and alpha 0, then deactivated.
			timeDisplayHolder.GetComponent<UIWidget>().topAnchor.absolute = 6;
			timeDisplayHolder.GetComponent<UIWidget>().leftAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().rightAnchor.absolute = 0;
			timeDisplayHolder.GetComponent<UIWidget>().bottomAnchor.absolute = 4;

			timeDisplayHolder.GetComponent<UIWidget>().height = 2;
			timeDisplayHolder.GetComponent<UIWidget>().alpha = 0;
			
			NGUITools.SetActive(timeDisplayHolder, false);

			timeDisplayHolder.GetComponent<UIWidget>().ResetAndUpdateAnchors();
		}
	}

	// Method to create troops list
	private void AddTroopListings()
	{
		// troopCount is declared outside the loop, so when UserTroops is empty it stays 0 for
		// every troop.
		totalTroops = 0;
		uint troopCount = 0;
		
		foreach( var troop in troopList )
		{
			if( Game.Instance.UserTroops.Count > 0 )
			{
				// Counts are nested by tier, then type, both as strings; Tier 2 Type 3 reads
				// UserTroops["2"]["3"].
				JSONNode tierType = Game.Instance.UserTroops[ troop.Tier.ToString() ];
				object tempAmount;
				if( tierType.TryGetValue( troop.Type.ToString(), out tempAmount ) )
				{
					troopCount = ConvertJson.ToUInt32 (tempAmount);
				}
				else
				{
					// A type missing from the tier node counts as zero rather than reusing the
					// previous troop's count.
					troopCount = 0;
				}
			}

			// Instantiate troop button
			GameObject listItem = NGUITools.AddChild( grid, troopButtonGo );

			// Get instance reference
			UITroopButton troopButton = listItem.GetComponent< UITroopButton >();
			troopButton.troopAmount.text = Utils.FormatNumber( troopCount );
			troopButton.troopName.text = troop.Name;
			// For example, Tier 2 Type 3 gives the sprite "troop_tier_2_3".
			troopButton.troopIcon.spriteName = "troop_tier_" + troop.Tier + "_" + troop.Type;;

			// Get/set scroll view reference
			UIDragScrollView dragScrollView = listItem.GetComponent< UIDragScrollView >();
			dragScrollView.scrollView = troopScrollView;
			
			// Names the clone in the hierarchy, for example "Troop Tier: 2 Type: 3".
			listItem.name = "Troop Tier: " + troop.Tier + " Type: " + troop.Type; 
			
			// Set locked/unlocked display
			if( troop.Tier == 2 && troop.Type == 1 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Pikemen );
			}
			else if( troop.Tier == 2 && troop.Type == 2 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Longbowmen );
			}
			else if( troop.Tier == 2 && troop.Type == 3 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_HeavyCavalry );
			}
			else if( troop.Tier == 2 && troop.Type == 4 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Ballista );
			}
			else if( troop.Tier == 3 && troop.Type == 1 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_ArmoredSwordsmen );
			}
			else if( troop.Tier == 3 && troop.Type == 2 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Crossbowmen );
			}
			else if( troop.Tier == 3 && troop.Type == 3 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Templars );
			}
			else if( troop.Tier == 3 && troop.Type == 4 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Catapult );
			}
			else if( troop.Tier == 4 && troop.Type == 1 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_RoyalGuard );
			}
			else if( troop.Tier == 4 && troop.Type == 2 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Musketeers );
			}
			else if( troop.Tier == 4 && troop.Type == 3 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_WarElephants );
			}
			else if( troop.Tier == 4 && troop.Type == 4 )
			{
				SetTroopState( troopButton, ResearchTypes.Type.Military_Trebuchet );
			}

			// Add button event logic
			UIButton troopEntryButton = listItem.GetComponent< UIButton >();

			// The handler is chosen at build time; finishing a research later changes nothing
			// until the list is rebuilt.
			if( ! troopButton.isLocked )
			{
				EventDelegate.Add( troopEntryButton.onClick, GameManager.Instance.uiScripts.uiTrainTroopsMenu.ShowTrainMenu );
			}
			else
			{
				// A locked troop opens a modal whose confirm action opens the research window on
				// the Military category and whose cancel action closes the modal.
				EventDelegate.Add( troopEntryButton.onClick, () =>
				{
					GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
					() =>
					{
						GameManager.Instance.uiWindows.researchTrees.GetComponent<UIResearchTrees>().SetResearchCategory(ResearchTypes.Category.Military);
						if( GameManager.Instance.uiWindows.researchTrees != null )
						{
							UIWindow.Show( GameManager.Instance.uiWindows.researchTrees, true );
						}
					},
					GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal,
					ScriptLocalization.CantTrainTroops,
					ScriptLocalization.TroopsNeedResearch,
					false);
					UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0.0f, true);
				});
			}
			
			// Dictionary.Add throws if the same object is added twice; ClearView empties the map
			// with the list.
			troopMenuEntries.Add( listItem, troop );

			// The total includes locked troops, because every listed count is added.
			totalTroops += troopCount;
		}
		
		totalTroopsLabel.text = ScriptLocalization.BarracksTotalTroops + ": " + Utils.FormatNumber( totalTroops ) ;
		
		// Repositioned once after all children exist, instead of once per added button.
		grid.GetComponent< UIGrid >().Reposition();
	}

	/// <summary>
	/// Reads the research slot indexed by the enum's integer value. The troop is unlocked only when
	/// that slot exists and its level is above 0; the lock sprites and isLocked are set to match.
	/// </summary>
	private void SetTroopState( UITroopButton troopButton, ResearchTypes.Type researchType)
	{
		if (Game.Instance.Researches [(int)researchType] != null && Game.Instance.Researches [(int)researchType].CurrentLevel > 0)
		{
			troopButton.lockedSprite.gameObject.SetActive (false);
			troopButton.lockedBackgroundSprite.gameObject.SetActive (false);
			troopButton.isLocked = false;
		} 
		else
		{
			troopButton.lockedSprite.gameObject.SetActive (true);
			troopButton.lockedBackgroundSprite.gameObject.SetActive (true);
			troopButton.isLocked = true;
		}
	}

	// Unity UIWindow OnDisable method
	private void OnDisable()
	{
		// Tearing the list down on disable is why SetBarracks must rebuild it on each visit.
		ClearView();
	}
	
	public void ClearView()
	{
		// Skipped while the game is shutting down.
		if( ! GameManager.isShuttingDown )
		{
			// Always removes child 0. The loop ends because NGUITools.Destroy detaches the child
			// right away, whereas Unity's Destroy itself is deferred to the end of the frame.
			while( grid.transform.childCount > 0 )
			{
				NGUITools.Destroy( grid.transform.GetChild( 0 ).gameObject );
			}
			// Cleared together with the buttons, so a later build can Add the new buttons without
			// meeting stale keys.
			troopMenuEntries.Clear();
		}
	}
}

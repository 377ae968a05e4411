/*
 * Sets up a two-button confirmation modal. SetValues replaces both click handlers and texts,
 * restores the default Ok and Cancel labels and hides the icon; the Customize methods then restyle
 * the buttons, so they must be called after SetValues. Disabling the modal clears everything
 * unless the last SetValues passed showFromSelf.
 */
using UnityEngine;
using I2.Loc;

public class UIGeneralModalWithConfirmation : MonoBehaviour 
{
	public UIButton okButton;
	public UIButton cancelButton;
	public UILabel headerLabel;
	public UILabel statementLabel;
	public UILabel okButtonLabel;
	public UILabel cancelButtonLabel;
	//this is a temporary fix for the CustomizeForSpeedUp function
	//func called and adds a sprite to the button which resets the spriteName to ""
	public UISprite okButtonIcon;

	/// <summary>
	/// Skips one clearing on disable; OnDisable then resets it to false.
	/// </summary>
	private bool showFromSelf;

	/// <summary>
	/// Sets the actions and texts as the overload below does, then the given button labels.
	/// </summary>
	public void SetValues(EventDelegate.Callback okAction, EventDelegate.Callback cancelAction, string headerText, string statementText, string okButtonLabel, string cancelButtonLabel, bool showFromSelf = false)
	{
		SetValues(okAction, cancelAction, headerText, statementText, showFromSelf).CustomizeButtons(okButtonLabel, cancelButtonLabel);
	}

	public UIGeneralModalWithConfirmation SetValues(EventDelegate.Callback okAction, EventDelegate.Callback cancelAction, string headerText, string statementText, bool showFromSelf = false)
	{
		// Clearing first means each call replaces any earlier handlers; a null action leaves that
		// button with none.
		okButton.onClick.Clear();
		cancelButton.onClick.Clear();
		this.showFromSelf = showFromSelf;
		
		if (okAction != null)
		{
			EventDelegate.Add(okButton.onClick, okAction);
		}
		
		if (cancelAction != null)
		{
			EventDelegate.Add(cancelButton.onClick, cancelAction);
		}
		
		headerLabel.text = headerText;
		statementLabel.text = statementText;

		okButtonLabel.text = ScriptLocalization.Ok;
		cancelButtonLabel.text = ScriptLocalization.Cancel;

		//temporarry fix for custom buttons
		okButtonIcon.gameObject.SetActive(false);
		// Returned so that the other overload can chain CustomizeButtons.
		return this;
	}

	public void CloseModal()
	{
		UIModal.Instance.Hide(gameObject, 0f);
	}

	void OnDisable()
	{
		if (!this.showFromSelf)
		{
			SetValues(null, null, string.Empty, string.Empty, false);
		}
		showFromSelf = false;
	}

	public void CustomizeForSpeedUp()
	{
		okButtonIcon.gameObject.SetActive(true);
		okButtonIcon.spriteName = "speedup_s";
		okButtonLabel.text = ScriptLocalization.SpeedUp;
		cancelButtonLabel.text = ScriptLocalization.Wait;
	}

	public void CustomizeForAskToBuyGold()
	{
		okButtonIcon.gameObject.SetActive(true);
		okButtonIcon.spriteName = "gold_s";
		okButtonLabel.text = ScriptLocalization.GetItem;
		cancelButtonLabel.text = ScriptLocalization.Cancel;
	}

	public void CustomizeButtons(string okLabel, string cancelLabel)
	{
		okButtonLabel.text = okLabel;
		cancelButtonLabel.text = cancelLabel;
	}
}

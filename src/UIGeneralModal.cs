/*
 * Fills a three-label modal and moves the message down when a subtitle is shown; disabling the
 * modal clears all three labels.
 */
using UnityEngine;

public class UIGeneralModal : MonoBehaviour 
{
	public UILabel titleLabel;
	public UILabel subTitleLabel;
	public UILabel messageLabel;

	public void SetValues(string title, string description, string message)
	{
		titleLabel.text = title;
		subTitleLabel.text = description;
		messageLabel.text = message;

		// The top offset is -55 with a subtitle and -40 without; a null description counts as
		// non-empty.
		if(description != string.Empty)
		{
			messageLabel.topAnchor.absolute = -55;
		}
		else
		{
			messageLabel.topAnchor.absolute = -40;
		}

		subTitleLabel.ResetAndUpdateAnchors();

	}

	/// <summary>
	/// Unity editor reset hook that finds the three labels by child name.
	/// </summary>
	void Reset()
	{
		this.titleLabel = Utils.GetTransform("1. Title Label", base.transform).gameObject.GetComponent<UILabel>();
		this.subTitleLabel = Utils.GetTransform("2. Description", base.transform).gameObject.GetComponent<UILabel>();
		this.messageLabel = Utils.GetTransform("Message Label", base.transform).gameObject.GetComponent<UILabel>();
	}

	private void OnDisable()
	{
		this.SetValues(string.Empty, string.Empty, string.Empty);
	}
}

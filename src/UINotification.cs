using UnityEngine;

/// <summary>
/// Toast at the top of the screen: Show fills the title, text and icon, activates the object and
/// hides it again after displayTime seconds.
/// </summary>
public class UINotification : MonoBehaviour
{
	private static UINotification m_Instance;

	public UILabel titleLabel;
	public UILabel textLabel;
	public UISprite iconSprite;
	public float displayTime = 4f;

	/// <summary>
	/// The scene's notification registers itself in Awake and hides until the first Show; without
	/// one, a plain one is built.
	/// </summary>
	public static UINotification Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject go = new GameObject("UI Notification");
				go.SetActive(false);
				m_Instance = go.AddComponent<UINotification>();
				m_Instance.titleLabel = NGUITools.AddChild(go).AddComponent<UILabel>();
				m_Instance.textLabel = NGUITools.AddChild(go).AddComponent<UILabel>();
				m_Instance.iconSprite = NGUITools.AddChild(go).AddComponent<UISprite>();
			}
			return m_Instance;
		}
	}

	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
			gameObject.SetActive(false);
		}
	}

	public void Show(string title, string text, string icon)
	{
		titleLabel.text = title;
		textLabel.text = text;
		iconSprite.spriteName = icon;
		NGUITools.SetActive(gameObject, true);
		CancelInvoke("Hide");
		Invoke("Hide", displayTime);
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
}

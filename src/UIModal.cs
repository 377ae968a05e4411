using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pop-up modals: GameObjects shown over the current window, with the shared overlay sprite of
/// GameManager.uiModals behind them while any is open. The open ones are kept in a list.
/// </summary>
public class UIModal : MonoBehaviour
{
	private static UIModal m_Instance;

	private List<GameObject> m_Modals = new List<GameObject>();

	public static UIModal Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new GameObject("UI Modal").AddComponent<UIModal>();
			}
			return m_Instance;
		}
	}

	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
		}
	}

	/// <summary>
	/// Shows the modal after delay seconds. With hideOnClick, any button of the modal also closes
	/// it after its own action ran.
	/// </summary>
	public void Show(GameObject modal, float delay = 0f, bool hideOnClick = false)
	{
		if (hideOnClick)
		{
			foreach (UIButton button in modal.GetComponentsInChildren<UIButton>(true))
			{
				// An action that cleared the button's handlers refilled the modal for a next step: it stays.
				List<EventDelegate> onClick = button.onClick;
				EventDelegate hide = null;
				hide = EventDelegate.Add(onClick, () => { if (onClick.Contains(hide)) StartCoroutine(IHide(modal, 0f)); });
			}
		}
		if (delay > 0f)
		{
			StartCoroutine(IShow(modal, delay));
			return;
		}
		m_Modals.Remove(modal);
		m_Modals.Add(modal);
		SetOverlay(true);
		NGUITools.SetActive(modal, true);
	}

	public void Hide(GameObject modal, float delay = 0f)
	{
		if (delay > 0f)
		{
			StartCoroutine(IHide(modal, delay));
			return;
		}
		m_Modals.Remove(modal);
		NGUITools.SetActive(modal, false);
		if (m_Modals.Count == 0)
		{
			SetOverlay(false);
		}
	}

	public void HideAll()
	{
		while (m_Modals.Count > 0)
		{
			Hide(m_Modals[m_Modals.Count - 1]);
		}
		SetOverlay(false);
	}

	public void HideExistingAndShow(GameObject modal)
	{
		HideAll();
		Show(modal);
	}

	private IEnumerator IShow(GameObject modal, float delay)
	{
		yield return new WaitForSeconds(delay);
		Show(modal);
	}

	// Waits at least a frame, so a button's click handlers finish before the modal closes.
	private IEnumerator IHide(GameObject modal, float delay)
	{
		yield return null;
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		Hide(modal);
	}

	private void SetOverlay(bool isVisible)
	{
		UISprite overlay = GameManager.Instance.uiModals.modalOverlay;
		if (overlay != null)
		{
			NGUITools.SetActive(overlay.gameObject, isVisible);
		}
	}
}

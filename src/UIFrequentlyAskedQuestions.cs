using SimpleJson;
using UnityEngine;

/// <summary>
/// The FAQ overlay: asks the server for the questions when it opens and lists them, a row per
/// question with its answer ({"question", "answer"}). The request blocks the UI until the list
/// arrives.
/// </summary>
public class UIFrequentlyAskedQuestions : MonoBehaviour
{
	public UITable table;
	public UIDetailRow rowPrefab;

	void OnEnable()
	{
		GameManager.UpdateFrequentlyAskedQuestions += Show;
		GameManager.Instance.GetFrequentlyAskedQuestions();
	}

	void OnDisable()
	{
		GameManager.UpdateFrequentlyAskedQuestions -= Show;
	}

	void Show(JSONArray faqs)
	{
		Utils.ClearChildren(table.transform);
		foreach (JSONNode faq in faqs)
		{
			UIDetailRow row = NGUITools.AddChild(table.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
			row.leftValue.text = faq["question"].Value;
			row.rightValues[0].text = faq["answer"].Value;
		}
		table.Reposition();
	}
}

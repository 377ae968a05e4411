/*
 * Shows the alliances a player can join. On enable it shows the loader, subscribes InitList to
 * GameManager.UpdateJoinAlliances and requests the list; InitList then hands the result to the
 * InfiniteListPopulator. On disable it unsubscribes and destroys every row, so each opening starts
 * from an empty grid and a fresh request.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJoinAllianceTab: MonoBehaviour
{
    public UIScrollView scrollView;
    public GameObject allianceRowPrefab;
    public UIGrid grid;
    public GameObject preloader;
    public GameObject noResultsLabel;

    void OnEnable()
    {
        scrollView.ResetPosition();
        ShowLoader();
        // The handler is subscribed before the request, so the result is still caught if
        // GetJoinAlliances raises the event at once.
        GameManager.UpdateJoinAlliances += InitList;
        GameManager.Instance.GetJoinAlliances();
    }

    void OnDisable()
    {
        scrollView.ResetPosition();
        GameManager.UpdateJoinAlliances -= InitList;
        ClearList();
    }

    public void InitList(List<Alliance> allianceList)
    {
        // An empty list shows the no-results label, but the table is still initialised with zero
        // rows; a filled list hides the loader.
        if (allianceList.Count == 0)
        {
            ShowNoResults();
        }
        else
        {
            preloader.SetActive(false);
        }
        
        // InitTableView takes a non-generic ArrayList, so the alliances are copied into one.
        var arrList = new System.Collections.ArrayList(allianceList);

        GetComponent<InfiniteListPopulator>().InitTableView(arrList);
    }

    public void ClearList()
    {
        // The pool is emptied before the rows are destroyed, so it keeps no references to
        // destroyed rows.
        GetComponent<InfiniteListPopulator>().itemsPool.Clear();
        while (grid.gameObject.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.gameObject.transform.GetChild(0).gameObject);
        }
        ShowLoader();
    }

    public void ShowLoader()
    {
        preloader.SetActive(true);
        noResultsLabel.SetActive(false);
    }

    public void ShowNoResults()
    {
        preloader.SetActive(false);
        noResultsLabel.SetActive(true);
    }
}

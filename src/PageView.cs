/*
 * Pages through a horizontal row of items, one item per page, by sliding listContainer.
 * CurrentPage is an index into itemLists. NextPage and PreviousPage change it, call UpdateLayout
 * to refresh the arrows and fire OnPageChanged, then move the container to -(itemWidth + spacing)
 * times the page. Awake reads the HorizontalLayoutGroup from listContainer, and ChangePage uses
 * its spacing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(RectTransform))]
public class PageView : MonoBehaviour {
    public enum Direction { VERTICAL, HORIZONTAL }
    HorizontalLayoutGroup horLayoutGroup;

    public GameObject listContainer;
    public GameObject prevArrow;
    public GameObject nextArrow;
    List<GameObject> itemLists = new List<GameObject>();
    public System.Action OnPageChanged;

    public int itemWidth = 0;

    private int _currentPage;
    public int CurrentPage
    {
        get { return _currentPage; }
        set { _currentPage = value; }
    }
    public int ItemCount
    {
        get { return itemLists.Count; }
    }
    public bool CurrentlyInLastPage
    {
        // With no items, ItemCount - 1 is -1, so page 0 counts as both the first and the last
        // page.
        get { return CurrentPage >= ItemCount - 1; }
    }
    public bool CurrentlyInFirstPage
    {
        get { return CurrentPage == 0; }
    }
	public int LastPage
    {
        get { return ItemCount - 1; }
    }

    void Awake()
    {
        horLayoutGroup = (HorizontalLayoutGroup) listContainer.GetComponent<HorizontalLayoutGroup>();
    }

    public void UpdateLayout()
    {
        prevArrow.SetActive(CurrentPage > 0);
        // The next arrow shows only while pages remain after the current one. For example, with 3
        // items it hides on page 2.
        nextArrow.SetActive(CurrentPage < ItemCount - 1);

        if (OnPageChanged != null)
        {
            OnPageChanged();
        }
    }

    public void NextPage(bool withAnim = true)
    {
        CurrentPage++;
        UpdateLayout();
        StartCoroutine(ChangePage(withAnim));
    }

    public void PreviousPage(bool withAnim = true)
    {
        CurrentPage--;
        UpdateLayout();
        StartCoroutine(ChangePage(withAnim));
    }

    IEnumerator ChangePage(bool withAnim)
    {
        if (withAnim)
        {
            // For example, with itemWidth 300, spacing 20 and page 2, the container slides to x =
            // -640 over 0.5 s.
            listContainer.transform.DOLocalMoveX((itemWidth + horLayoutGroup.spacing) * -CurrentPage, 0.5f);
        }
        else
        {
            // The non-animated path sets x directly and keeps the current y and z.
            listContainer.transform.localPosition = new Vector3((itemWidth + horLayoutGroup.spacing) * -CurrentPage, listContainer.transform.localPosition.y, listContainer.transform.localPosition.z);
        }

        yield return null;
    }

    public void AddToList(GameObject addGO)
    {
        itemLists.Add(addGO);
        addGO.transform.SetParent(listContainer.transform, false);
        UpdateLayout();
    }

    /// <summary>
    /// Unlike the single-item overload, this one adds the items to the list without reparenting
    /// them under listContainer.
    /// </summary>
    public void AddToList(List<GameObject> addGOList)
    {
        foreach (var item in addGOList)
        {
            itemLists.Add(item);
        }
        UpdateLayout();
    }


    public void RemoveFromList(int pageNumber)
    {
        // Stepping back first, without animation, keeps CurrentPage inside the list when the page
        // being shown is the last one and it is removed.
        if (CurrentlyInLastPage && !CurrentlyInFirstPage)
        {
            PreviousPage(false);
        }

        var deleteGO = itemLists[pageNumber];
        deleteGO.transform.SetParent(null);
        // Remove by reference drops the first matching entry, and Destroy then removes the object
        // itself.
        itemLists.Remove(deleteGO);

        Destroy(deleteGO);

        UpdateLayout();
    }
}

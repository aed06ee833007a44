using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One section of the shop: the product views of one kind of product placed under it and the scroll
/// bar that moves them. Showing and hiding the section, and updating its views, are reported to the
/// kind of section.
/// </summary>
public abstract class ShopView : MonoBehaviour
{
    [SerializeField]
    [Tooltip("The kind of product the section shows.")]
    private ShopProductType productType;

    [SerializeField]
    [Tooltip("Scroll bar, giving the position of the products list from 0 (start) to 1 (end).")]
    private UIScrollBar scrollBar;

    [SerializeField]
    [Tooltip("Seconds to scroll across the whole list.")]
    private float timeToScrollThroughWholeList = 1f;

    public ShopProductType ProductType
    {
        get { return productType; }
    }

    public IList<ShopProductView> ShopProductViews
    {
        get { return GetComponentsInChildren<ShopProductView>(true); }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        OnShow();
    }

    public void Hide()
    {
        OnHide();
        gameObject.SetActive(false);
    }

    public void UpdateView()
    {
        foreach (var productView in ShopProductViews)
        {
            productView.UpdateView();
        }

        OnViewUpdated();
    }

    /// <summary>
    /// Moves the list to the position (0 to 1); not instantly, the move takes the part of
    /// timeToScrollThroughWholeList that the distance covers.
    /// </summary>
    public void ScrollTo(float position, bool instantly)
    {
        StopAllCoroutines();

        if (instantly)
        {
            scrollBar.value = position;
        }
        else
        {
            StartCoroutine(Scroll(position));
        }
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    protected virtual void OnViewUpdated()
    {
    }

    private IEnumerator Scroll(float position)
    {
        float start = scrollBar.value;
        float duration = Mathf.Abs(position - start) * timeToScrollThroughWholeList;
        float elapsed = 0f;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            scrollBar.value = Mathf.Lerp(start, position, elapsed / duration);
            yield return null;
        }

        scrollBar.value = position;
    }
}

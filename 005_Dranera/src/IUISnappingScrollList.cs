/*
 * Scroll list that adds snapping, with an event and the current snapped item, a step size, and
 * forward and backward scrolling.
 */
using System;

/// <summary>
/// Restates the enumerable bases already inherited through IUIScrollList.
/// </summary>
public interface IUISnappingScrollList : System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<IUIScrollListItem>, IUIScrollList
{
	event Action<IUIScrollListItem> SnappedToItem;

	bool Snap { get; set; }

	IUIScrollListItem SnappedItem { get; }

	int ScrollStep { get; set; }

	void ScrollForward(float speedFactor);

	void ScrollBackward(float speedFactor);
}

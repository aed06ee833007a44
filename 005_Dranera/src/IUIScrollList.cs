/*
 * Contract for a UI list of scroll items that can be enumerated and indexed, edited by item or by
 * position, and scrolled to an item, an index or a raw position.
 */
using System.Collections;
using System.Collections.Generic;

public interface IUIScrollList : IEnumerable, IEnumerable<IUIScrollListItem>
{
	int Count { get; }

	bool IsDragEnabled { get; set; }

	/// <summary>
	/// The list position is a float, while item positions and indexes are ints.
	/// </summary>
	float Position { get; }

	IUIScrollListItem this[int itemIndex] { get; }

	bool Contains(IUIScrollListItem item);

	int PositionOf(IUIScrollListItem item);

	/// <summary>
	/// Add and Insert reposition at once unless repositionImmediately is passed as false.
	/// </summary>
	void Add(IUIScrollListItem item, bool repositionImmediately = true);

	void Insert(IUIScrollListItem item, int position, bool repositionImmediately = true);

	/// <summary>
	/// Both Remove overloads leave the removed item undestroyed unless toDestroy is true.
	/// </summary>
	void Remove(IUIScrollListItem item, bool repositionImmediately = true, bool toDestroy = false);

	void Remove(int position, bool repositionImmediately = true, bool toDestroy = false);

	void UpdateContents(int itemPosition);

	/// <summary>
	/// Every scroll call takes a speed factor that controls how fast the list moves.
	/// </summary>
	void ScrollToItem(IUIScrollListItem item, float speedFactor);

	void ScrollToItem(int index, float speedFactor);

	void ScrollTo(float listPosition, float speedFactor);

	void Clear(bool toDestroy);
}

/*
 * An item in a scroll list that raises drag vectors, reports its position, and can get or set the
 * list that owns it.
 */
using System;
using UnityEngine;

public interface IUIScrollListItem
{
	event Action<Vector2> Drag;

	int Position { get; }

	IUIScrollList GetScrollList();

	void SetScrollList(IUIScrollList scrollList);
}

using System;
using UnityEngine;

/// <summary>
/// One list row in the ladder: a place sprite plus, for places past the last sprite, a numeric
/// label.
/// </summary>
public class UILadderListItem : UIAlternantBackItemView
{
    /// <summary>
    /// View element representing list of place sprites. Single active child element represents place value.
    /// </summary>
    [SerializeField]
    private Transform ladderPlaceRoot;

    /// <summary>
    /// Text label describing current place.
    /// </summary>
    [SerializeField]
    private UILabel resultLabel;

    /// <summary>
    /// Only the child matching the place is left active; every other place sprite is turned off.
    /// </summary>
    protected void SetupLadderPlaceSprite(int place)
    {
        int placesCount = ladderPlaceRoot.childCount;
        // Places past the child count share the last sprite. With 5 children, place 3 gives index
        // 2 and place 9 gives index 4. Place 0 gives -1, so no sprite is shown.
        int placeIndex = Mathf.Min(place, placesCount) - 1;

        for (int i = 0; i < placesCount; ++i)
        {
            ladderPlaceRoot.GetChild(i).gameObject.SetActive(i == placeIndex);
        }

        // if last place sprite is active, it holds no value. Hence we need to show value in label.
        if (placeIndex == placesCount - 1)
        {
            // With 5 children, place 9 shows the last sprite and the label reads "9.".
            resultLabel.text = string.Format("{0}.", place);
        }
    }
}

using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// A grid of skill slots with the skill views placed in them. The slot pivots stand for the slot
/// indexes from the first slot index on; a slot may be closed behind doors, and a click on a slot
/// raises SlotSelected with its index. SkillViewsUpdated is raised whenever the list of views
/// changes.
/// </summary>
public class SkillsGridView : MonoBehaviour
{
    [SerializeField]
    private int firstSlotIndex;

    [SerializeField]
    private Transform[] slotPivots;

    [SerializeField]
    private UIEventButton[] slotButtons;

    [SerializeField]
    private GameObject[] slotDoors;

    [SerializeField]
    private GameObject mergeSkillFX;

    /// <summary>
    /// How near to a slot's pivot a dropped view counts as dropped on the slot.
    /// </summary>
    [SerializeField]
    private float slotRadius = 50f;

    /// <summary>
    /// The half size of the grid's background around its transform.
    /// </summary>
    [SerializeField]
    private Vector2 backgroundExtents = new Vector2(300f, 200f);

    private readonly List<SkillView> skillViews = new List<SkillView>();

    public event Action SkillViewsUpdated;

    public event Action<int> SlotSelected;

    public IList<SkillView> SkillViews
    {
        get { return skillViews; }
    }

    protected void Awake()
    {
        for (int i = 0; i < slotButtons.Length; i++)
        {
            int slotIndex = firstSlotIndex + i;
            slotButtons[i].Click += () => OnSlotSelected(slotIndex);
        }
    }

    public bool HasSlotWithIndex(int slotIndex)
    {
        return slotIndex >= firstSlotIndex && slotIndex < firstSlotIndex + slotPivots.Length;
    }

    public bool TryGetSkillSlotViewTransform(int slotIndex, out Transform slotTransform)
    {
        slotTransform = HasSlotWithIndex(slotIndex) ? slotPivots[slotIndex - firstSlotIndex] : null;
        return slotTransform != null;
    }

    public SkillView AddSkillView(SkillView skillView)
    {
        skillViews.Add(skillView);
        OnSkillViewsUpdated();
        return skillView;
    }

    /// <summary>
    /// A view the grid does not hold is ignored.
    /// </summary>
    public void RemoveSkillView(SkillView skillView)
    {
        if (skillViews.Remove(skillView))
        {
            OnSkillViewsUpdated();
        }
    }

    public void TryDestroySkillView(SkillView skillView)
    {
        if (skillViews.Remove(skillView))
        {
            Destroy(skillView.gameObject);
            OnSkillViewsUpdated();
        }
    }

    /// <summary>
    /// The doors close at once, animated or not.
    /// </summary>
    public void CloseDoors(int slotIndex, bool isAnimated)
    {
        slotDoors[slotIndex - firstSlotIndex].SetActive(true);
    }

    public void OpenDoors(SkillSlot skillSlot)
    {
        slotDoors[skillSlot.Index - firstSlotIndex].SetActive(false);
    }

    /// <summary>
    /// Plays the merge effect at the slot when the slot is in this grid.
    /// </summary>
    public bool TryShowMergeSkillFX(int slotIndex)
    {
        Transform slotTransform;
        if (!TryGetSkillSlotViewTransform(slotIndex, out slotTransform))
        {
            return false;
        }

        mergeSkillFX.transform.position = slotTransform.position;
        mergeSkillFX.SetActive(false);
        mergeSkillFX.SetActive(true);
        return true;
    }

    /// <summary>
    /// What the dropped view lies on in this grid: the skill of the nearest slot within reach, an
    /// empty slot, or the grid's background. False when it lies outside the grid.
    /// </summary>
    internal bool TryGetDropTarget(SkillView droppedView, out SkillViewDropTarget dropTarget, out int slotIndex)
    {
        Vector3 position = droppedView.transform.position;
        for (int i = 0; i < slotPivots.Length; i++)
        {
            if (Vector3.Distance(slotPivots[i].position, position) <= slotRadius)
            {
                slotIndex = firstSlotIndex + i;
                int index = slotIndex;
                bool hasSkill = skillViews.Exists(view => view != droppedView && view.Skill.SlotIndex == index);
                dropTarget = hasSkill ? SkillViewDropTarget.Skill : SkillViewDropTarget.Slot;
                return true;
            }
        }

        slotIndex = -1;
        dropTarget = SkillViewDropTarget.SkillsGrid;
        Vector3 local = transform.InverseTransformPoint(position);
        return Mathf.Abs(local.x) <= backgroundExtents.x && Mathf.Abs(local.y) <= backgroundExtents.y;
    }

    private void OnSlotSelected(int slotIndex)
    {
        if (SlotSelected != null)
        {
            SlotSelected(slotIndex);
        }
    }

    private void OnSkillViewsUpdated()
    {
        if (SkillViewsUpdated != null)
        {
            SkillViewsUpdated();
        }
    }
}

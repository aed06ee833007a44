using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// A skill in a skills grid. A click raises Tapped; pressing raises Selected and lets the player
/// drag the view, and releasing it after a drag raises Dropped with what it was dropped on: a slot
/// of a grid, the skill in that slot, the background of a grid, or emptiness outside the grids.
/// A view that is not interactive ignores input.
/// </summary>
public class SkillView : MonoBehaviour
{
    private const int FRONT_DEPTH_OFFSET = 10;

    [SerializeField]
    private UISprite iconSprite;

    [SerializeField]
    private UILabel levelLabel;

    [SerializeField]
    private GameObject highlight;

    [SerializeField]
    private UILabel evolutionTimerLabel;

    [SerializeField]
    private UIPanel viewPanel;

    private bool isInteractive = true;
    private bool isDragged;
    private int defaultDepth;
    private Evolution evolution;

    public event Action<Skill> Tapped;

    public event Action<Skill> Selected;

    public event Action<SkillDroppedEventArgs> Dropped;

    public Skill Skill { get; private set; }

    public SkillGrade SkillGrade
    {
        get { return Skill.Grade; }
    }

    public bool IsInteractive
    {
        get { return isInteractive; }
        set { isInteractive = value; }
    }

    protected void Awake()
    {
        defaultDepth = viewPanel.depth;
    }

    protected void Update()
    {
        if (evolution != null)
        {
            evolutionTimerLabel.text = DateTimeUtility.ToShortSingleString(evolution.TimeRemaining);
        }
    }

    public void Initialize(Skill skill)
    {
        Skill = skill;
        UpdateView();
    }

    public void UpdateView()
    {
        iconSprite.spriteName = Skill.Name.ToString();
        levelLabel.text = Skill.Level.ToString();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowHighlight()
    {
        highlight.SetActive(true);
    }

    public void HideHighlight()
    {
        highlight.SetActive(false);
    }

    public void ShowEvolutionTimer(Evolution evolution)
    {
        this.evolution = evolution;
        evolutionTimerLabel.gameObject.SetActive(true);
    }

    public void HideEvolutionTimer()
    {
        evolution = null;
        evolutionTimerLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws the view over the other views until it settles in a slot.
    /// </summary>
    public void MoveWidgetForward()
    {
        viewPanel.depth = defaultDepth + FRONT_DEPTH_OFFSET;
    }

    protected void OnClick()
    {
        if (isInteractive && !isDragged && Tapped != null)
        {
            Tapped(Skill);
        }
    }

    protected void OnPress(bool isPressed)
    {
        if (!isInteractive)
        {
            return;
        }

        if (isPressed)
        {
            isDragged = false;
            if (Selected != null)
            {
                Selected(Skill);
            }
        }
        else if (isDragged)
        {
            Drop();
        }
    }

    protected void OnDrag(Vector2 delta)
    {
        if (!isInteractive)
        {
            return;
        }

        if (!isDragged)
        {
            isDragged = true;
            MoveWidgetForward();
        }

        transform.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    /// <summary>
    /// Sent by the tween that moves the view into its slot.
    /// </summary>
    protected void OnTweenCompleted()
    {
        viewPanel.depth = defaultDepth;
    }

    private void Drop()
    {
        SkillViewDropTarget dropTarget = SkillViewDropTarget.Emptiness;
        int destinationSlotIndex = -1;

        SkillsGridView[] grids = FindObjectsOfType(typeof(SkillsGridView), false).Cast<SkillsGridView>().ToArray();
        foreach (SkillsGridView grid in grids)
        {
            if (grid.TryGetDropTarget(this, out dropTarget, out destinationSlotIndex))
            {
                break;
            }
        }

        if (Dropped != null)
        {
            Dropped(new SkillDroppedEventArgs(this, Skill.SlotIndex, dropTarget, destinationSlotIndex));
        }
    }
}

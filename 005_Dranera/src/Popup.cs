using System;
using UnityEngine;

/// <summary>
/// A window of the scene. Show activates the GameObject of the popup's panel and Hide deactivates
/// it; the panel is the UIPanel set in the scene, or else the one on the popup's own GameObject, so
/// a popup whose panel is its own GameObject is shown and hidden as a whole. Closed is raised on
/// every Hide.
/// </summary>
public class Popup : MonoBehaviour
{
    [SerializeField]
    private UILabel captionLabel;

    [SerializeField]
    private UIEventButton closeButton;

    [SerializeField]
    private UIPanel popupPanel;

    public event Action<Popup> Closed;

    public bool IsActive
    {
        get { return panel.gameObject.activeInHierarchy; }
    }

    /// <summary>
    /// Whether a tap on the fading background behind the popup may hide it.
    /// </summary>
    public bool CanBeHidedByFadePanel { get; set; }

    public virtual int Depth
    {
        get { return panel.depth; }
        set { panel.depth = value; }
    }

    protected UIPanel panel
    {
        get
        {
            if (popupPanel == null)
            {
                popupPanel = GetComponent<UIPanel>();
            }

            return popupPanel;
        }
    }

    protected GameObject CloseButton
    {
        get { return closeButton.gameObject; }
    }

    protected virtual void Awake()
    {
        if (closeButton != null)
        {
            closeButton.Click += CloseButton_Click;
        }
    }

    protected virtual void Start()
    {
    }

    public virtual void Show()
    {
        panel.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        panel.gameObject.SetActive(false);

        if (Closed != null)
        {
            Closed(this);
        }
    }

    /// <summary>
    /// Closing by the player; popups with a closing animation override it and hide at its end.
    /// </summary>
    public virtual void Close()
    {
        Hide();
    }

    protected void SetCaption(string caption)
    {
        captionLabel.text = caption;
    }

    protected void CloseButton_Click()
    {
        Close();
    }
}

using UnityEngine;

/// <summary>
/// The tabs of a soldier's skills window: the skills and the inventory. A click on a tab button
/// shows that tab's content and hides the other.
/// </summary>
public class SkillsTabsView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton skillsTabButton;

    [SerializeField]
    private UIEventButton inventoryTabButton;

    [SerializeField]
    private GameObject skillsContent;

    [SerializeField]
    private GameObject inventoryContent;

    public InventoriesTabs CurrentState { get; private set; }

    protected void Awake()
    {
        skillsTabButton.Click += () => SelectTab(InventoriesTabs.Skills);
        inventoryTabButton.Click += () => SelectTab(InventoriesTabs.Inventory);
    }

    private void SelectTab(InventoriesTabs tab)
    {
        CurrentState = tab;
        skillsContent.SetActive(tab == InventoriesTabs.Skills);
        inventoryContent.SetActive(tab == InventoriesTabs.Inventory);
    }
}

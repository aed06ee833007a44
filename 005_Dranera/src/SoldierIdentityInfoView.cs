using UnityEngine;

/// <summary>
/// Shows who a soldier is.
/// </summary>
public class SoldierIdentityInfoView : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;

    public void Show(ISoldier soldier)
    {
        gameObject.SetActive(true);
        nameLabel.text = soldier.FullName.ToString();
    }
}

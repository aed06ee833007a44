using UnityEngine;

/// <summary>
/// One parameter of a room improvement: its name, a value and, when given, the increase the next
/// upgrade brings.
/// </summary>
public class RoomImprovementParameterView : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel valueLabel;

    [SerializeField]
    private UILabel increaseLabel;

    public void Initialize(string parameterName, string value)
    {
        nameLabel.text = parameterName;
        valueLabel.text = value;
        increaseLabel.gameObject.SetActive(false);
    }

    public void Initialize(string parameterName, string value, string increase)
    {
        Initialize(parameterName, value);
        increaseLabel.text = increase;
        increaseLabel.gameObject.SetActive(true);
    }
}

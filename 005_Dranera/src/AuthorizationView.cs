using System;
using UnityEngine;

/// <summary>
/// The registration form: the army name typed by the player, the registration button and a
/// warning line.
/// </summary>
public class AuthorizationView : MonoBehaviour
{
    [SerializeField]
    private UIInput armyNameInput;

    [SerializeField]
    private UIEventButton registrationButton;

    [SerializeField]
    private UILabel warningLabel;

    /// <summary>
    /// Raised with the typed army name.
    /// </summary>
    public event Action<string> RegistrationButtonTap;

    protected void Awake()
    {
        registrationButton.Click += RegistrationButton_Click;
    }

    public void SetEnabledRegistrationButton(bool isEnabled)
    {
        registrationButton.isEnabled = isEnabled;
    }

    public void ShowWarning(string warning)
    {
        warningLabel.text = warning;
        warningLabel.gameObject.SetActive(true);
    }

    public void HideWarning()
    {
        warningLabel.gameObject.SetActive(false);
    }

    private void RegistrationButton_Click()
    {
        if (RegistrationButtonTap != null)
        {
            RegistrationButtonTap(armyNameInput.value);
        }
    }
}

/*
 * Handles a lost connection by showing a no-connection popup whose callback resends the failed
 * operation through the persistent RestClient. If the progress HUD was blocking input, it is
 * hidden while the popup is up. It is shown again just before the resend, so the retried request
 * runs under the same blocked state.
 */
using Dranera.Unity.Common.Networking.Rest;
using UnityEngine;

public class RestClinetFailureHandler : MonoBehaviour, IRestClientFailureHandler
{
  private IRestClient RestClientInstance { get { return PersistentGenericSingleton<RestClient>.Instance; } }

  public void HandleLostConnection(IBaseOperation operation)
  {
    bool showProgressHudWhileResend = false;
    if (PersistentGenericSingleton<ProgressHUD>.Instance.IsInputBlocked)
    {
      showProgressHudWhileResend = true;
      PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }

    PersistentGenericSingleton<CommonPopupManager>.Instance.ShowNoConnectionPopup(() => ResendRequest(operation, showProgressHudWhileResend));
  }

  private void ResendRequest(IBaseOperation operation, bool showProgressHudWhileResend)
  {
    if (showProgressHudWhileResend)
    {
      PersistentGenericSingleton<ProgressHUD>.Instance.Show();
    }

    RestClientInstance.ForceSendRequest(operation);
  }

  private string GetTranslation(string key)
  {
    return Loc.GetTranslation("ErrorMessages", key);
  }
}

/*
 * Adapts the Tapjoy SDK to the IRewardedVideo interface so callers can request, show and be told
 * about rewarded video ads. The constructor hooks handlers onto static Tapjoy and TJPlacement
 * events and creates one placement. Request either answers "not available" at once or asks the SDK
 * for content, whose success or failure callback then raises the available or not-available event.
 * Show plays the placement's content. The complete event is raised only when a view closes after
 * the SDK has reported the video finished, tying the reward to dismissal rather than playback end.
 */
using System;
using TapjoyUnity;
using UnityEngine;
using Dranera.PocketTroopers.Common;

public class TapJoyRewardedVideo : IRewardedVideo {

  /// <summary>
  /// Used both to create the placement and to filter request-success callbacks, which arrive
  /// through static events and so may concern other placements.
  /// </summary>
  private const string REWARDED_VIDEO_PLACEMENT_NAME = "video_unit";

  public event Action<IRewardedVideo> RewardedVideoAvailableResponse;
  public event Action<IRewardedVideo> RewardedVideoNotAvailableResponse;
  public event Action<IRewardedVideo> RewardedVideoComplete;

  public AdsProviderType ProviderType {
    get {return AdsProviderType.TapJoy;}
  }

  public int Priority {get;set;}

  private readonly TJPlacement directPlayPlacement;

  /// <summary>
  /// Set when the SDK reports the video finished and consumed on view close, so at most one
  /// complete event fires per finished video.
  /// </summary>
  private bool videoCompleted = false;

  /// <summary>
  /// Event hookup happens before the placement is created, so callbacks triggered by later requests
  /// already have handlers attached.
  /// </summary>
  public TapJoyRewardedVideo (int priority) {
    Priority = priority;

    Tapjoy.OnConnectSuccess += HandleConnectSuccess;
    Tapjoy.OnConnectFailure += HandleConnectFailure;

    Tapjoy.OnVideoStart += HandleVideoStart;
    Tapjoy.OnVideoError += HandleVideoError;
    Tapjoy.OnVideoComplete += HandleVideoComplete;
    Tapjoy.OnViewDidClose += HandleOnViewDidClose;

    TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
    TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
    TJPlacement.OnContentReady += HandlePlacementContentReady;
    TJPlacement.OnContentShow += HandlePlacementContentShow;
    TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
    TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
    TJPlacement.OnRewardRequest += HandleOnRewardRequest;

    directPlayPlacement = TJPlacement.CreatePlacement(REWARDED_VIDEO_PLACEMENT_NAME);
  }

  public void SetUserId(string userId) {
    Logger.Log(string.Format("TapJoy: SetUserId = {0}", userId), "ADVERTISEMENT");
    Tapjoy.SetUserID(userId);
  }

  public void Request() {
    Logger.Log("TapJoy: RequestContent", "ADVERTISEMENT");

    // When the SDK is not connected, subscribers get the not-available event synchronously, before
    // Request returns, and no content request is sent.
    if (!Tapjoy.IsConnected) {
      OnRewardedVideoNotAvailableResponse();

      return;
    }

    directPlayPlacement.RequestContent();
  }

  /// <summary>
  /// Shows whatever the placement holds, with no connection or availability check in this method.
  /// </summary>
  public void Show() {
    Logger.Log("TapJoy: ShowContent", "ADVERTISEMENT");

    directPlayPlacement.ShowContent();
  }

  private void HandleConnectSuccess() {
    Logger.Log("TapJoy: Handle Connect Success", "ADVERTISEMENT");
  }

  private void HandleConnectFailure() {
    Logger.Log("TapJoy: Handle Connect Failure", "ADVERTISEMENT");
  }

  private void HandleVideoStart() {
    Logger.Log("TapJoy: HandleVideoStarted", "ADVERTISEMENT");
  }

  private void HandleVideoError(string status) {
    Logger.Log("TapJoy: HandleVideoError, status: " + status, "ADVERTISEMENT");
  }

  private void HandleVideoComplete() {
    Logger.Log("TapJoy: HandleVideoComplete", "ADVERTISEMENT");

    videoCompleted = true;
  }

  /// <summary>
  /// The view type is ignored, so any closing view completes a pending reward.
  /// </summary>
  private void HandleOnViewDidClose(int viewType) {
    Logger.Log("TapJoy: HandleOnViewDidClose", "ADVERTISEMENT");

    if (videoCompleted) {
      // Cleared before raising the event, so a second close without a new completed video does not
      // raise it again.
      videoCompleted = false;
      OnRewardedVideoComplete();
    }
  }

  private void HandlePlacementRequestSuccess(TJPlacement placement) {
    // Both checks must pass. A successful request with no content, or one for another placement
    // name, counts as not available.
    if (placement.IsContentAvailable() && placement.GetName() == REWARDED_VIDEO_PLACEMENT_NAME) {
      Logger.Log("TapJoy: Content available for " + placement.GetName(), "ADVERTISEMENT");
      OnRewardedVideoAvailableResponse();
    } else {
      Logger.Log("TapJoy: No content available for " + placement.GetName(), "ADVERTISEMENT");
      OnRewardedVideoNotAvailableResponse();
    }
  }

  private void HandlePlacementRequestFailure(TJPlacement placement, string error) {
    Logger.Log("TapJoy: Request for " + placement.GetName() + " has failed because: " + error, "ADVERTISEMENT");
    OnRewardedVideoNotAvailableResponse();
  }

  private void HandlePlacementContentReady(TJPlacement placement) {
    Logger.Log("TapJoy: HandlePlacementContentReady", "ADVERTISEMENT");
  }

  private void HandlePlacementContentShow(TJPlacement placement) {
    Logger.Log("TapJoy: HandlePlacementContentShow", "ADVERTISEMENT");
  }

  private void HandlePlacementContentDismiss(TJPlacement placement) {
    Logger.Log("TapJoy: HandlePlacementContentDismiss", "ADVERTISEMENT");
  }

  private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId) {
    Logger.Log("TapJoy: HandleOnPurchaseRequest", "ADVERTISEMENT");
  }

  private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity) {
    Logger.Log("TapJoy: HandleOnRewardRequest", "ADVERTISEMENT");
  }

  /// <summary>
  /// These raisers skip the call when no handler is subscribed and pass this instance so listeners
  /// can tell providers apart.
  /// </summary>
  private void OnRewardedVideoAvailableResponse() {
    if (RewardedVideoAvailableResponse != null) {
      RewardedVideoAvailableResponse(this);
    }
  }

  private void OnRewardedVideoNotAvailableResponse() {
    if (RewardedVideoNotAvailableResponse != null) {
      RewardedVideoNotAvailableResponse(this);
    }
  }

  private void OnRewardedVideoComplete() {
    if (RewardedVideoComplete != null) {
      RewardedVideoComplete(this);
    }
  }
}

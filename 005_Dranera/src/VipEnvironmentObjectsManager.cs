/*
 * Builds the action sequences that switch the base's three VIP environment objects on or off;
 * callers run the returned action. The animated on-flow locks camera gestures and hides the UI. It
 * then moves the camera to the recruitment field and the overview while switching each object.
 * Finally it returns to an anchor and screen chosen by whether the army is empty, restores the top
 * panel, shows the subscription hint and unlocks gestures. The animated off-flow starts a black
 * screen flash and switches all objects off. Without animation, each flow is a single call across
 * the three objects.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Actions;
using Dranera.Unity.Game;
using UnityEngine;

/// <summary>
/// Manages the switching of the VIP objects in the environment with flow consiting of animations, logics and effects.
/// </summary>
public sealed class VipEnvironmentObjectsManager : MonoBehaviour
{
    /// <summary>
    /// Wait inserted after the UI is dismissed, before the first camera move.
    /// </summary>
    private const float FLASH_FADE_IN_TIME = 0.2f;

    private const float FLASH_FADE_OUT_TIME = 0.1f;

    private const float FADE_IN_TIME = 0.9f;

    private const float FADE_OUT_TIME = 0.5f;

    [Tooltip("Reference to the game object in the scene, which represents flags in recruitment field.")]
    [SerializeField]
    private VipEnvironmentObject flags;

    [Tooltip("Reference to the game object in the scene, which is responsible for VIP appearance of all VIP trainers in the gym.")]
    [SerializeField]
    private VipEnvironmentObject vipTrainers;

    [Tooltip("Reference to the game object in the scene, which is responsible for textures switching in military base.")]
    [SerializeField]
    private VipEnvironmentObject texturesSwitching;

    [Tooltip("Reference to the prefab, which implements autonomous fade in/out sequence.")]
    [SerializeField]
    private GameObject screenFlashPrefab;

    private ScreenFlash screenFlash;    
    
    private MenuScreensController ScreensController
    {
        get { return Singleton<MenuScreensController>.Instance; }
    }

    private MilitaryBaseCameraManager CameraManager
    {
        get { return Singleton<MilitaryBaseCameraManager>.Instance; }
    }

    private TopPanelPresenter TopPanelPresenter
    {
        get { return Singleton<TopPanelPresenter>.Instance; }
    }

    private void Awake()
    {
        // Created once per manager; every flash in the off-flow reuses this instance with a new
        // colour and new times.
        screenFlash = GetScreenFlash();
    }

    public ExecutingAction GetSwitchingVipOnAnimation(bool isAnimated)
    {
        if (isAnimated)
        {
            // GetLastCameraAnchor is evaluated as an argument when this sequence is built, but
            // GetLastScreen runs inside its lambda when that step executes. The anchor therefore
            // reflects the army at build time and the screen reflects it at run time.
            return new LinearMultyAction(
                 new FunctionalityAction(() => SetEnabledGestureNavigation(false)),
                 new FunctionalityAction(DismissUI),
                 new WaitForSecondsAction(this, FLASH_FADE_IN_TIME),
                 new AnchorCameraAction(CameraManager, MilitaryBaseCameraAnchorId.RecruitmentField),
                 new SwitchObjectVipAppearanceAction(flags),
                 new AnchorCameraAction(CameraManager, MilitaryBaseCameraAnchorId.HeadquartersOverview),
                 new SwitchObjectVipAppearanceAction(vipTrainers),
                 new SwitchObjectVipAppearanceAction(texturesSwitching),
                 new WaitForSecondsAction(this, FADE_OUT_TIME),
                 new AnchorCameraAction(CameraManager, GetLastCameraAnchor()),
                 new FunctionalityAction(() => ShowScreen(GetLastScreen())),
                 new FunctionalityAction(() => TopPanelPresenter.Show(false)),
                 new FunctionalityAction(ShowHint),
                 new FunctionalityAction(() => SetEnabledGestureNavigation(true)));
        }
        else
        {
            // Without animation, only the objects switch; UI, camera and gestures are left as they
            // are.
            return new FunctionalityAction(SwitchVipAppearanceOn);
        }

    }

    public ExecutingAction GetSwitchingVipOffFlow(bool isAnimated)
    {
        if (isAnimated)
        {
            return new LinearMultyAction(
                new FunctionalityAction(() => SetEnabledGestureNavigation(false)),
                new FunctionalityAction(() => ScreenFlash(FADE_OUT_TIME, FADE_IN_TIME, Color.black)),
                new FunctionalityAction(SwitchVipAppearanceOff),
                new FunctionalityAction(() => SetEnabledGestureNavigation(true)));
        }
        else
        {
            return new FunctionalityAction(SwitchVipAppearanceOff);
        }
    }

    private MilitaryBaseCameraAnchorId GetLastCameraAnchor()
    {
        Army army = GameContext.Game.Player.Army;
        // An empty army returns to the recruitment field; with any soldier, the camera goes to
        // HQRoom.
        return army.IsEmpty ? MilitaryBaseCameraAnchorId.RecruitmentField : MilitaryBaseCameraAnchorId.HQRoom;
    }

    private Type GetLastScreen()
    {
        Army army = GameContext.Game.Player.Army;
        return army.IsEmpty ? typeof(Dranera.PocketTroopers.RecruitmentFieldMenuScreen) : typeof(RoomScreen);
    }

    private void ShowScreen(Type screenType)
    {
        ScreensController.ShowScreen(screenType);
    }

    private void DismissUI()
    {
        ScreensController.HideCurrentScreen();
        PopupManager.HideActivePopups();
        TopPanelPresenter.Hide(false);
    }

    private void SetEnabledGestureNavigation(bool isEnabled)
    {
        // Disabling turns off both validation and gesture navigation. Enabling sets only
        // validation back and leaves IsGestureNavigationEnabled untouched.
        CameraManager.IsInnerControllerValidationActive = isEnabled;

        if (!isEnabled)
        {
            CameraManager.IsGestureNavigationEnabled = false;
        }
    }

    private ScreenFlash GetScreenFlash()
    {
        GameObject screenFlashInstance = (GameObject)Instantiate(screenFlashPrefab);
        return screenFlashInstance.GetComponent<ScreenFlash>();
    }

    private void SwitchVipAppearanceOff()
    {
        VipEnvironmentObject[] vipEnvironmentObjects = GetVipEnvironmentObjects();
        foreach (VipEnvironmentObject vipObject in vipEnvironmentObjects)
        {
            vipObject.SwitchVipAppearanceOff();
        }
    }

    private void SwitchVipAppearanceOn()
    {
        VipEnvironmentObject[] vipEnvironmentObjects = GetVipEnvironmentObjects();
        foreach (VipEnvironmentObject vipObject in vipEnvironmentObjects)
        {
            vipObject.SwitchVipAppearanceOn(true);
        }
    }

    private VipEnvironmentObject[] GetVipEnvironmentObjects()
    {
        // Same order in which the animated on-flow switches them: flags, trainers, textures.
        return new[]
        {
            flags,
            vipTrainers,
            texturesSwitching,
        };
    }

    private void ScreenFlash(float screenFadeOutTime, float screenFadeInTime, Color flashColor)
    {
        screenFlash.FlashColor = flashColor;
        // The first argument becomes FadeInTime, so the off-flow's call fades in over 0.5 s and
        // out over 0.9 s.
        screenFlash.FadeInTime = screenFadeOutTime;
        screenFlash.FadeOutTime = screenFadeInTime;
        screenFlash.Flash(false);
    }

    private void ShowHint()
    {
        // Shows the subscription's expiration hint in white as the last visible step of the
        // animated on-flow.
        VipSubscription vipSubscription = GameContext.Game.Player.VipSubscription;
        string hintText = vipSubscription.GetExpirationHint();
        UIHintController uiHintController = Singleton<UIHintController>.Instance;
        uiHintController.ShowHint(hintText, Color.white);
    }
}

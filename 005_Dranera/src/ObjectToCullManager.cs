/*
 * Hides one object and fades a set of transparent objects as the base camera moves between
 * anchors. Awake preloads both through AssetGPULoader and subscribes to camera navigation. A move
 * toward the recruitment field shows the culled object and fades the transparent objects in. A
 * move toward a room or the overview hides it and fades them out. When the camera settles, the
 * culled object is turned off for three anchors, and the command center also clears the
 * transparent objects at once. Recruiting a soldier runs the same start handling for the soldier's
 * room, then the end handling FADEOUT_TIME later.
 */
using Dranera.Unity.Game;
using Dranera.PocketTroopers.Common;
using UnityEngine;
using System.Collections;

/// <summary>
/// Class that manages hiding an object while camera is looking from specified side.
/// </summary>
public sealed class ObjectToCullManager : MonoBehaviour
{
    [SerializeField]
    private GameObject objectToCull;
    [SerializeField]
    private GameObject[] transparentObjects;

    private Army army;

    /// <summary>
    /// Grey level used for every transparent material's tint; only alpha changes between faded in
    /// and faded out.
    /// </summary>
    private const float COLOR = 0.555f;

    private const float FADEIN_TIME = 0.2f;
    private const float FADEOUT_TIME = 0.4f;

    private MilitaryBaseCameraManager MilitaryBaseCameraManager
    {
        get { return Singleton<MilitaryBaseCameraManager>.Instance; }
    }
    
    private void Awake()
    {
        army = GameContext.Game.Player.Army;
        // Starts with the culled object visible; the camera handlers decide later when to hide it.
        objectToCull.SetActive(true);

        Singleton<AssetGPULoader>.Instance.PreLoadObjectsRecursively(objectToCull.transform);
        foreach (GameObject gameObject in transparentObjects)
        {
            Singleton<AssetGPULoader>.Instance.PreLoadObjectsRecursively(gameObject.transform);
        }

        // Camera subscriptions last from Awake to OnDestroy. The army subscription is instead tied
        // to OnEnable and OnDisable.
        MilitaryBaseCameraManager.NavigationStarted += Instance_NavigationStarted;
        MilitaryBaseCameraManager.CameraAnchored += Instance_CameraAnchored;
    }
    
    private void OnDestroy()
    {
        // Unsubscribes only while the camera manager singleton still resolves to a live object.
        if (MilitaryBaseCameraManager != null)
        {
            MilitaryBaseCameraManager.NavigationStarted -= Instance_NavigationStarted;
            MilitaryBaseCameraManager.CameraAnchored -= Instance_CameraAnchored;
        }
    }

    private void OnDisable()
    {
        army.SoldierRecruited -= Army_SoldierRecruited;
    }

    private void OnEnable()
    {
        army.SoldierRecruited += Army_SoldierRecruited;
    }

    private void Army_SoldierRecruited(Soldier soldier)
    {
        RoomName roomName = soldier.GetRoom();
        // The soldier's room is mapped to a camera anchor and handled as if the camera had started
        // moving toward it.
        MilitaryBaseCameraAnchorId toAnchor = roomName.ToAnchorId();
        OnCameraStartMovement(toAnchor);
        // The matching end handling runs from this coroutine after FADEOUT_TIME rather than from a
        // CameraAnchored event.
        StartCoroutine(WaitForKASTILAnd(toAnchor));
    }

    private void Instance_CameraAnchored(CameraAnchor anchor)
    {
        var currentAnchor = anchor.NavigationInfo.AnchorId;
        OnCameraEndMovement(currentAnchor);
    }

    private void Instance_NavigationStarted(CameraAnchor anchor)
    {
        var targetAnchor = anchor.NavigationInfo.AnchorId;
        OnCameraStartMovement(targetAnchor);
    }
    
    /// <summary>
    /// Instantly sets every material to fully transparent and deactivates each object, without a
    /// tween. Renderer.materials gives per-renderer material instances, so shared materials are
    /// left unchanged.
    /// </summary>
    private void HideAll()
    {
        foreach (GameObject gameObject in transparentObjects) 
        {
            Renderer r = gameObject.GetComponent<Renderer>();
            foreach (Material m in r.materials)
            {
                m.color = new Color(COLOR, COLOR, COLOR, 0);
            }

            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// iTween calls this by name through the oncomplete entry in SetObjectAlpha, passing the
    /// oncompleteparams flag, so renaming it breaks fade completion. It toggles all transparent
    /// objects, not only the one whose fade finished.
    /// </summary>
    private void OnFadeFinished(bool isTransparentObjectsActive)
    {
        foreach (GameObject g in transparentObjects)
        {
            g.SetActive(isTransparentObjectsActive);
        }
    }

    /// <summary>
    /// Anchors with no case here, such as RecruitmentField, Gym and Hospital, leave objectToCull as
    /// it is.
    /// </summary>
    private void OnCameraEndMovement(MilitaryBaseCameraAnchorId currentAnchor)
    {
        switch (currentAnchor)
        {
            case MilitaryBaseCameraAnchorId.HeadquartersOverview:
                objectToCull.SetActive(false);
                break;
            case MilitaryBaseCameraAnchorId.CommandCenter:
                objectToCull.SetActive(false);
                HideAll();
                break;
            case MilitaryBaseCameraAnchorId.Warehouse:
                objectToCull.SetActive(false);
                break;
        }
    }

    private void OnCameraStartMovement(MilitaryBaseCameraAnchorId targetAnchor)
    {
        // A null reference inside the switch is caught and not rethrown. It is logged with whether
        // objectToCull was null, the target anchor and the time since level load.
        try
        {
            switch (targetAnchor)
            {
                case MilitaryBaseCameraAnchorId.RecruitmentField:
                    // Shown after 0.1 s, while the room anchors hide it after 0.3 s. Neither
                    // delayed coroutine is cancelled by a later move.
                    StartCoroutine(WaitAndSetActive(objectToCull, true, 0.1f));
                    foreach (GameObject envObject in transparentObjects)
                    {
                        // Showing the whole object, because it's too small for camera to render the whole object.
                        envObject.SetActive(true);
                        // Fades alpha to 1 over FADEIN_TIME; on completion OnFadeFinished(true)
                        // keeps the objects active.
                        SetObjectAlpha(envObject, 1, FADEIN_TIME, true);
                    }

                    break;
                case MilitaryBaseCameraAnchorId.CommandCenter:
                case MilitaryBaseCameraAnchorId.Gym:
                case MilitaryBaseCameraAnchorId.Hospital:
                case MilitaryBaseCameraAnchorId.Warehouse:
                case MilitaryBaseCameraAnchorId.HeadquartersOverview:
                    StartCoroutine(WaitAndSetActive(objectToCull, false, 0.3f));
                    foreach (GameObject envObject in transparentObjects)
                    {
                        // Fades alpha to 0 over FADEOUT_TIME; on completion OnFadeFinished(false)
                        // deactivates all transparent objects.
                        SetObjectAlpha(envObject, 0, FADEOUT_TIME, false);
                    }    

                    break;
            }
        }
        catch (System.NullReferenceException e)
        {
            string logMessage = string.Format("Object to cull is {0} NULL. Target anchor: {1}. TimeSinceLevelLoad: {2}", objectToCull == null ? string.Empty : "not", targetAnchor, Time.timeSinceLevelLoad);
            
            AnalyticLogger.LogException(logMessage, e.StackTrace);
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.SpacingRules", "SA1012:OpeningCurlyBracketsMustBeSpacedCorrectly", Justification = "It's OK without white spaces between brackets.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.SpacingRules", "SA1013:ClosingCurlyBracketsMustBeSpacedCorrectly", Justification = "It's OK without white spaces between brackets.")]
    private void SetObjectAlpha(GameObject target, float value, float time, bool isActiveAfterFade)
    {
        // Only alpha differs between fade targets; a fade-out aims at (0.555, 0.555, 0.555, 0).
        Color endColor = new Color(COLOR, COLOR, COLOR, value);
        Hashtable hash;
        // oncompletetarget is this manager's own GameObject, so iTween calls OnFadeFinished here
        // rather than on the faded object.
        hash = new Hashtable
        {
            { "color", endColor }, 
            { "time", time }, 
            { "oncomplete", "OnFadeFinished" }, 
            { "oncompletetarget", gameObject }, 
            { "oncompleteparams", isActiveAfterFade }
        };
        iTween.ColorTo(target, hash);
    }

    private IEnumerator WaitAndSetActive(GameObject obj, bool isActive, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        obj.SetActive(isActive);
    }

    // Waits for iTween's color fade before finishing the camera movement.
    private IEnumerator WaitForKASTILAnd(MilitaryBaseCameraAnchorId anchorId)
    {
        yield return new WaitForSeconds(FADEOUT_TIME);
        OnCameraEndMovement(anchorId);
    }
}

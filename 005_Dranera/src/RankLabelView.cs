/*
 * Keeps a rank label facing the way a given camera looks. Init stores the camera and writes the
 * level, and Update re-aims the billboard every frame.
 */
using System.Globalization;
using UnityEngine;

public class RankLabelView : MonoBehaviour
{
    [SerializeField]
    protected UILabel rankLabel;
    [SerializeField]
    protected Transform billboardTransform;

    private Transform targetCameraTransform;

    public Transform BillboardPivot
    {
        get
        {
            return billboardTransform;
        }
    }

    public void Init(Camera targetCamera, int level)
    {
        targetCameraTransform = targetCamera.transform;

        rankLabel.text = level.ToString(CultureInfo.InvariantCulture);
    }

    private void Update()
    {
        // Unity's bool conversion is false until Init runs or once the camera is destroyed, so
        // rotation is skipped then.
        if (targetCameraTransform)
        {
            // Aims along the camera's forward vector rather than at the camera position, so the
            // billboard stays parallel to the view plane.
            billboardTransform.LookAt(
                billboardTransform.position + targetCameraTransform.forward,
                targetCameraTransform.up);
        }
    }
}

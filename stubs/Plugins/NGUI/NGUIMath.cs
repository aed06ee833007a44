// Stand-in for the NGUI plugin: the bounds of the widgets under a transform, measured in that transform's space.
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive = false)
    {
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>(considerInactive);
        if (widgets.Length == 0)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }

        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget widget in widgets)
        {
            float halfWidth = widget.width * 0.5f;
            float halfHeight = widget.Height * 0.5f;
            Transform wt = widget.transform;
            for (int corner = 0; corner < 4; corner++)
            {
                // Corners lie around the widget's origin, as if every widget were centred, unlike
                // NGUI, which places them by each widget's pivot.
                Vector3 local = new Vector3(corner < 2 ? -halfWidth : halfWidth, corner % 2 == 0 ? -halfHeight : halfHeight, 0f);
                Vector3 point = trans.InverseTransformPoint(wt.TransformPoint(local));
                min = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
                max = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
            }
        }

        return new Bounds((min + max) * 0.5f, max - min);
    }
}

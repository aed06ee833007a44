// Stand-in for the NGUI plugin: a grid laying its active children out in one row, cellWidth apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public void Reposition()
    {
        Transform t = transform;
        int index = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }

            child.localPosition = new Vector3(cellWidth * index, 0f, child.localPosition.z);
            index++;
        }
    }
}

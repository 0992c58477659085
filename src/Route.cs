/*
 * Collects the child transforms as the ordered path the stones walk by index, and draws it as
 * green lines in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

public class Route : MonoBehaviour
{
    Transform[] childObjects;

    public List<Transform> childNodeList = new List<Transform>();

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green; // สีเส้น
        FillNodes();

        for (int i = 0; i < childNodeList.Count; i++)
        {
            Vector3 currentPos = childNodeList[i].position;
            if (i > 0)
            {
                Gizmos.DrawLine(childNodeList[i - 1].position, currentPos);
            }
        }
    }
    void FillNodes()
    {
        childNodeList.Clear();
        // This also returns the root itself, skipped below, and lists children depth-first, so
        // hierarchy order sets path order.
        childObjects = GetComponentsInChildren<Transform>();

        foreach (var item in childObjects)
        {
            if (item != transform)
            {
                childNodeList.Add(item);
            }
        }
    }

}

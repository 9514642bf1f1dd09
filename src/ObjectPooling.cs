/*
 * Hands out GameObjects for reuse. GetObject returns the first inactive object it created earlier,
 * or instantiates a random prefab from objectToPool as its child and tracks it; objects return to
 * the pool by being deactivated.
 */
using UnityEngine;
using System.Collections;

public class ObjectPooling : MonoBehaviour
{
    public GameObject[] objectToPool;
    internal ArrayList objectArrayList;
    // Use this for initialization
    void Awake()
    {
        objectArrayList = new ArrayList();
    }

    internal GameObject GetObject()
    {
        GameObject temp = null;
        for (int i = 0; i < objectArrayList.Count; i++)
        {
            if (((GameObject)objectArrayList[i]).activeSelf == false)
            {
                temp = ((GameObject)objectArrayList[i]);
                break;
            }
        }

        if (temp != null)
        {
            return temp;
        }

        // New instances start at the origin, so callers must set the position themselves.
        temp = Instantiate(objectToPool[UnityEngine.Random.Range(0, objectToPool.Length)], Vector3.zero, Quaternion.identity);
        temp.transform.parent = transform;
        objectArrayList.Add(temp);
        return temp;
    }
}

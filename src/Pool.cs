    /*
     * Keeps a fixed array of inactive copies of one prefab and hands them out by activating them.
     * CreatePool must run before GetObject, which otherwise has no array to scan.
     */
    using UnityEngine;

public class Pool : MonoBehaviour {

    private GameObject[] ObjectPool;
    private GameObject ObjectToPool;

    public void CreatePool(GameObject ObjectToPool, int numberOfObjects)
    {
        ObjectPool = new GameObject[numberOfObjects];
        this.ObjectToPool = ObjectToPool;
        for (int i = 0; i < ObjectPool.Length; i++)
        {
            ObjectPool[i] = Instantiate(ObjectToPool) as GameObject;
            ObjectPool[i].SetActive(false);
        }
    }

    public GameObject GetObject()
    {
        for (int i = 0; i < ObjectPool.Length; i++)
        {
            // A destroyed slot tests false here. It is refilled with a fresh inactive copy, which
            // a later call can return.
            if (ObjectPool[i])
            {
                if (!ObjectPool[i].activeSelf)
                {                    
                    ObjectPool[i].SetActive(true);
                    return ObjectPool[i];
                }
            }
            else
            {
                ObjectPool[i] = Instantiate(ObjectToPool) as GameObject;
                ObjectPool[i].SetActive(false);
            }
        }
        // Null when every live copy is already active.
        return null;
    }
}

using System.Collections.Generic;
using UnityEngine;

// Object pool for the small effects (dust, splashes, sparks, PLAYER_FX, FADE_OUT...).
// Each pool's copies are made once in Awake, inactive, under this object; SpawnFromPool
// hands them out in turn. The effects switch themselves off when done (PLAYER_FX, FADE_OUT),
// so a pooled prefab must not destroy itself.
public class OBJ_SPAWNER : MonoBehaviour
{
    public static OBJ_SPAWNER MainSpawner;

    [System.Serializable]
    public class POOL
    {
        public string TAG;
        public GameObject PREFAB;
        public int COUNT;
    }
    public List<POOL> POOLS = new List<POOL>();
    private Dictionary<string, Queue<GameObject>> POOL_DICTIONARY = new Dictionary<string, Queue<GameObject>>();

    void Awake()
    {
        MainSpawner = this;
        foreach (POOL P in POOLS)
        {
            Queue<GameObject> OBJECTS = new Queue<GameObject>();
            for (int i = 0; i < P.COUNT; i++)
            {
                GameObject OBJ = Instantiate(P.PREFAB, transform);
                OBJ.SetActive(false);
                OBJECTS.Enqueue(OBJ);
            }
            POOL_DICTIONARY.Add(P.TAG, OBJECTS);
        }
    }

    public GameObject SpawnFromPool(string tag, Vector3 pos)
    {
        if (!POOL_DICTIONARY.ContainsKey(tag))
        {
            return null;
        }
        GameObject OBJ = POOL_DICTIONARY[tag].Dequeue();
        OBJ.transform.position = pos;
        OBJ.SetActive(true);
        POOL_DICTIONARY[tag].Enqueue(OBJ);
        return OBJ;
    }
}

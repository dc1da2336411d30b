using UnityEngine;

/// <summary>
/// One shared T: the one the scene holds, else a new object with T that is kept across scene loads.
/// Subclasses keep their constructor protected, so Instance is the only way to reach them.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    GameObject singleton = new GameObject("(singleton) " + typeof(T).Name);
                    instance = singleton.AddComponent<T>();
                    DontDestroyOnLoad(singleton);
                }
            }
            return instance;
        }
    }
}

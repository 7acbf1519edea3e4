using UnityEngine;

/// <summary>
/// シングルトンの MonoBehaviour 基底クラス
/// One live instance per type, kept across scene loads. Instance finds the object in the scene
/// when nothing is cached yet (or the cached one was destroyed), so plain classes can use it at
/// any time without registering first.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    /// <summary>
    /// The live instance, or null when none exists.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (!IsAlive(instance))
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The first instance survives scene loads; a later copy (e.g. the logo scene loaded again)
    /// removes its own GameObject. Subclasses that need Awake override this and call base.Awake().
    /// </summary>
    protected virtual void Awake()
    {
        if (IsAlive(instance) && !ReferenceEquals(instance, this))
        {
            Destroy(gameObject);
            return;
        }
        instance = this as T;
        DontDestroyOnLoad(gameObject);
    }

    // Destroyed objects compare equal to null through UnityEngine.Object's operator.
    private static bool IsAlive(Object obj)
    {
        return obj != null;
    }
}

using System.Linq;
using UnityEngine;

/// <summary>
/// T must be the deriving class itself, for example Foo : SingletonMono&lt;Foo&gt;, so each type
/// gets its own static instance.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
    static bool applicationQuit = false;
    private static T _instance;
    public static T Instance
    {
        get
        {
            // Once the application starts quitting, this returns null and never creates an object.
            if (applicationQuit)
            {
                _instance = null;
                return _instance;
            }

            if ( _instance != null)
                return _instance;

            _instance = FindObjectOfType(typeof(T)) as T;
            if (_instance == null)
                Create();

            return _instance;
        }
    }

    /// <summary>
    /// Makes a new named GameObject; its Awake keeps it across scene loads and calls the
    /// CreateNewInstanceSuccessful hook.
    /// </summary>
    public static void Create()
    {
        string typeName = typeof(T).ToString() + "(Singleton)"; 
        _instance = new GameObject(typeName).AddComponent<T>();
    }

    void Awake()
    {
        // Another instance found stays the instance; the search alone would always find this one.
        _instance = FindObjectsOfType(typeof(T)).FirstOrDefault(o => o != this) as T;
        if (_instance == null)
        {
            gameObject.name = typeof(T).ToString() + "(Singleton)";
            _instance = this as T;
            DontDestroyOnLoad(_instance);
            _instance.CreateNewInstanceSuccessful();
        }
    }

    public virtual void CreateNewInstanceSuccessful() { }

    public bool IsExistInstance
    {
        get { return _instance != null; }
    }


    void OnApplicationQuit()
    {
        applicationQuit = true;
    }

    public virtual void Destroy()
    {
        if (IsExistInstance)
		{
			// DestroyImmediate removes the object now rather than at the end of the frame.
			UnityEngine.Object.DestroyImmediate(this.gameObject);
		}
    }
}

/// <summary>
/// Lazily creates one T per closed generic type, using its parameterless constructor, on the first
/// GetInst call, and returns that same object on every later call.
/// </summary>
public class SingletonObject<T>
{
    static T m_Singleton;

    public static T GetInst()
    {
        if (m_Singleton == null)
            m_Singleton = (T)System.Activator.CreateInstance(typeof(T));

        return m_Singleton;
    }
}

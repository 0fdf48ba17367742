/// <summary>
/// Plain singleton: one T is made with new() when the class is first used, and GetInstance returns
/// it.
/// </summary>
public class UnityGlobalObject<T> where T : new()
{
    static T _instance = new T();

    public static T GetInstance()
    {
        return _instance;
    }
}

using UnityEngine;

/// <summary>
/// Keeps the one object of type T; Awake stores it, so a subclass Awake hides this unless it calls
/// base.Awake.
/// </summary>
public class SingletonObject<T> : MonoBehaviour where T : SingletonObject<T> {
    public static T instance;

    public static T Instance
    {
        get { return instance; }
    }

    protected void Awake()
    {
        instance = (T)this;
    }
}

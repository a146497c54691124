/*
 * Static holder for the most recent instance of T.
 */
using UnityEngine;

public abstract class SingletonMono<T> : MonoBehaviour where T : class
{
    private static T instance;

    public static T Instance
    {
        get { return instance; }
    }

    public virtual void Awake()
    {
        // Each Awake overwrites the last value, so the last object to wake wins.
        instance = this as T;
    }
}

/*
 * Creates one T per closed generic type on first access, with a lock between two null checks so
 * threads racing on the first access create only one, then runs Init when T derives from
 * SingletonStatic<T>.
 */
using System;

public class SingletonStatic<T> where T : class
{
    protected static T _instance;

    public static T Instance
    {
        get
        {
            CreateSingleton(ref _instance);

            return _instance;
        }
    }

    /// <summary>
    /// 生成单例
    /// </summary>
    private static void CreateSingleton(ref T instance)
    {
        if (instance != null)
        {
            return;
        }

        lock (typeof(T))
        {
            if (instance == null)
            {
                // Needs a public parameterless constructor; otherwise Activator throws.
                instance = Activator.CreateInstance(typeof(T)) as T;
                (instance as SingletonStatic<T>)?.Init();
            }
        }
    }

    /// <summary>
    /// 创建单例，已存在时什么也不做
    /// </summary>
    public static void CreateInstance()
    {
        CreateSingleton(ref _instance);
    }

    /// <summary>
    /// Runs once, right after the instance is created.
    /// </summary>
    public virtual void Init()
    {
    }
}

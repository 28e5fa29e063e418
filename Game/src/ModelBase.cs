/*
 * Base for singleton models: empty Init and OnReconnect hooks, and OnDestory resetting _inst to
 * null.
 */
using UnityEngine;
using Framework;

public abstract class ModelBase<T> : SingletonTemplate<T> where T : class, new()
{
    public virtual void Init()
    {
    }

    public virtual void OnDestory()
    {
        _inst = default(T);
    }

    public virtual void OnReconnect()
    {
    }
}

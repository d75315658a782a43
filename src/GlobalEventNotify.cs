/*
 * Keeps one combined handler per event type, keyed by the enum's int value, and calls it on Notify
 * with the type and a parameter.
 */
using System;
using System.Collections.Generic;
using Global;

public enum ENTGEType
{
    OnSoltUnitInfoSync
}

public class GlobalEventNotify : LMMonoSingleton<GlobalEventNotify>
{
    Dictionary<int, Action<int, object>> mNotifiers = new Dictionary<int, Action<int, object>>();

    /// <summary>
    /// A handler is held once for each type, however often it is assigned.
    /// </summary>
    public void AssignNotifier(int type, Action<int, object> handler)
    {
        // Removing first keeps a second assign from adding a duplicate; a missing entry leaves
        // handlers null, and null plus handler is the handler alone.
        RemoveListenrt(type, handler);
        Action<int, object> handlers;
        mNotifiers.TryGetValue(type, out handlers);
        mNotifiers[type] = handlers + handler;
    }

    public void RemoveListenrt(int type, Action<int, object> handler)
    {
        Action<int, object> handlers;
        if (mNotifiers.TryGetValue(type, out handlers))
        {
            // Removing the last handler stores null, which Notify skips.
            mNotifiers[type] = handlers - handler;
        }
    }

    public void Notify(int type, object param)
    {
        Action<int, object> handlers;
        if (mNotifiers.TryGetValue(type, out handlers) && handlers != null)
        {
            handlers(type, param);
        }
    }
}

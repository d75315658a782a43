/*
 * Loads a head sprite from Resources at Head/ followed by uid.
 */
using UnityEngine;

public static class BigTwoResMgr
{
    public static Sprite FindIconByUid(int uid)
    {
        return Resources.Load<Sprite>("Head/" + uid);
    }
}

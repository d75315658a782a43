/*
 * Parses the Localization text resource in Awake as a JSON object of strings and looks texts and
 * audio clip paths up by key; a GameEvent's key is its enum name.
 */
using System.Collections.Generic;
using Global;
using LitJson;
using UnityEngine;

public enum GameEvent
{
    FIVEDRAGON_BG_LOBBY,
    FIVEDRAGON_CLICK
}

/// <summary>
/// Texts and clip paths by key, read from the Localization resource.
/// </summary>
public class LocManager : LMMonoSingleton<LocManager>
{
    Dictionary<string, string> mContents;

    void Awake()
    {
        mContents = JsonMapper.ToObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization").text);
    }

    public string GetMessageContentByKey(string key)
    {
        // An unknown key throws KeyNotFoundException.
        return mContents[key];
    }

    public string bqa(string key)
    {
        return GetMessageContentByKey(key);
    }

    public string GetAudioClipEvent(GameEvent gameEvent)
    {
        return mContents[gameEvent.ToString()];
    }
}

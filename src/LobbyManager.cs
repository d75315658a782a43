/*
 * Forwards requests to GameServer and holds a slot answer until an Update in a later frame sends
 * it, wrapped in a UIC2SResponse, to the OnSoltUnitInfoSync listeners.
 */
using System.Collections.Generic;
using Global;
using SNetwork;
using UnityEngine;

/// <summary>
/// Asks the game server; a slot answer reaches the listeners in a later frame.
/// </summary>
public class LobbyManager : LMMonoSingleton<LobbyManager>
{
    List<ClientProto.SoltUnitInfo> mSoltUnitInfos;
    float mRequestTime;

    public void RequestSoltUnitInfos()
    {
        // A null answer sends nothing; an unsent answer is replaced.
        mSoltUnitInfos = GameServer.RequestSoltUnitInfos();
        mRequestTime = Time.time;
    }

    public void RequestLobbyRefresh()
    {
        GameServer.RequestLobbyRefresh();
    }

    void Update()
    {
        if (mSoltUnitInfos != null && Time.time > mRequestTime)
        {
            UIC2SResponse response = new UIC2SResponse { rspSoltInfos = mSoltUnitInfos };
            // Cleared before Notify, so a listener that requests again keeps its new answer.
            mSoltUnitInfos = null;
            GlobalEventNotify.GetInstance().Notify((int)ENTGEType.OnSoltUnitInfoSync, response);
        }
    }
}

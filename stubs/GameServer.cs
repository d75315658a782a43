// Stand-in for the game server, which is not rebuilt here: it reports the slot machines it holds, when
// it answers, and counts the requests it gets.
using System.Collections.Generic;
using ClientProto;

public static class GameServer
{
    public static List<SoltUnitInfo> SlotUnits = new List<SoltUnitInfo>();
    public static bool Answers = true;
    public static int SlotRequests;
    public static int LobbyRefreshes;

    /// <summary>
    /// A copy of the machines held, or null when the server does not answer.
    /// </summary>
    public static List<SoltUnitInfo> RequestSoltUnitInfos()
    {
        SlotRequests++;
        return Answers ? SlotUnits.ConvertAll(unit => new SoltUnitInfo { gameId = unit.gameId, status = unit.status }) : null;
    }

    public static void RequestLobbyRefresh()
    {
        LobbyRefreshes++;
    }
}

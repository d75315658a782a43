/*
 * Runs the slot machine room against a fresh Scene, with GameServer reset to answer with game 17
 * open and no requests counted. Time moves only through Player.Frame and Scene.Wait, a quarter
 * second per frame.
 */
using System.Collections.Generic;
using ClientProto;
using SNetwork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    readonly Scene m_Scene;

    public RoomTests()
    {
        GameServer.Answers = true;
        GameServer.SlotUnits = new List<SoltUnitInfo> { new SoltUnitInfo { gameId = "17", status = "open" } };
        GameServer.SlotRequests = 0;
        GameServer.LobbyRefreshes = 0;
        m_Scene = new Scene();
    }

    [Fact]
    public void RoomPollsTheServerAndShowsEachReportedStatus()
    {
        // Tile 18's status is made stale to see a report without game 18 clear it.
        m_Scene.TileStatus[1].text = "stale";
        Player.Frame();
        Assert.Equal(1, GameServer.SlotRequests);
        // The first frame asks once, but the answer only arrives a frame later.
        Assert.Equal("", m_Scene.TileStatus[0].text);
        Player.Frame();
        // Both copies of tile 17 read open, and both tile 18 statuses are empty.
        Assert.Equal(new[] { "open", "", "open", "" }, m_Scene.TileStatus.ConvertAll(t => t.text));

        Scene.Wait(39);
        // While the server answers, 39 seconds bring no new request; once silent, it is asked
        // again within 2 seconds and again within 5 more.
        Assert.Equal(1, GameServer.SlotRequests);
        GameServer.Answers = false;
        Scene.Wait(2);
        Assert.Equal(2, GameServer.SlotRequests);
        Scene.Wait(5);
        Assert.Equal(3, GameServer.SlotRequests);
    }

    [Fact]
    public void ReportedDragonTileOpensItsPageAndStopsPolling()
    {
        m_Scene.TileButtons[0].onClick.Invoke();
        // Before any answer, no tile opens a machine.
        Assert.Null(GameObject.Find("RP_DragonPage"));

        GameServer.SlotUnits.Add(new SoltUnitInfo { gameId = "18", status = "busy" });
        Scene.Wait(1);
        m_Scene.TileButtons[1].onClick.Invoke();
        m_Scene.Room.EsayClickGame(2);
        Assert.Null(GameObject.Find("RP_DragonPage"));
        // Game 18, reported busy, and EsayClickGame(2) open nothing; the list stays.
        Assert.True(m_Scene.ListRoots[0].activeSelf);

        m_Scene.TileButtons[0].onClick.Invoke();
        // Tile 17, reported open, opens the dragon page under the permanent root and hides both
        // lists; polling then stops.
        Assert.Equal("RootType_Permanent", GameObject.Find("RP_DragonPage").transform.parent.name);
        Assert.False(m_Scene.ListRoots[0].activeSelf);
        Assert.False(m_Scene.ListRoots[1].activeSelf);
        Scene.Wait(50);
        Assert.Equal(1, GameServer.SlotRequests);
    }

    [Fact]
    public void BackToTheListClosesTheMachineAndPollsAgain()
    {
        // A second of frames delivers the answer before the tap.
        Scene.Wait(1);
        m_Scene.TileButtons[0].onClick.Invoke();
        // Set to FiveDragon to see BackToGameList put the slot machine mode back.
        GameManager.GetInstance().SetRunFunId(ENTGameFunc.enFunc_FiveDragon);
        m_Scene.Room.BackToGameList();
        Assert.True(m_Scene.ListRoots[0].activeSelf);
        Assert.True(m_Scene.ListRoots[1].activeSelf);
        Assert.Null(GameObject.Find("RP_DragonPage"));
        Assert.Equal(ENTGameFunc.enFunc_SlotMachine, GameManager.GetInstance().GetRunFunId());
        Assert.Equal(1, GameServer.LobbyRefreshes);
        Player.Frame();
        Assert.Equal(2, GameServer.SlotRequests);
    }

    [Fact]
    public void CloseGoesBackToTheLobby()
    {
        Player.Frame();
        m_Scene.CloseButtons[0].onClick.Invoke();
        Assert.Null(UIRoomSlotMachine.GetInstance());
        Assert.True(m_Scene.Lobby.gameObject.activeSelf);
        AudioSource music = SoundManager.GetInstance().GetComponent<AudioSource>();
        Assert.Equal(AudioScript.BGM_LOBBY, music.clip.name);
        Assert.True(music.isPlaying);

        // A sync after the room is gone must leave its tiles untouched.
        GlobalEventNotify.GetInstance().Notify((int)ENTGEType.OnSoltUnitInfoSync, new UIC2SResponse { rspSoltInfos = GameServer.SlotUnits });
        Assert.Equal("", m_Scene.TileStatus[0].text);
    }

    [Fact]
    public void BankAndBankRecordPagesOpenFromTheLobby()
    {
        Player.Frame();
        m_Scene.BankButtons[0].onClick.Invoke();
        Assert.Equal("RootType_Temporary", GameObject.Find("BankPage").transform.parent.name);
        m_Scene.Room.OpenBankRecordPage();
        Assert.Equal(UIBankRecordPageWlClick.EnOpenFrom.Lobby, GameObject.Find("BankRecordPage").GetComponent<UIBankRecordPage>().mOpenFrom);
    }

    [Fact]
    public void TournamentShowsTipsOrTheDragonPage()
    {
        // In slot machine mode the tournament shows a tip, not the dragon page.
        m_Scene.Room.TournamentGameClk();
        Assert.Null(GameObject.Find("RP_DragonPage"));
        Assert.Equal("The tournament room opens from 1 to 100.", GameObject.Find("NT_Tips").GetComponent<Text>().text);
        // The tip lasts past 1.5 s and is gone by 2.5 s.
        Scene.Wait(1.5f);
        Assert.NotNull(GameObject.Find("NT_Tips"));
        Scene.Wait(1);
        Assert.Null(GameObject.Find("NT_Tips"));

        GameManager.GetInstance().SetRunFunId(ENTGameFunc.enFunc_FiveDragon);
        m_Scene.Room.TournamentGameClk();
        Assert.NotNull(GameObject.Find("RP_DragonPage"));
    }
}

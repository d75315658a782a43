/*
 * Builds the scene the example and tests drive: an inactive lobby, a slot machine room whose
 * fields come in a plain and a V-suffixed set, a move row and a history row. Add makes each object
 * inactive, writes its named fields by reflection, then activates it, so Awake runs with its
 * fields set. Objects are built before the ones whose fields point at them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game17;
using Game6;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as Unity would load it: each object's serialized fields are set before it is activated.
/// </summary>
internal sealed class Scene
{
    internal readonly UILobbyForVerticalReal Lobby;
    internal readonly UIRoomSlotMachine Room;
    internal readonly List<GameObject> ListRoots = new List<GameObject>();
    internal readonly List<Button> CloseButtons = new List<Button>();
    internal readonly List<Button> BankButtons = new List<Button>();
    /// <summary>
    /// Index order is 17, 18, 17V, 18V; TileStatus matches it.
    /// </summary>
    internal readonly List<Button> TileButtons = new List<Button>();
    internal readonly List<Text> TileStatus = new List<Text>();
    internal readonly UIBig2GameMoveItem MoveRow;
    internal readonly Text GameStart, PlayMove;
    internal readonly Image Head;
    internal readonly GameObject MoveInfo;
    internal readonly UIGame6HistoryPageItem HistoryRow;
    internal readonly Text[] Labels;
    internal readonly Image[] Cards;

    internal Scene()
    {
        // Destroys what an earlier Scene left, and their OnDestroy clears the LMMonoSingleton
        // instances too; GameServer's statics are not reset here.
        Player.Clear();
        MoveInfo = new GameObject("Info");
        Lobby = Add<UILobbyForVerticalReal>("Lobby");
        // Deactivated after its Awake has run, so GetInstance still finds the hidden lobby.
        Lobby.gameObject.SetActive(false);
        var fields = new List<object>();
        foreach (string v in new[] { "", "V" })
        {
            var tiles = new[] { Tile("17", v), Tile("18", v) };
            ListRoots.Add(new GameObject("GameList" + v));
            CloseButtons.Add(Add<Button>("Close" + v));
            BankButtons.Add(Add<Button>("Bank" + v));
            // With items 300 wide, RefshAllItems(3) moves the content to x = -600.
            var scroll = Add<ViewForDragons>("DragonScroll" + v, "m_Content", new GameObject("Content" + v).transform, "m_ItemWidth", 300f);
            fields.AddRange(new object[] { "m_CloseButton" + v, CloseButtons.Last(), "m_BankButton" + v, BankButtons.Last(),
                "m_GameListRoot" + v, ListRoots.Last(), "m_DragonScroll" + v, scroll, "m_SlotMachineItemArray" + v, tiles });
        }
        // Made last so every field it gets already exists and has woken.
        Room = Add<UIRoomSlotMachine>("UIRoomSlotMachine", fields.ToArray());

        GameStart = Add<Text>("GameStart");
        PlayMove = Add<Text>("PlayMove");
        Head = Add<Image>("Head");
        MoveRow = Add<UIBig2GameMoveItem>("MoveRow", "gameStart", GameStart, "playMove", PlayMove, "head", Head, "infoParent", MoveInfo);

        Labels = new[] { "Player", "Type", "Bet", "Score", "Date" }.Select(name => Add<Text>(name)).ToArray();
        Cards = Enumerable.Range(0, 5).Select(i => Add<Image>("Card" + i)).ToArray();
        Sprite[] sprites = Enumerable.Range(0, 52).Select(i => Resources.Load<Sprite>("Card/" + i)).ToArray();
        HistoryRow = Add<UIGame6HistoryPageItem>("HistoryRow", "mCardSprite", sprites, "mCardImage", Cards, "mPlayerText", Labels[0],
            "mTypeText", Labels[1], "mBetText", Labels[2], "mScoreText", Labels[3], "mDateText", Labels[4]);
    }

    /// <summary>
    /// Runs frames until the seconds have passed.
    /// </summary>
    internal static void Wait(float seconds)
    {
        // The end is fixed first and each frame adds 0.25 s, so Wait(1) from 0 runs 4 frames and
        // Wait(0) runs none.
        for (float end = Time.time + seconds; Time.time < end;)
        {
            Player.Frame();
        }
    }

    UIRoomSlotMachineItem Tile(string gameId, string v)
    {
        TileStatus.Add(Add<Text>("Status" + gameId + v));
        TileButtons.Add(Add<Button>("Tile" + gameId + v));
        // The tile shares its name with its button's object.
        return Add<UIRoomSlotMachineItem>("Tile" + gameId + v, "m_GameId", gameId, "m_StatusText", TileStatus.Last(), "m_Button", TileButtons.Last());
    }

    /// <summary>
    /// Sets the serialized fields, named with their values in pairs, on a new object, then activates it.
    /// </summary>
    static T Add<T>(string name, params object[] fields) where T : Component
    {
        var go = new GameObject(name);
        // Inactive while the component is added, so its Awake waits for the fields.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Fields come in name and value pairs; a name T lacks makes GetField give null and the
            // call throw.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        go.SetActive(true);
        return component;
    }
}

/*
 * Reads one command per line from standard input, applies it to a Scene built at start, runs one
 * Player frame and prints what the scene shows. Room commands are refused while
 * UIRoomSlotMachine.GetInstance gives null. An exception from a command or its frame is printed
 * and the report still follows; an unknown command prints only its message.
 */
using System;
using System.Linq;
using ClientProto;
using Game6;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part in place of Unity's player and taps: one command a line, then a frame, then what the
/// screen shows.
/// </summary>
internal static class Program
{
    static void Main()
    {
        var scene = new Scene();
        int moves = 0;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string arg = words.Length > 1 ? words[1] : null;
            UIRoomSlotMachine room = UIRoomSlotMachine.GetInstance();
            // Padding makes this a whole-word match, so "tap" is caught but "ta" is not; && binds
            // tighter than ||, so a blank line is skipped even with the room open.
            if (words.Length == 0 || room == null && " tap easy back close bank record tournament ".Contains(" " + words[0] + " "))
            {
                Console.WriteLine(words.Length == 0 ? "" : "the room is closed");
                continue;
            }
            try
            {
                switch (words[0])
                {
                    // The rest of the line is rejoined with single spaces, and the counter is
                    // raised first, so the first move passes 1.
                    case "move": scene.MoveRow.Init(string.Join(" ", words.Skip(1)), ++moves); break;
                    // "3,14,51" gives the cards {3, 14, 51}; with no argument Card is null, and a
                    // non-number throws into the catch below.
                    case "history": scene.HistoryRow.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = arg?.Split(',').Select(int.Parse).ToArray() }); break;
                    case "server":
                        // "server off" silences the server with no machines; "server 17=open
                        // 18=busy" answers with two; a word without = throws on p[1].
                        GameServer.Answers = arg != "off";
                        GameServer.SlotUnits = words.Skip(1).Where(w => w != "off").Select(w => w.Split('=')).Select(p => new SoltUnitInfo { gameId = p[0], status = p[1] }).ToList();
                        break;
                    case "wait": Scene.Wait(float.Parse(arg)); break;
                    // Tiles are indexed 0 to 3 in Scene's order: 17, 18, 17V, 18V.
                    case "tap": scene.TileButtons[int.Parse(arg)].onClick.Invoke(); break;
                    case "easy": room.EsayClickGame(int.Parse(arg)); break;
                    case "back": room.BackToGameList(); break;
                    case "close": scene.CloseButtons[0].onClick.Invoke(); break;
                    case "bank": scene.BankButtons[0].onClick.Invoke(); break;
                    case "record": room.OpenBankRecordPage(); break;
                    case "tournament": room.TournamentGameClk(); break;
                    case "mode": GameManager.GetInstance().SetRunFunId(arg == "FiveDragon" ? ENTGameFunc.enFunc_FiveDragon : ENTGameFunc.enFunc_SlotMachine); break;
                    default: Console.WriteLine("unknown command: " + words[0]); continue;
                }
                Player.Frame();
            }
            catch (Exception e)
            {
                // Exceptions from Awake, Start or Update come through reflection wrapped in a
                // TargetInvocationException, so the inner message is the useful one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Print(scene);
        }
    }

    static void Print(Scene scene)
    {
        Console.WriteLine($"move row {scene.MoveRow.name}: " + (scene.GameStart.gameObject.activeSelf ? scene.GameStart.text : $"head {scene.Head.sprite?.name}, {scene.PlayMove.text}"));
        Console.WriteLine($"history row: {string.Join(" | ", scene.Labels.Select(t => t.text))} | player width {scene.Labels[0].GetComponent<RectTransform>().sizeDelta.x}"
            + $" | cards {string.Join(" ", scene.Cards.Select(c => c.gameObject.activeSelf ? c.sprite?.name : "-"))}");
        // Substring(6) drops the "Status" prefix, so Status17V prints as 17V.
        Console.WriteLine(UIRoomSlotMachine.GetInstance() == null ? "room: closed" : $"room: lists {Shown(scene.ListRoots[0])}, {Shown(scene.ListRoots[1])}"
            + $" | tiles {string.Join(" ", scene.TileStatus.Select(t => t.name.Substring(6) + "=" + t.text))}");
        Console.WriteLine($"lobby: {Shown(scene.Lobby.gameObject)}");
        // UIManager names each page after its EUIType, so every active page is found by the enum's
        // names and printed with the root it hangs under.
        foreach (GameObject page in Enum.GetNames(typeof(EUIType)).Select(GameObject.Find).Where(page => page != null))
        {
            Console.WriteLine($"page: {page.name} on {page.transform.parent.name} {page.GetComponent<Text>()?.text}");
        }
        AudioSource music = GameObject.Find("SoundManager")?.GetComponent<AudioSource>();
        Console.WriteLine($"music: {(music != null && music.isPlaying ? music.clip?.name : "none")}");
        Console.WriteLine($"server: {GameServer.SlotRequests} slot requests, {GameServer.LobbyRefreshes} lobby refreshes\n");
    }

    static string Shown(GameObject go)
    {
        return go.activeSelf ? "shown" : "hidden";
    }
}

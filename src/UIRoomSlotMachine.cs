/*
 * Drives a slot-machine room screen with a horizontal and a vertical layout, keeping the game
 * tiles in both layouts in step with per-game status from the lobby. OnEnable empties the cached
 * status and sets the request timer to now, so the next Update asks LobbyManager for slot info.
 * The OnSoltUnitInfoSync handler registered in Start stores the reply, refreshes every tile and
 * schedules the next poll. When a game page opens, polling stops and both game lists hide, and
 * BackToGameList reverses this. Awake and OnDestroy set and clear a static reference to the live
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SNetwork;
using Game17;

/// <summary>
/// UIRoomSlotMachine
/// </summary>
internal sealed class UIRoomSlotMachine : MonoBehaviour
{
	[HeaderAttribute("Horizontal")]
	[SerializeField]
	private Button m_CloseButton;
	[SerializeField]
	private Button m_BankButton;
	[SerializeField]
	private GameObject m_GameListRoot;
	[SerializeField]
	private ViewForDragons m_DragonScroll;
	[SerializeField]
	private UIRoomSlotMachineItem[] m_SlotMachineItemArray;

	[HeaderAttribute("Vertical")]
	[SpaceAttribute(10f)]
	[SerializeField]
	private Button m_CloseButtonV;
	[SerializeField]
	private Button m_BankButtonV;
	[SerializeField]
	private GameObject m_GameListRootV;
	[SerializeField]
	private ViewForDragons m_DragonScrollV;
	[SerializeField]
	private UIRoomSlotMachineItem[] m_SlotMachineItemArrayV;

	//其它游戏 都调用同一个面板 一个消息
	private Dictionary<string, ClientProto.SoltUnitInfo> _slotGameList = new Dictionary<string, ClientProto.SoltUnitInfo>();

	/// <summary>
	/// Seconds until the next poll after a reply arrives.
	/// </summary>
	private float _requreGameListClipTime = 40.0f;

	/// <summary>
	/// Seconds before a request is sent again when no reply has moved the timer.
	/// </summary>
	private float _messageWaiteTime = 5.0f;

	/// <summary>
	/// A value of -1 pauses polling; any other value is the Time.time at which Update sends the
	/// next request.
	/// </summary>
	private float _nextRequreTime = -1.0f;

	/// <summary>
	/// These two values fill the placeholders of the tips message in TournamentGameClk.
	/// </summary>
	private string _showTipsLeft = "1";

	private string _showTipsRight = "100";

	enum EnComGameStatus
	{
		None,
		FiveDragon
	}

	/// <summary>
	/// Requests are sent only while this is None, and BackToGameList sets it back to None.
	/// </summary>
	private EnComGameStatus _enCurGameStatus = EnComGameStatus.None;

	//Dragon
	private GameObject _dragonPageGo;

	//Cashcove
	private GameObject _cashcovePageGo;

	/// <summary>
	/// ClickCoinsMachine compares the clicked tile's GameId with these ids, but only after the id
	/// is found among the lobby's cached entries.
	/// </summary>
	internal static readonly string GameDragonId = "17";
	internal static readonly string GameCashCoveId = "18";

	private static UIRoomSlotMachine _instance;
	/// <summary>
	/// For each tile in both layouts, this pushes the cached info for the tile's GameId, or clears
	/// the tile when there is none. After OnEnable empties the cache, every tile stays cleared
	/// until the first reply.
	/// </summary>
	private void UpdateItemStatus()
	{
		if (m_SlotMachineItemArray != null)
		{
			foreach (var item in m_SlotMachineItemArray)
			{
				if (_slotGameList.ContainsKey(item.GameId))
				{
					item.UpdateStatus(_slotGameList[item.GameId]);
				}
				else
				{
					item.ClearStatus();
				}
			}
		}

		if (m_SlotMachineItemArrayV != null)
		{
			foreach (var item in m_SlotMachineItemArrayV)
			{
				if (_slotGameList.ContainsKey(item.GameId))
				{
					item.UpdateStatus(_slotGameList[item.GameId]);
				}
				else
				{
					item.ClearStatus();
				}
			}
		}
	}

	/// <summary>
	/// Both layouts share one index. If the horizontal array is null or the index is out of range,
	/// the method returns before the vertical tile is clicked. Otherwise ClickCoinsMachine can run
	/// twice, and the second call only reactivates a dragon page that is already open.
	/// </summary>
	internal void EsayClickGame(int index)
	{
		if (m_SlotMachineItemArray == null)
		{
			return;
		}
		if (index < 0 || index >= m_SlotMachineItemArray.Length)
		{
			return;
		}

		ClickCoinsMachine(m_SlotMachineItemArray[index].GameId);

		if (m_SlotMachineItemArrayV == null)
		{
			return;
		}
		if (index < 0 || index >= m_SlotMachineItemArrayV.Length)
		{
			return;
		}
		ClickCoinsMachine(m_SlotMachineItemArrayV[index].GameId);
	}
	//
	//--------------------------------UIBehaviour------------------------
	//
	void Awake()
	{
		_instance = this;
	}
	void UpdateGame()
	{
		if (_nextRequreTime != -1 && Time.time >= _nextRequreTime)
		{
			if (_enCurGameStatus == EnComGameStatus.None)
			{
				LobbyManager.GetInstance().RequestSoltUnitInfos();
				_nextRequreTime = Time.time + _messageWaiteTime;
			}
		}
	}

	//
	//--------------------------------MonoBehaviour------------------------
	//
	void OnDestroy()
	{
		_instance = null;
		// Closes the dragon page through UIManager. The notifier and sound calls run only when
		// those managers already exist, and the lobby music is played again.
		HideDragonPage();
		if (m_CloseButton != null)
			m_CloseButton.onClick.RemoveListener(OnClickCloseButton);
		if (m_CloseButtonV != null)
			m_CloseButtonV.onClick.RemoveListener(OnClickCloseButton);
		if (m_BankButton != null)
			m_BankButton.onClick.RemoveListener(OpenBankPage);
		if (m_BankButtonV != null)
			m_BankButtonV.onClick.RemoveListener(OpenBankPage);
		if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			GlobalEventNotify.GetInstanceWithoutCreate().RemoveListenrt((int)ENTGEType.OnSoltUnitInfoSync, OnLobbyRequreAllGameClipStateSucc);
		}
		if (SoundManager.GetInstanceWithoutCreate() != null)
		{
			SoundManager.GetInstanceWithoutCreate().PlaySound(AudioScript.BGM_LOBBY, true);
		}
	}

	void Start()
	{
		SoundManager.GetInstance().PlayBGM();
		SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClipEvent(GameEvent.FIVEDRAGON_BG_LOBBY), true);
		if (m_CloseButton != null)
		{
			m_CloseButton.onClick.AddListener(OnClickCloseButton);
		}
		if (m_CloseButtonV != null)
		{
			m_CloseButtonV.onClick.AddListener(OnClickCloseButton);
		}
		if (m_DragonScroll != null)
		{
			m_DragonScroll.ScrollInit();
			m_DragonScroll.RefshAllItems(1);
		}
		if (m_DragonScrollV != null)
		{
			m_DragonScrollV.ScrollInit();
			m_DragonScrollV.RefshAllItems(1);
		}

		if (m_BankButton != null)
		{
			m_BankButton.onClick.AddListener(OpenBankPage);
		}
		if (m_BankButtonV != null)
		{
			m_BankButtonV.onClick.AddListener(OpenBankPage);
		}
		// The handler casts its param to UIC2SResponse, so this event must carry that type.
		GlobalEventNotify.GetInstance().AssignNotifier((int)ENTGEType.OnSoltUnitInfoSync, OnLobbyRequreAllGameClipStateSucc);
	}

	internal void OnClickCloseButton()
	{
		SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClipEvent(GameEvent.FIVEDRAGON_CLICK));
		if (UILobbyForVerticalReal.GetInstance() != null)
		{
			UILobbyForVerticalReal.GetInstance().BackToLobbyForSlotMachine();
		}
	}

	/// <summary>
	/// A game opens only if the lobby has already reported its id. An id that matches neither known
	/// game leaves canTurnOn false, so nothing changes.
	/// </summary>
	internal void ClickCoinsMachine(string gameId)
	{
		bool canTurnOn = false;
		if (_slotGameList.ContainsKey(gameId))
		{
			if (gameId == GameDragonId)
			{
				canTurnOn = ShowDragonPage();
			}
			else if (gameId == GameCashCoveId)
			{
				canTurnOn = ShowCashCovePage();
			}
		}

		if (canTurnOn)
		{
			_nextRequreTime = -1;
			if (m_GameListRoot != null)
			{
				m_GameListRoot.SetActive(false);
			}
			if (m_GameListRootV != null)
			{
				m_GameListRootV.SetActive(false);
			}
		}
	}

	private bool ShowVegasSlot()
	{
		return false;
	}

	private bool ShowCashCovePage()
	{
		return false;
	}

	/// <summary>
	/// Dropping the reference makes the next ShowDragonPage open a new page through UIManager
	/// instead of reactivating the old one.
	/// </summary>
	private void HideDragonPage()
	{
		if (_dragonPageGo != null)
		{
			UIManager.GetInstance().CloseUI(EUIType.RP_DragonPage);
			_dragonPageGo = null;
		}
	}

	/// <summary>
	/// Reuses the page object if it is held, otherwise opens it on the permanent root. Returns true
	/// only when the resulting object exists and is active itself.
	/// </summary>
	private bool ShowDragonPage()
	{
		if (_dragonPageGo != null)
		{
			_dragonPageGo.SetActive(true);
		}
		else
		{
			_dragonPageGo = UIManager.GetInstance().OpenUI(EUIType.RP_DragonPage, UIManager.RootType_Permanent);
		}

		if (_dragonPageGo != null && _dragonPageGo.activeSelf)
		{
			return true;
		}
		return false;
	}

	private void OnLobbyRequreAllGameClipStateSucc(int type, object param)
	{
		UIC2SResponse gameInfos = (UIC2SResponse)param;
		if (gameInfos.rspSoltInfos != null)
		{
			foreach (var item in gameInfos.rspSoltInfos)
			{
				// Inserts or overwrites entries, so a game missing from this reply keeps its older
				// entry.
				if (!_slotGameList.ContainsKey(item.gameId))
				{
					_slotGameList.Add(item.gameId, item);
				}
				else
				{
					_slotGameList[item.gameId] = item;
				}
			}

			UpdateItemStatus();
		}
		// The poll is rescheduled even when the reply holds no slot list. For example, a reply at
		// t=10 moves the next request to t=50.
		_nextRequreTime = Time.time + _requreGameListClipTime;
	}

	internal void OpenBankRecordPage()
	{
		SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClipEvent(GameEvent.FIVEDRAGON_CLICK));
		// Opens the bank record page on the temporary root and tells it that it was opened from
		// the lobby.
		GameObject goRoot = UIManager.GetInstance().OpenUI(EUIType.BankRecordPage, UIManager.RootType_Temporary);
		if (goRoot != null)
		{
			UIBankRecordPage ui = goRoot.GetComponent<UIBankRecordPage>();
			if (ui != null)
			{
				ui.ShowFrom(UIBankRecordPageWlClick.EnOpenFrom.Lobby);
			}
		}
	}

	/// <summary>
	/// Shows both lists, closes the dragon page and redraws the tiles from the cache. It then sets
	/// the running function back to slot machine and resets the status. Because the timer is set to
	/// now, the next Update fetches fresh status at once.
	/// </summary>
	internal void BackToGameList()
	{
		_nextRequreTime = Time.time;
		if (m_GameListRoot != null)
		{
			m_GameListRoot.SetActive(true);
		}
		if (m_GameListRootV != null)
		{
			m_GameListRootV.SetActive(true);
		}
		HideDragonPage();
		UpdateItemStatus();
		GameManager.GetInstance().SetRunFunId(ENTGameFunc.enFunc_SlotMachine);
		_enCurGameStatus = EnComGameStatus.None;
		LobbyManager.GetInstance().RequestLobbyRefresh();
		_nextRequreTime = Time.time;
	}

	internal void OpenBankPage()
	{
		SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClipEvent(GameEvent.FIVEDRAGON_CLICK));
		BankService.OpenBankPage(false);
	}
	
	void OnEnable()
	{
		//重置 进入房间时持久化数据
		UIManager.GetInstance().CloseUI(EUIType.RP_CashCovePage);
		// Clearing the cache makes ClickCoinsMachine reject every game until a new reply arrives.
		_slotGameList.Clear();
		UpdateItemStatus();
		_nextRequreTime = Time.time;
	}

	internal static UIRoomSlotMachine GetInstance()
	{
		return _instance;
	}

	internal void TournamentGameClk()
	{
		// While the running function is FiveDragon, this reopens the dragon page. Otherwise it
		// shows the tips message with the two configured values for 2 seconds.
		if (GameManager.GetInstance().GetRunFunId() == ENTGameFunc.enFunc_FiveDragon)
		{
			ShowDragonPage();
		}
		else
		{
			GameObject goRoot = UIManager.GetInstance().OpenUI(EUIType.NT_Tips, UIManager.RootType_Temporary);
			if (goRoot != null)
			{
				UITipsPage ui = goRoot.GetComponent<UITipsPage>();
				if (ui != null)
				{
					string tipsCore = string.Format(LocManager.GetInstance().GetMessageContentByKey(MessageContent.KEY_GAME17_OPEN_ROOM_TIPS), _showTipsLeft, _showTipsRight);
					ui.ShowWithInfo(tipsCore, 2f);
				}
			}
		}
	}

	void Update()
	{
		// At the due time a request is sent and the timer moves 5 s ahead. Without a reply,
		// requests repeat at t=55, 60 and so on, and each reply pushes the next one 40 s past its
		// arrival.
		if (_nextRequreTime != -1 && Time.time >= _nextRequreTime)
		{
			if (_enCurGameStatus == EnComGameStatus.None)
			{
				LobbyManager.GetInstance().RequestSoltUnitInfos();
				_nextRequreTime = Time.time + _messageWaiteTime;
			}
		}
	}
}

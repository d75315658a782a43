using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A machine's tile in the slot machine room: its status, and a button that opens the machine.
/// </summary>
public class UIRoomSlotMachineItem : MonoBehaviour
{
    [SerializeField]
    string m_GameId;
    [SerializeField]
    Text m_StatusText;
    [SerializeField]
    Button m_Button;

    public string GameId
    {
        get { return m_GameId; }
    }

    void Awake()
    {
        m_Button.onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        UIRoomSlotMachine.GetInstance().ClickCoinsMachine(m_GameId);
    }

    public void UpdateStatus(ClientProto.SoltUnitInfo info)
    {
        m_StatusText.text = info.status;
    }

    public void ClearStatus()
    {
        m_StatusText.text = "";
    }
}

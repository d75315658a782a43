using UnityEngine;

public class UILobbyForVerticalReal : MonoBehaviour
{
    static UILobbyForVerticalReal sInstance;

    void Awake()
    {
        sInstance = this;
    }

    void OnDestroy()
    {
        sInstance = null;
    }

    public static UILobbyForVerticalReal GetInstance()
    {
        return sInstance;
    }

    /// <summary>
    /// The slot machine room is destroyed and the lobby shown again.
    /// </summary>
    public void BackToLobbyForSlotMachine()
    {
        UIRoomSlotMachine room = UIRoomSlotMachine.GetInstance();
        if (room != null)
        {
            Destroy(room.gameObject);
        }
        gameObject.SetActive(true);
    }
}

/*
 * Records where the bank record page was opened from; mOpenFrom stays null until ShowFrom.
 */
using UnityEngine;

public class UIBankRecordPageWlClick
{
    public enum EnOpenFrom
    {
        Lobby
    }
}

public class UIBankRecordPage : MonoBehaviour
{
    [HideInInspector]
    public UIBankRecordPageWlClick.EnOpenFrom? mOpenFrom;

    public void ShowFrom(UIBankRecordPageWlClick.EnOpenFrom from)
    {
        mOpenFrom = from;
    }
}

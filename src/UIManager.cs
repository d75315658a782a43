/*
 * Makes each page a GameObject named after its EUIType under one of two roots made in Awake, and
 * keeps at most one page per type. An open type is returned as is, whatever root is asked. Only
 * the bank record and tips types get a behaviour.
 */
using System.Collections.Generic;
using Global;
using UnityEngine;

public enum EUIType
{
    RP_DragonPage,
    RP_CashCovePage,
    BankRecordPage,
    BankPage,
    NT_Tips
}

/// <summary>
/// Opens each page once, under the permanent or the temporary root.
/// </summary>
public class UIManager : LMMonoSingleton<UIManager>
{
    /// <summary>
    /// Indices into mRoots; any other value throws.
    /// </summary>
    public const int RootType_Permanent = 0;
    public const int RootType_Temporary = 1;

    GameObject[] mRoots;
    Dictionary<EUIType, GameObject> mOpenPages = new Dictionary<EUIType, GameObject>();

    void Awake()
    {
        mRoots = new GameObject[] { new GameObject("RootType_Permanent"), new GameObject("RootType_Temporary") };
    }

    public GameObject OpenUI(EUIType type, int root)
    {
        GameObject page;
        if (mOpenPages.TryGetValue(type, out page))
        {
            return page;
        }
        page = new GameObject(type.ToString());
        page.transform.parent = mRoots[root].transform;
        if (type == EUIType.BankRecordPage)
        {
            page.AddComponent<UIBankRecordPage>();
        }
        else if (type == EUIType.NT_Tips)
        {
            page.AddComponent<UITipsPage>();
        }
        mOpenPages.Add(type, page);
        return page;
    }

    public void CloseUI(EUIType type)
    {
        GameObject page;
        // Closing a type that is not open does nothing; a closed type is made anew on the next
        // OpenUI.
        if (mOpenPages.TryGetValue(type, out page))
        {
            mOpenPages.Remove(type);
            Destroy(page);
        }
    }
}

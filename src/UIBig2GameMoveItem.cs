/*
 * Renders one row from a slash-separated record, either as a start banner showing text or as an
 * icon looked up by number with move text. Init and OnPlayMark apply the same parsing and both
 * store the raw record and the row number on the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIBig2GameMoveItem : MonoBehaviour
{
    [SerializeField]
    Text gameStart;
    [SerializeField]
    Text playMove;
    [SerializeField]
    Image head;
    [SerializeField]
    GameObject infoParent;

    [HideInInspector]
    public string mFixPlayInfo;
    [HideInInspector]
    public int mCurNum;

    public void Init(string playinfo , int curnum)
    {
        // The object's name becomes the row number, so 7 gives "7".
        transform.name = curnum.ToString();
        mCurNum = curnum;

        mFixPlayInfo = playinfo;
        string[] playInfos = playinfo.Split('/');
        if (playInfos[0] == "*")
        {
            infoParent.SetActive(false);
            //start
            gameStart.gameObject.SetActive(true);
            gameStart.text = playInfos[1];
        }
        else
        {
            infoParent.SetActive(true);
            gameStart.gameObject.SetActive(false);
            //item
            if (playInfos[0] == "*1")
            {
                // A "*1" prefix shifts fields right by one, so "*1/25/Pass" shows icon 25 and
                // "Pass". A non-numeric id makes int.Parse throw.
                head.sprite = BigTwoResMgr.FindIconByUid(int.Parse(playInfos[1]));
                playMove.text = playInfos[2];
            }
            else
            {
                // Without a prefix, "25/Pass" reads the id from field 0.
                head.sprite = BigTwoResMgr.FindIconByUid(int.Parse(playInfos[0]));
                playMove.text = playInfos[1];
            }
            
        }
    }

    /// <summary>
    /// Does the same work as Init, step for step.
    /// </summary>
    public void OnPlayMark(string playinfo,int curnum)
    {
        transform.name = curnum.ToString();
        mCurNum = curnum;
        mFixPlayInfo = playinfo;
        string[] playInfos = playinfo.Split('/');
        if (playInfos[0] == "*")
        {
            infoParent.SetActive(false);
            //start
            gameStart.gameObject.SetActive(true);
            gameStart.text = playInfos[1];
        }
        else
        {
            infoParent.SetActive(true);
            gameStart.gameObject.SetActive(false);
            //item
            if (playInfos[0] == "*1")
            {
                head.sprite = BigTwoResMgr.FindIconByUid(int.Parse(playInfos[1]));
                playMove.text = playInfos[2];
            }
            else
            {
                head.sprite = BigTwoResMgr.FindIconByUid(int.Parse(playInfos[0]));
                playMove.text = playInfos[1];
            }
        }
    }


}

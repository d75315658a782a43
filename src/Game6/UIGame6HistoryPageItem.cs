/*
 * Fills one row of a Game6 history list. SetHistoryItem and ApplyHistoryItem take the same path:
 * they copy a HistoryItem's card values into mCardList, then show one card per image slot, picking
 * each sprite by card value, and then write the labels. Both do nothing further when the item has
 * no cards. The label text is the same for every item and does not come from the item. OnDestroy
 * and ReleaseReferences clear the same three fields.
 */
using Global.Games;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;
using System;
using Global.Games.Message;

namespace Game6
{
    public class UIGame6HistoryPageItem : MonoBehaviour
    {
        /// <summary>
        /// Indexed directly by card value, so every card value must be from 0 to this array's
        /// length minus one, or the lookup throws.
        /// </summary>
        [SerializeField]
        Sprite[] mCardSprite;

        /// <summary>
        /// The number of slots caps how many cards a row can show; extra cards are ignored.
        /// </summary>
        [SerializeField]
        Image[] mCardImage;

        [SerializeField]
        Text mPlayerText;

        [SerializeField]
        Text mTypeText;

        [SerializeField]
        Text mBetText;

        [SerializeField]
        Text mScoreText;

        [SerializeField]
        Text mDateText;

        /// <summary>
        /// Rebuilt from scratch on each SetHistoryItem or ApplyHistoryItem call.
        /// </summary>
        List<int> mCardList;

        void Init()
        {
        }
        /// <summary>
        /// Each label is a localized prefix from LocManager followed by a fixed value; the bet and
        /// score numbers pass through iz.bdb first.
        /// </summary>
        void SetInfo()
        {
            mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            mTypeText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_TIPE) +
                LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORY_4Kf);
            mBetText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_BET) + iz.bdb(20181123);
            mScoreText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_SCORE) + iz.bdb(2200);
            mDateText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";

            // Sets the player label's width to its preferred text width and keeps its height.
            mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth,
            mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }
        // Use this for initialization
        void Start()
        {

        }
        /// <summary>
        /// With 5 slots and cards {3, 7, 1}, slots 0–2 are shown with sprites 3, 7 and 1, and slots
        /// 3–4 are hidden.
        /// </summary>
        void SetCard(List<int> cards)
        {
            for (int i = 0; i < mCardImage.Length; i++)
            {
                if (i < cards.Count)
                {
                    mCardImage[i].gameObject.SetActive(true);
                    mCardImage[i].sprite = mCardSprite[cards[i]];
                }
                else
                {
                    mCardImage[i].gameObject.SetActive(false);
                }
            }
        }
        public void SetHistoryItem(UIGame6HistoryPage.HistoryItem item)
        {
            mCardList = new List<int>();
            // With a null Card array, mCardList is already emptied, but the images and labels keep
            // what they showed before.
            if (item.Card != null)
            {
                for (int i = 0; i < item.Card.Length; i++)
                {
                    mCardList.Add(item.Card[i]);
                }
                SetCard(mCardList);
                SetInfo();
            }
        }
        void OnDestroy()
        {
            mCardSprite = null;
            mCardImage = null;
            mCardList = null;
        }
        public void ApplyHistoryItem(UIGame6HistoryPage.HistoryItem item)
        {
            mCardList = new List<int>();
            if (item.Card != null)
            {
                for (int i = 0; i < item.Card.Length; i++)
                {
                    mCardList.Add(item.Card[i]);
                }
                ShowCards(mCardList);
                SetInfo();
            }
        }
        /// <summary>
        /// Follows the same slot rule as SetCard.
        /// </summary>
        void ShowCards(List<int> cards)
        {
            for (int i = 0; i < mCardImage.Length; i++)
            {
                if (i < cards.Count)
                {
                    mCardImage[i].gameObject.SetActive(true);
                    mCardImage[i].sprite = mCardSprite[cards[i]];
                }
                else
                {
                    mCardImage[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Clears the same fields as OnDestroy; the card methods need mCardImage and mCardSprite
        /// set again before use.
        /// </summary>
        void ReleaseReferences()
        {
            mCardSprite = null;
            mCardImage = null;
            mCardList = null;
        }
        /// <summary>
        /// Writes the same texts and sizing as SetInfo.
        /// </summary>
        void RefreshInfo()
        {
            mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            mTypeText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_TIPE) +
                LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORY_4Kf);
            mBetText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_BET) + iz.bdb(20181123);
            mScoreText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_SCORE) + iz.bdb(2200);
            mDateText.text = LocManager.GetInstance().bqa(c.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";

            mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth,
            mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
}

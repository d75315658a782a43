/*
 * Declares a history record type carrying only an array of card values.
 */
using UnityEngine;

namespace Game6
{
    public class UIGame6HistoryPage : MonoBehaviour
    {
        public class HistoryItem
        {
            public int[] Card;
        }
    }
}

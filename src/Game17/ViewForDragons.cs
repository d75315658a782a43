using UnityEngine;

namespace Game17
{
    /// <summary>
    /// The machines' scroll view: item 1 stands at the start of the content.
    /// </summary>
    public class ViewForDragons : MonoBehaviour
    {
        [SerializeField]
        RectTransform m_Content;
        [SerializeField]
        float m_ItemWidth;

        public void ScrollInit()
        {
            m_Content.anchoredPosition = new Vector2(0, 0);
        }

        public void RefshAllItems(int index)
        {
            m_Content.anchoredPosition = new Vector2(-(index - 1) * m_ItemWidth, m_Content.anchoredPosition.y);
        }
    }
}

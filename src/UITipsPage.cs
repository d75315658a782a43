using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a tip and closes itself once its seconds have passed.
/// </summary>
public class UITipsPage : MonoBehaviour
{
    Text mText;
    float mCloseTime = float.MaxValue;

    void Awake()
    {
        mText = gameObject.AddComponent<Text>();
    }

    public void ShowWithInfo(string text, float seconds)
    {
        mText.text = text;
        mCloseTime = Time.time + seconds;
    }

    void Update()
    {
        if (Time.time >= mCloseTime)
        {
            UIManager.GetInstance().CloseUI(EUIType.NT_Tips);
        }
    }
}

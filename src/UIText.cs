/*
 * On Start, fills this object's UI Text with the localized string for key from GameLanage. When
 * isLogo is set, it instead swaps its Image sprite for a language-specific logo.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText : MonoBehaviour
{
    public string key;
    public bool isLogo;

    void Start()
    {
        if (isLogo)
        {
            GetLogoLanguage();
            return;
        }
        GetTextLanguage(key);
    }

    void Update()
    {

    }

    public void GetTextLanguage(string key)
    {
        string txt = GameLanage.Instance.GetTextForValue(key);
        this.GetComponent<Text>().text = txt;
    }

    public void GetLogoLanguage()
    {
        // Loads Logo/e+key for English or Logo/c+key for Chinese, e.g. key 1 gives Logo/e1; any
        // other language leaves the sprite unchanged.
        switch (GameLanage.Instance.gameLanguage.ToString())
        {
            case "English":
                this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Logo/e" + key);
                break;
            case "Chinese":
                this.GetComponent<Image>().sprite = Resources.Load<Sprite>("Logo/c" + key);
                break;
        }
    }

}

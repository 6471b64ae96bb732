/*
 * Loads a localized string table on enable and serves lookups by key. Any Chinese system language
 * selects the ChineseMes resource, and every other language selects EnglishMes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class GameLanage : SingletonBehaviour<GameLanage>
{
    private TextAsset nowMes;
    public Dictionary<string, string> langDict;
    public Language gameLanguage;//默认为英文
    private void OnEnable()
    {
        gameLanguage = Application.systemLanguage == SystemLanguage.Chinese ? Language.Chinese : Language.English;
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            gameLanguage = Language.Chinese;
            nowMes = Resources.Load<TextAsset>("Language/ChineseMes");

        }
        else
        {
            gameLanguage = Language.English;
            nowMes = Resources.Load<TextAsset>("Language/EnglishMes");
        }
        langDict = new Dictionary<string, string>();
        if (nowMes != null)
        {
            // Each line is split on ':' into key and value, so start:Play maps start to Play.
            // Lines without a colon are skipped, text after a second colon is dropped, a repeated
            // key keeps its last value, and a carriage return before the newline stays in the
            // value.
            string[] strArry = nowMes.ToString().Split('\n');
            foreach (string str in strArry)
            {
                string[] LanArry = str.Split(':');
                if (LanArry.Length > 1)
                {
                    langDict[LanArry[0]] = LanArry[1];
                }
            }
        }
        else
        {
            Debug.Log("语言信息为空");
        }

    }
    public string GetTextForValue(string key)
    {
        // For a null, empty or missing key it logs and returns null, so callers must handle null.
        if (!string.IsNullOrEmpty(key) && langDict.ContainsKey(key))
        {
            return langDict[key];
        }
        else
        {
            Debug.Log("不存在该键值" + key);
            return null;
        }
    }
}

/*
 * Picks the English text only when the system language is English; every other language, not just
 * Simplified Chinese, gets the Chinese text.
 */
using UnityEngine;

public class LocalizationManager {

    public static string ChangeString(string en,string cn)
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                return en;
            case SystemLanguage.ChineseSimplified:
                return cn;
            default:
                return cn;
        }

    }
}

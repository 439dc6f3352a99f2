/*
 * Lazily created singleton that keeps the chosen language in PlayerPrefs and picks localized
 * strings from two-column tables in Config. Each text getter follows one pattern: the language
 * "Chinese" takes row 0, otherwise the rows are scanned for a first-column match, and row 2 is
 * returned when nothing matches. GetText instead calls the Lua function DataUtil.GetText, so it
 * needs LuaManager to be initialized.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LanguageMgr : MonoBehaviour {

    private static LanguageMgr s_Instance = null;

    public static LanguageMgr Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject lang = new GameObject();
                lang.name = "LanguageMgr(Singleton)";
                s_Instance = lang.AddComponent<LanguageMgr>();
            }
            return s_Instance;
        }
    }

    public void SetLanguage(string language)
    {
        PlayerPrefs.SetString("language", language);
    }

    /// <summary>
    /// When nothing is stored yet, the system language name, such as "English" or
    /// "ChineseSimplified", is saved and returned, so later calls read that value.
    /// </summary>
    public string GetLanguage()
    {
        string storeValue = PlayerPrefs.GetString("language");
        if(String.IsNullOrEmpty(storeValue))
        {
            storeValue = Application.systemLanguage.ToString();
            SetLanguage(storeValue);
        }
        return storeValue;
    }

    public void GameQuit()
    {
        Application.Quit();
    }

    public string GetServerVersionText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.ServerVersionText[0, 1];
        }

        // Each table has two columns, so Length / 2 is the row count: a table of 8 strings gives
        // rows 0 to 3. With the language "French" and row 1 holding {"French", text}, the loop
        // returns that text. "ChineseSimplified" is not caught by the check above and is matched
        // here like any other name.
        for (var i = 0; i < Config.ServerVersionText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.ServerVersionText[i, 0])
            {
                return Config.ServerVersionText[i, 1];
            }
        }
        // Row 2 is the fallback, so each table needs at least three rows.
        return Config.ServerVersionText[2, 1];
    }

    public string GetLocalVersionText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.LocalVersionText[0, 1];
        }

        for (var i = 0; i < Config.LocalVersionText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.LocalVersionText[i, 0])
            {
                return Config.LocalVersionText[i, 1];
            }
        }
        return Config.LocalVersionText[2, 1];
    }

    public string GetDownLoadingResText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.DownLoadingResText[0, 1];
        }

        for (var i = 0; i < Config.DownLoadingResText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.DownLoadingResText[i, 0])
            {
                return Config.DownLoadingResText[i, 1];
            }
        }
        return Config.DownLoadingResText[2, 1];
    }

    public string GetGameInitText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.GameInitText[0, 1];
        }

        for (var i = 0; i < Config.GameInitText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.GameInitText[i, 0])
            {
                return Config.GameInitText[i, 1];
            }
        }
        return Config.GameInitText[2, 1];
    }

    public string GetLoadResText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.LoadResText[0, 1];
        }

        for (var i = 0; i < Config.LoadResText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.LoadResText[i, 0])
            {
                return Config.LoadResText[i, 1];
            }
        }
        return Config.LoadResText[2, 1];
    }

    public string GetDescText()
    {
        if (Instance.GetLanguage() == "Chinese")
        {
            return Config.DescText[0, 1];
        }

        for (var i = 0; i < Config.DescText.Length / 2; i++)
        {
            if (Instance.GetLanguage() == Config.DescText[i, 0])
            {
                return Config.DescText[i, 1];
            }
        }
        return Config.DescText[2, 1];
    }


    public void SetBottomImageVisible(Image image)
    {
        // Both Chinese names show the image, and any other language hides it.
        if (Instance.GetLanguage() == "Chinese" || Instance.GetLanguage() == "ChineseSimplified")
        {
            image.gameObject.SetActive(true);
        }
        else
        {
            image.gameObject.SetActive(false);
        }
    }

    public string GetText(string text)
    {
        // The first value returned by the Lua call is converted to a string.
        return LuaManager.Instance.CallFunction("DataUtil.GetText", text)[0].ToString();
    }
}

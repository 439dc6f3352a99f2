/*
 * Fetches a notice as JSON from the configured URL, asking for lang=cn for any Chinese system
 * language and lang=en otherwise, and parses it into NoticeData. A parsed notice is copied into
 * Globals, and its id saved in PlayerPrefs, only when the id differs from the last saved one or
 * repeat is nonzero. The callback runs after the request whatever the outcome, so the caller
 * continues even when the fetch or parse fails.
 */
using UnityEngine;
using System.Collections;

public class NoticeData
{
	public string id;
	public string title;
	public string content;
	public int repeat;

	/// <summary>
	/// Returns null instead of throwing when JsonUtility rejects the text.
	/// </summary>
	public static NoticeData Load(string json)
	{
		try
		{
			return JsonUtility.FromJson<NoticeData>(json);
		}
		catch (System.Exception)
		{
			return null;
		}
	}
}

// 公告
public class NoticeLoader : MonoBehaviour
{
	NoticeData _noticeData;

	static NoticeLoader _instance;
	public static NoticeLoader Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
		// The loader survives scene loads, so a running fetch is not cut off by a scene change.
		DontDestroyOnLoad(gameObject);
	}

	public void Load(System.Action cb)
	{
		StartCoroutine(LoadContent(cb));
	}

    IEnumerator LoadContent(System.Action cb)
    {
        string lang = "en";
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            lang = "cn";
        }
        WWW www = new WWW(ServerConfig.Instance.NoticeUrl + "?lang=" + lang);

        yield return www;

        if (www.isDone && string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
        {
            _noticeData = NoticeData.Load(www.text);

            if (_noticeData != null)
            {
                string lastId = PlayerPrefs.GetString("LasetNoticeID");

                // Example: a saved id that matches and repeat 0 leaves Globals untouched; repeat 1
                // shows the same notice again.
                if (_noticeData.id != lastId || _noticeData.repeat != 0)
                {
                    Globals.content = _noticeData.content;
                    Globals.title = _noticeData.title;
                    PlayerPrefs.SetString("LasetNoticeID", _noticeData.id);
                }
            }
        }

        cb();
    }
}

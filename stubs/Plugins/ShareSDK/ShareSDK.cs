// Stand-in for ShareSDK (cn.sharesdk.unity3d): no share platform app here; ShowPlatformList shares to a local share log (shares.log in the data folder)
// and answers through shareHandler on the component's next Update: Success with the shared fields, or Fail when the log can't be written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState { Success = 1, Fail = 2, Cancel = 3 }

    public enum PlatformType { Unknown = 0 }

    public enum ContentType { Webpage = 4 }

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();
        public void SetText(string text) { fields["text"] = text; }
        public void SetImageUrl(string url) { fields["imageUrl"] = url; }
        public void SetTitle(string title) { fields["title"] = title; }
        public void SetTitleUrl(string url) { fields["titleUrl"] = url; }
        public void SetSite(string site) { fields["site"] = site; }
        public void SetSiteUrl(string url) { fields["siteUrl"] = url; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetComment(string comment) { fields["comment"] = comment; }
        public void SetShareType(ContentType type) { fields["type"] = (int)type; }
        public override string ToString() { return MiniJSON.jsonEncode(fields); }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;

        int lastReqID;
        readonly List<Action> pending = new List<Action>();

        /// <summary>
        /// No platform menu is shown, and x and y (the menu position in ShareSDK) are ignored. The
        /// first platform in the array, or Unknown when the array is null or empty, is reported as
        /// the platform that was shared to.
        /// </summary>
        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            int reqID = ++lastReqID;
            PlatformType type = platforms != null && platforms.Length > 0 ? platforms[0] : PlatformType.Unknown;
            var result = (Hashtable)content.fields.Clone();
            var state = ResponseState.Success;
            try { File.AppendAllText(Path.Combine(Application.persistentDataPath, "shares.log"), content + "\n"); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { state = ResponseState.Fail; result = new Hashtable { { "msg", e.Message } }; }
            pending.Add(() => shareHandler?.Invoke(reqID, state, type, result));
            return reqID;
        }

        void Update()
        {
            Action[] due = pending.ToArray();
            pending.Clear();
            foreach (Action a in due) a();
        }
    }
}

/*
 * Handles chat traffic. Incoming chat follows two stages: the network handler reads
 * G2CAckClientChat and rebroadcasts it, and the broadcast handler either stores a voice message in
 * the shared SoundModel and emits BroadCast_Sound, or emits BroadCast_Expression with the sender's
 * name, content and whether the sender is the local player or a friend. Outgoing voice goes
 * straight to the server when curSoundType is 0 and through VoiceChat otherwise.
 */
using Net;
using Protocol;
using System;
using UnityEngine;

public class SoundMsg
{
    private SoundModel _sound;

    public static Boolean IsLoading = false;

    private static SoundMsg _instance;

    public static Boolean CanRecord = true;

    public SoundModel Sound
    {
        get
        {
            // One SoundModel is created on demand and reused, so each incoming voice message
            // overwrites the previous one's fields.
            if (_sound == null)
            {
                _sound = new SoundModel();
            }
            return _sound;
        }
    }
    //默认文字聊天模式
    public int curSoundType = 1;

    public static SoundMsg Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SoundMsg();
            }
            return _instance;
        }
    }

    public void RegisteMessages()
    {
        NetClient.Instance.On(MsgEnum.GAME_ACK_CLIENT_CHAT, ChatBroadcastServerToClient);
    }
    public void AddUpdateEvent()
    {
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_ACK_CLIENT_CHAT,
                                            ChatBroadcastServerToClientBroadCastMsg);
    }
    public void SendMsgToServer(C2GRequestChat chatData)
    {
        NetClient.Instance.Send(MsgEnum.CLIENT_REQUEST_CHAT, chatData);
    }
    void ChatBroadcastServerToClientBroadCastMsg(CBaseMsg Msg)
    {
        Debug.Log("-------------------------- ChatBroadcastServerToClient------------ ");
        G2CAckClientChat msg = (G2CAckClientChat)Msg;

        //是否为友方
        var IsFriendFlag = EntityManager.Instance.IsFriend(msg.playerid);
        //是否为自己
        var IsMineFlag = msg.playerid == PlayerModel.Player.PlayerID;
        // Chat types other than 0 and 1 are dropped; the two flags above only feed the expression
        // branch.
        if (msg.chattype == 1)   //录音
        {
            InitSound(msg);
            EventDispatcher.Instance.Emit("BroadCast_Sound");
        }
        else if (msg.chattype == 0)   //表情
        {
            EventDispatcher.Instance.Emit("BroadCast_Expression", msg.name, msg.content, IsMineFlag, IsFriendFlag);
        }
    }

    void ChatBroadcastServerToClient(ReceiveMessage res)
    {
        G2CAckClientChat msg = res.Read<G2CAckClientChat>();
        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.GAME_ACK_CLIENT_CHAT, msg);
    }


    public void UnRegisteMessages()
    {
        NetClient.Instance.Off(MsgEnum.GAME_ACK_CLIENT_CHAT);
    }
    public void RemoveUpdateEvent()
    {
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_ACK_CLIENT_CHAT,
                                               ChatBroadcastServerToClientBroadCastMsg);
    }

    public void PlaySound()
    {
        // Plays whatever voice InitSound stored last.
        Sound.PlaySound();
    }

    void InitSound(G2CAckClientChat chat)
    {
        Sound.Sounder = chat.name;
        Sound.soundID = chat.voiceid;
        Sound.soundText = chat.content;
        Sound.soundTime = chat.voicetime;
    }

    //默认录音模式
    public void SetSoundType(int _type)
    {
        curSoundType = _type;
    }

    //设置声音
    public void SetSoundID(string id)
    {
        // soundID and soundTime are read from Sound below, after GetSoundId has run with the new
        // id.
        Sound.GetSoundId(id);
        // With the default type 1 the clip goes to VoiceChat; only type 0 builds and sends the
        // request here.
        if (curSoundType == 0)
        {
            var msg = new C2GRequestChat();
            // Voice chat on channel 3 with an empty text body.
            msg.channel = (byte)ChatChannelType.ChatChannel_Team;
            msg.chattype = 1;
            msg.voiceid = Sound.soundID;
            msg.voicetime = Sound.soundTime;
            msg.content = string.Empty;
            SendMsgToServer(msg);
        }
        else
        {
            VoiceChat.Instance.CSharpToLua_SendMsgCToS(Sound);
        }
    }
}

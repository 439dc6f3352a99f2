using LuaInterface;

/// <summary>
/// Registers the C# classes Lua reaches, each as a global table named after the class.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        BarcodeCamWrap.Register(L);
        SampleDebugerWrap.Register(L);
        ScreenMaskWrap.Register(L);
        ShareUtilWrap.Register(L);
        SoundModelWrap.Register(L);
        SysUtilWrap.Register(L);
        VoiceChatWrap.Register(L);
        NetClientWrap.Register(L);
        ReceiveMessageWrap.Register(L);
        BinaryReaderWrap.Register(L);
        LENetworkMgrWrap.Register(L);
        LEUlongWrap.Register(L);
        LEBinaryWriteWrap.Register(L);
        PlayerModelWrap.Register(L);
        LoginDataWrap.Register(L);
        GameObjectWrap.Register(L);
        UGuiManagerWrap.Register(L);
        TimerItemWrap.Register(L);
    }
}

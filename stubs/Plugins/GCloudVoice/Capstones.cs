// Stand-in for Capstones' UnityEngineEx: the namespace VoiceChat.cs imports (it uses no member of it).
namespace Capstones.UnityEngineEx
{
    internal static class UnityEngineExNamespace { }
}

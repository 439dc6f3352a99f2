/*
 * Each flag occupies its own bit, so the flags can be combined with bitwise OR.
 */
namespace LuaInterface
{
    public static class ToLuaFlags
    {
        public const int INDEX_ERROR = 0x01;
        public const int USE_INT64 = 0x02;
    }
}

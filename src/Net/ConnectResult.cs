/*
 * Connection outcome, where None is zero, so an unset field reads as None.
 */
namespace Net
{
    public enum ConnectResult
    {
        None,
        Success,
        Failed,
    }
}

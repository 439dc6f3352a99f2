/*
 * After a login, waits for the Lua table PlayerRelationMgr to get a result, expects 1001, and
 * checks the server marks the account IM-entered.
 */
using LuaInterface;
using Xunit;

public class ImTests
{
    [Fact]
    public void AfterLoginLuaEntersTheImServer()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            LuaTable relation = LuaManager.Instance.GetTable("PlayerRelationMgr");
            Assert.True(Hand.Live(() => relation["result"] != null));
            Assert.Equal(1001L, relation["result"]);
            Assert.True(test.Server.GetAccount("abc").ImEntered);
        }
    }
}

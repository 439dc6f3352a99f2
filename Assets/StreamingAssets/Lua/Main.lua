-- The Lua half's entry: LuaManager runs this file, then calls GameStart.
require "LEventDispatcher"
require "DataUtil"
require "PlayerManager"
require "RandomNameMgr"

function GameStart()
    PlayerManager.Init()
    SampleDebuger.Log("GameStart")
end

-- The Lua half's entry: LuaManager runs this file, then calls GameStart.
require "LEventDispatcher"
require "DataUtil"
require "DataUtilGalaxy"
require "PlayerManager"
require "RandomNameMgr"
require "ToolTipsMgr"

function GameStart()
    PlayerManager.Init()
    SampleDebuger.Log("GameStart")
end

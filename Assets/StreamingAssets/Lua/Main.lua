-- The Lua half's entry: LuaManager runs this file, then calls GameStart.
require "LEventDispatcher"
require "DataUtil"

function GameStart()
    SampleDebuger.Log("GameStart")
end

-- The Lua half's entry: LuaManager runs this file, then calls GameStart.
require "LEventDispatcher"
require "DataUtil"
require "DataUtilGalaxy"
require "UISkinLock"
require "PlayerManager"
require "PlayerRelationMgr"
require "RandomNameMgr"
require "ToolTipsMgr"
require "MissileCountMgr"
require "UIExpressionList"
require "UISharePanel"
require "UIChatPanel"
require "RankingUpMgr"

function GameStart()
    PlayerManager.Init()
    SampleDebuger.Log("GameStart")
end

-- Test script: the wraps as Lua reaches them, and the owner tables of a LuaBehaviour and a TimerItem.
LuaTests = { calls = {} }

function LuaTests.Wraps(go, enumValue)
    local child = SysUtil.FindChild(go, "Child")
    local sound = SoundModel.New()
    sound.soundID = "voice-1"
    sound.soundVolume = 0.5
    sound:GetSoundTime("2.1")
    sound.Sounder = "Ann"
    SampleDebuger.Log("wraps reached")
    local ok, err = pcall(SysUtil.GetEnumWithInt)
    return SysUtil.GetEnumWithInt(enumValue), child, sound, sound.soundID, sound.soundTime, sound.Sounder, ok, err,
        SoundModel.Instance
end

local function record(name) table.insert(LuaTests.calls, name) end

gLuaTestPanel = {
    Awake = function(go) record("Awake " .. tostring(go == nil and "nil" or "go")) end,
    Start = function() record("Start") end,
    OnEnable = function() record("OnEnable") end,
    OnDisable = function() record("OnDisable") end,
    OnDestroy = function() record("OnDestroy") end,
    Clicked = function() record("Clicked") end,
}

LuaTimerOwner = {
    OnTick = function(self, value) record("tick " .. tostring(self == LuaTimerOwner) .. " " .. value) end,
    OnEnd = function(self) record("end " .. tostring(self == LuaTimerOwner)) end,
}

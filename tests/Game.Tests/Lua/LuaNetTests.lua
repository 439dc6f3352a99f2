-- Test script: a login-server message built in Lua, and a Lua panel's use of UGuiManager and TimerItem.
LuaNetTests = { calls = {} }

local function record(s) table.insert(LuaNetTests.calls, s) end

-- C2LRequestEnter (1013) as its Write lays it out: u64 account id, u32 time, sign, f32 longitude, f32 latitude.
-- 1014 L2CAckEnterResult answers with the result.
function LuaNetTests.Enter(longitude, latitude)
    NetClient.Instance:On(1014, function(msg) LuaNetTests.result = msg._reader:ReadUInt16() end)
    local id = LEUlong.New()
    id.ulValue = PlayerModel.Player.PlayerID
    local w = LEBinaryWrite.New()
    w:WriteLEUlong(id)
    w:WriteUint(LoginData.Instance:GetTime())
    w:WriteString(LoginData.Instance:GetSign())
    w:WriteFloat(longitude)
    w:WriteFloat(latitude)
    LENetworkMgr.Instance:Send(1013, w)
end

function LuaNetTests.Panel(timerObject)
    local ui = UGuiManager.Instance
    local panel = ui:Open("Menu/UI_GameSetting")
    local close = SysUtil.FindChild(panel, "Close")
    ui:AddListener(close, "Button", function(go) record("button " .. tostring(go == close)) end)
    ui:AddListener(SysUtil.FindChild(panel, "Music"), "Toggle", function(on) record("toggle " .. tostring(on)) end)
    ui:luaToCSharpVoidDelegate(panel, function(go) record("click " .. tostring(go == panel)) end)
    ui:luaToCSharpOnPressDelegate(panel, function(go, down) record("press " .. tostring(down)) end)
    ui:luaToCSharpVectorDelegate(panel, function(go, delta) record("drag " .. tostring(delta ~= nil)) end)
    ui:SetLuaSpriteAsync(close:GetComponent("Image"), "UI/Common", "btn_close",
        function(ok) record("sprite " .. tostring(ok)) end)
    timerObject:GetComponent("TimerItem"):StartWithData(2, function(self, left) record("left " .. left) end,
        function(self) record("timer end " .. tostring(self == LuaNetTests)) end, LuaNetTests)
    return panel
end

function LuaNetTests.Dialog()
    UGuiManager.Instance:ShowDailogByLua({ content = "Leave the room?", ensure = "Leave", cancel = "Stay" }, nil,
        function() record("cancel") end, function() record("ensure") end)
end

function LuaNetTests.Hide()
    UGuiManager.Instance:HideDailogByLua()
    UGuiManager.Instance:Close("Menu/UI_GameSetting")
end

-- The player's profile as the login server sends it: 1015 L2CSendAvatarInfo at login, 1016 L2CUpdateAvatarInfo on
-- each change, 1035 L2CSendClientAttrInfo. C# reads it through the getters and hears of it through PlayerModel.
PlayerManager = {}

local MSG_SEND_AVATAR_INFO = 1015
local MSG_NOTIFY_AVATAR_INFO = 1016
local MSG_SEND_ATTR_INFO = 1035

local info = {
    playerId = "0", name = "", lv = 0, exp = 0, todayExp = 0, todayMaxExp = 0, gold = 0, diamond = 0,
    cupNum = 0, weekCupNum = 0, weaponId = 0, clothesId = 0, headId = 0, roomId = "0", guideCount = 0,
    roomTime = 0, speed = 2026,
}
-- speed until a 1035 says otherwise: missiles fly 0.004935488 x speed world units a second (CellRootView), so 2026
-- matches the room server's movers (10 world units a second).
PlayerManager.info = info

-- EnumUpdateAvatarType → the field a 1016 changes.
local updateFields = {
    [0] = "lv", [2] = "exp", [3] = "todayMaxExp", [4] = "todayExp", [5] = "gold", [6] = "diamond",
    [11] = "cupNum", [12] = "weekCupNum", [14] = "headId", [15] = "clothesId", [16] = "weaponId", [17] = "guideCount",
}

function PlayerManager.Init()
    NetClient.Instance:On(MSG_SEND_AVATAR_INFO, PlayerManager.OnAvatarInfo)
    NetClient.Instance:On(MSG_NOTIFY_AVATAR_INFO, PlayerManager.OnAvatarUpdate)
    NetClient.Instance:On(MSG_SEND_ATTR_INFO, PlayerManager.OnAttrInfo)
end

-- stAvatarInfo, field by field in its Read order (the server time and time zone after it aren't used).
function PlayerManager.OnAvatarInfo(msg)
    local r = msg._reader
    info.playerId = LEUlong.ReadUInt64(r)
    info.name = LENetworkMgr.ReadString(r, false)
    info.lv = r:ReadUInt16()
    r:ReadByte()                 -- VIP level
    r:ReadByte()                 -- sex
    r:ReadUInt32()               -- last logout
    info.exp = r:ReadUInt32()
    info.todayExp = r:ReadUInt32()
    info.todayMaxExp = r:ReadUInt32()
    info.gold = r:ReadUInt32()
    r:ReadUInt32()               -- pay count
    info.diamond = r:ReadUInt32()
    r:ReadUInt32()               -- game diamond
    info.cupNum = r:ReadUInt32()
    info.weekCupNum = r:ReadInt32()
    r:ReadUInt32()               -- rank
    info.weaponId = r:ReadUInt32()
    info.clothesId = r:ReadUInt32()
    info.headId = r:ReadUInt32()
    r:ReadByte()                 -- last win
    r:ReadByte()                 -- last lost
    r:ReadByte()                 -- cup protect
    info.roomId = LEUlong.ReadUInt64(r)
    LEUlong.ReadUInt64(r)        -- room address
    info.guideCount = r:ReadUInt32()
    LEUlong.ReadUInt64(r)        -- online address

    local player = PlayerModel.Player
    player:InitPlayerData()
    player.GuideID = info.guideCount
end

function PlayerManager.OnAvatarUpdate(msg)
    local r = msg._reader
    local kind = r:ReadUInt16()
    local value = r:ReadUInt32()
    local field = updateFields[kind]
    if field == nil then return end
    info[field] = value
    local player = PlayerModel.Player
    if field == "lv" then
        player:UpLvChange()
    elseif field == "headId" then
        player:UpHeadIDChange()
    elseif field == "guideCount" then
        player.GuideID = value
    end
end

function PlayerManager.OnAttrInfo(msg)
    local r = msg._reader
    for _ = 1, 5 do r:ReadUInt32() end   -- HP, force, captain, morale, captainless
    info.speed = r:ReadUInt32()
end

function PlayerManager.GetAccountID() return info.playerId end
function PlayerManager.GetPlayerID() return info.playerId end
function PlayerManager.GetRoomID() return info.roomId end
-- The avatar info holds no room time.
function PlayerManager.GetRoomTime() return info.roomTime end
function PlayerManager.GetExp() return info.exp end
function PlayerManager.GetHeadID() return info.headId end
function PlayerManager.GetTodayExp() return info.todayExp end
function PlayerManager.GetTodayMaxExp() return info.todayMaxExp end
function PlayerManager.GetCupNum() return info.cupNum end
function PlayerManager.GetWeekCupNum() return info.weekCupNum end
function PlayerManager.GetWeaponID() return info.weaponId end
function PlayerManager.GetGold() return info.gold end
function PlayerManager.GetDiamond() return info.diamond end
function PlayerManager.GetLv() return info.lv end
function PlayerManager.GetName() return info.name end
function PlayerManager.GetAttr_Speed() return info.speed end

return PlayerManager

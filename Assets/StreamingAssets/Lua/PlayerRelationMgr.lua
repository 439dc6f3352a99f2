-- The player's entry to the IM (relation) server: LoginManager.LoginToIM calls RequestEnterRelation once connected.
PlayerRelationMgr = { result = nil }

local MSG_REQUEST_ENTER_RELATION = 20004
local MSG_ACK_ENTER_RELATION = 20005

-- C2RRequestEnterRelation: stLgoinPersion (id, name, rank, level, head, longitude, latitude), then the login's time
-- and sign. The address isn't part of the message.
function PlayerRelationMgr.RequestEnterRelation(latitude, longitude, address)
    NetClient.Instance:On(MSG_ACK_ENTER_RELATION, PlayerRelationMgr.OnEnterRelation)
    local info = PlayerManager.info
    local w = LEBinaryWrite.New()
    w:WriteUlongForString(info.playerId)
    w:WriteString(info.name)
    w:WriteUshort(0)
    w:WriteUshort(info.lv)
    w:WriteUint(info.headId)
    w:WriteFloat(longitude)
    w:WriteFloat(latitude)
    w:WriteUint(LoginData.Instance:GetTime())
    w:WriteString(LoginData.Instance:GetSign())
    LENetworkMgr.Instance:SendIM(MSG_REQUEST_ENTER_RELATION, w)
end

-- R2CAckEnterRelationResult: the result (1001 entered).
function PlayerRelationMgr.OnEnterRelation(msg)
    PlayerRelationMgr.result = msg._reader:ReadUInt16()
end

return PlayerRelationMgr

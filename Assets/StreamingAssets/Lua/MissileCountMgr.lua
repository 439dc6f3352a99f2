-- How a cell's attack is split into missiles: GetMissileData(power) works it out, then GetMissileNum gives the
-- number of missiles and GetMissileList, per missile (1-based), the units it carries. One missile per two units up
-- to ten missiles; up to 120 units are carried (Config.MissileMaxCount), twelve at most per missile (the size
-- bands of Missile.SetSize); the caller spreads units above 120 itself.
MissileCountMgr = {}

local MAX_MISSILES = 10
local MAX_UNITS = 120

local num = 0
local list = {}

function MissileCountMgr.GetMissileData(power)
    local units = math.min(math.max(math.floor(power or 0), 0), MAX_UNITS)
    num = math.min(MAX_MISSILES, (units + 1) // 2)
    list = {}
    for i = 1, num do
        list[i] = units // num + ((i <= units % num) and 1 or 0)
    end
    return list
end

function MissileCountMgr.GetMissileNum()
    return num
end

function MissileCountMgr.GetMissileList()
    return list
end

return MissileCountMgr

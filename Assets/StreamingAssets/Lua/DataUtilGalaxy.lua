-- DataUtil's galaxy map lookups.
require "Data.GalaxyData"

-- The highest layer of the galaxy whose stars the level has lit; 0 before any.
function DataUtil.GetGalaxyLayerByLv(lv)
    local layer = 0
    for _, row in pairs(GalaxyData) do
        if row.level <= lv and row.type > layer then layer = row.type end
    end
    return layer
end

-- The star lit after this one; -1 for none.
function DataUtil.GetNextGalaxyID(id)
    return GalaxyData[id].next
end

function DataUtil.GetGalaxyData(id)
    return GalaxyData[id]
end

-- The atlas path and sprite name of an item's icon (a head icon, say).
function DataUtil.GetIcon(id)
    return "Icon/Item", string.format("%d", id)
end

-- The experience a player has gathered on reaching level lv: 100 a level.
function DataUtil.GetExp(lv)
    return (lv - 1) * 100
end

return DataUtil

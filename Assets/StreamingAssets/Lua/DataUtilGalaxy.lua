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

return DataUtil

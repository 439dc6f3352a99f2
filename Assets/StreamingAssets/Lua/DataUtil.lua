-- Lookups in the game's data tables, for C# (LuaManager.CallFunction("DataUtil.*")) and Lua.
require "Data.TextData"
require "Data.MissileData"
require "Data.SkinData"
require "Data.ItemData"
require "Data.ExpressionData"

DataUtil = {}

-- The text of a language key; a key with no text comes back as itself.
function DataUtil.GetText(key)
    return TextData[key] or key
end

local function missile(weaponId)
    return MissileData[weaponId] or MissileData.default
end

-- The weapon's missile: type 0 is the default missile (DataConfig's missleSkins[0]).
function DataUtil.GetMissileType(weaponId)
    return missile(weaponId).type
end

-- The pool path of the weapon's missile prefab (the second argument, 1 in the guide, asks for the same prefab).
function DataUtil.GetMissilePrefab(weaponId, kind)
    return missile(weaponId).prefab
end

function DataUtil.GetMissileScale(weaponId)
    return missile(weaponId).scale
end

-- The sprite of a default missile, by the owner's faction index (DataConfig's colours), in the atlas of GetMissilePath.
function DataUtil.GetMissileIcon(weaponId, index)
    return missile(weaponId).icon .. index
end

function DataUtil.GetMissilePath(weaponId)
    return missile(weaponId).path
end

-- The model of a base cell for a skin id; an id with no row shows the first model skin.
function DataUtil.GetSkinPath(skinId)
    local row = SkinData[skinId] or SkinData[30010020]
    return row.path
end

-- 1 other, 2 weapon, 3 clothes, 4 head icon.
function DataUtil.GetItemType(itemId)
    local row = ItemData[itemId]
    return row and row.type or 1
end

-- An emote's row: Tips (language key) and modelPath (banner view); an unknown index is the first emote.
function DataUtil.GetExpressionData(index)
    return ExpressionData[index] or ExpressionData[1]
end

return DataUtil

-- Lookups in the game's data tables, for C# (LuaManager.CallFunction("DataUtil.*")) and Lua.
require "Data.TextData"

DataUtil = {}

-- The text of a language key; a key with no text comes back as itself.
function DataUtil.GetText(key)
    return TextData[key] or key
end

return DataUtil

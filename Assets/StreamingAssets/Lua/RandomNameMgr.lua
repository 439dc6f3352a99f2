-- Player names: a random one for a new player, and the check of the characters a name may hold.
RandomNameMgr = {}

local firsts = { "Swift", "Bright", "Silent", "Brave", "Clever", "Lucky", "Red", "Blue", "Star", "Nova" }
local seconds = { "Comet", "Falcon", "Nebula", "Orbit", "Pulsar", "Quasar", "Rocket", "Meteor", "Galaxy", "Cell" }

function RandomNameMgr.GetRandomName()
    return firsts[math.random(#firsts)] .. seconds[math.random(#seconds)] .. math.random(10, 99)
end

-- Letters, digits, the underscore and CJK ideographs (U+4E00 to U+9FA5) only.
function RandomNameMgr.IsNameVaild(name)
    for _, code in utf8.codes(name) do
        local ok = (code >= 48 and code <= 57) or (code >= 65 and code <= 90) or (code >= 97 and code <= 122)
            or code == 95 or (code >= 0x4E00 and code <= 0x9FA5)
        if not ok then return false end
    end
    return true
end

return RandomNameMgr

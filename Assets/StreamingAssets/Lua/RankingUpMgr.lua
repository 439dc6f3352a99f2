-- The rank-up box's cup icon for a cup count (ExpBarAnimation reads the atlas path and the sprite name).
RankingUpMgr = {}

-- The least cup count of each rank, lowest first.
local rankCups = { 0, 100, 300, 600, 1000, 1500 }

function RankingUpMgr.GetRankUpIconPath(cupNum)
    return "UI/RankIcon"
end

function RankingUpMgr.GetRankUpIcon(cupNum)
    local rank = 1
    for i, cups in ipairs(rankCups) do
        if cupNum >= cups then rank = i end
    end
    return "rank_" .. rank
end

return RankingUpMgr

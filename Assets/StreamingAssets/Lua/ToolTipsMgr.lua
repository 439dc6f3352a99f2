-- The tips shown while a match is being found.
ToolTipsMgr = {}

local tips = {
    "Drag from your cells to another cell to send half their power.",
    "Cells you own grow stronger over time.",
    "Slide across several of your cells to attack with all of them.",
    "A shielded cell loses its shield before its power.",
    "Take the big cells first: they grow fastest.",
}

function ToolTipsMgr.GetRandomData()
    return tips[math.random(#tips)]
end

return ToolTipsMgr

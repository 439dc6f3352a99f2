-- The emote list of the battle HUD (its button calls SetUIActive): opens or closes the list.
gUIExpressionList = { active = false }

function gUIExpressionList.SetUIActive()
    gUIExpressionList.active = not gUIExpressionList.active
end

return gUIExpressionList

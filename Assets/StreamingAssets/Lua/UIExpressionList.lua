-- The emote list of the battle HUD (Expression/Emotes): its button (UIBattleMain.OnExpression) opens or closes it.
gUIExpressionList = {}

function gUIExpressionList.SetUIActive()
    local list = SysUtil.FindChild(GameObject.Find("Expression"), "Emotes")
    list:SetActive(not list.activeSelf)
end

return gUIExpressionList

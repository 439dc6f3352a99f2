-- Emotes by index (the content of a chat of type 0): Tips is the language key of its text, modelPath the banner view.
ExpressionData = {
    [1] = { Tips = "Expression_Hello", modelPath = "Battle/UI_Expression" },
    [2] = { Tips = "Expression_Attack", modelPath = "Battle/UI_Expression" },
    [3] = { Tips = "Expression_Help", modelPath = "Battle/UI_Expression" },
    [4] = { Tips = "Expression_Thanks", modelPath = "Battle/UI_Expression" },
    [5] = { Tips = "Expression_WellPlayed", modelPath = "Battle/UI_Expression" },
}

return ExpressionData

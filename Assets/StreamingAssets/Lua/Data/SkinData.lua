-- Cell skins (clothes) by skin id: the model a base cell (type 4) of the owner shows. 30010010 is the default,
-- the tinted sprite of Cell/Skin/star01, and has no model of its own.
SkinData = {
    [30010010] = { name = "star01", path = "Cell/Skin/star01/Model_lv4" },
    [30010020] = { name = "star02", path = "Cell/Skin/star02/Model_lv4" },
}

return SkinData

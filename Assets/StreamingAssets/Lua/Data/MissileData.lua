-- Weapons (missiles) by weapon id. type 0 is the default missile: its prefab is DataConfig's missleSkins[0] and its
-- sprite comes from the atlas at path, named icon .. the owner's faction index; other types fly their own prefab.
MissileData = {
    [20010010] = { type = 0, prefab = "Missle/cell01/Model_lv1", scale = 1, icon = "missile_", path = "Missle/Icon" },
    [20010020] = { type = 1, prefab = "Missle/cell02/Model_lv1", scale = 1.2, icon = "missile2_", path = "Missle/Icon" },
}
-- A weapon id with no row (0 when the player has none) is the default missile.
MissileData.default = MissileData[20010010]

return MissileData

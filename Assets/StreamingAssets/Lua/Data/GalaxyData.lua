-- The galaxy map's stars by id: the level that lights them, their texts, their order and layer, their orbit.
GalaxyData = {}

-- The galaxy map's stars by id: the level that lights them, their texts, their order and layer, their orbit.
-- des1 names the star, des3 its constellation; next is the star lit after it (-1 none). Type 0 is the solar
-- system, whose planets orbit the sun (10010); sortId orders the stars within a type.
GalaxyData = {
    [10010] = { level = 1, des1 = "Galaxy_Sun", des3 = "Galaxy_SolarSystem", sortId = 1, type = 0, Orbit_Speed = 0, Rotate_Speed = 0, next = 10020 },
    [10020] = { level = 2, des1 = "Galaxy_Mercury", des3 = "Galaxy_SolarSystem", sortId = 2, type = 0, Orbit_Speed = -45, Rotate_Speed = 200, next = 10030 },
    [10030] = { level = 3, des1 = "Galaxy_Venus", des3 = "Galaxy_SolarSystem", sortId = 3, type = 0, Orbit_Speed = -30, Rotate_Speed = 150, next = 10040 },
    [10040] = { level = 4, des1 = "Galaxy_Earth", des3 = "Galaxy_SolarSystem", sortId = 4, type = 0, Orbit_Speed = -20, Rotate_Speed = 100, next = 20010 },
    [20010] = { level = 5, des1 = "Galaxy_Hamal", des3 = "Galaxy_Aries", sortId = 1, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 20020 },
    [20020] = { level = 6, des1 = "Galaxy_Sheratan", des3 = "Galaxy_Aries", sortId = 2, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 20030 },
    [20030] = { level = 7, des1 = "Galaxy_Mesarthim", des3 = "Galaxy_Aries", sortId = 3, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 30010 },
    [30010] = { level = 8, des1 = "Galaxy_Aldebaran", des3 = "Galaxy_Taurus", sortId = 4, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 30020 },
    [30020] = { level = 9, des1 = "Galaxy_Elnath", des3 = "Galaxy_Taurus", sortId = 5, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 30030 },
    [30030] = { level = 10, des1 = "Galaxy_Alcyone", des3 = "Galaxy_Taurus", sortId = 6, type = 1, Orbit_Speed = 0, Rotate_Speed = 0, next = 40010 },
    [40010] = { level = 11, des1 = "Galaxy_Pollux", des3 = "Galaxy_Gemini", sortId = 1, type = 2, Orbit_Speed = 0, Rotate_Speed = 0, next = 40020 },
    [40020] = { level = 12, des1 = "Galaxy_Castor", des3 = "Galaxy_Gemini", sortId = 2, type = 2, Orbit_Speed = 0, Rotate_Speed = 0, next = 40030 },
    [40030] = { level = 13, des1 = "Galaxy_Alhena", des3 = "Galaxy_Gemini", sortId = 3, type = 2, Orbit_Speed = 0, Rotate_Speed = 0, next = -1 },
}

return GalaxyData

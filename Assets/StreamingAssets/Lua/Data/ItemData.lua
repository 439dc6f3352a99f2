-- Item types by item id: 1 other, 2 weapon (missile), 3 clothes (cell skin), 4 head icon.
ItemData = {
    [20010010] = { type = 2 }, [20010020] = { type = 2 },
    [30010010] = { type = 3 }, [30010020] = { type = 3 },
    [40010010] = { type = 4 }, [40010020] = { type = 4 },
}

return ItemData

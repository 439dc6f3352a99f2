-- The skin lock of the galaxy's next-star panel (UINextGalaxy): the level whose unlocks it shows.
gUISkinLock = { lv = 0 }

function gUISkinLock.CreateUI(lv)
    gUISkinLock.lv = lv
end

return gUISkinLock

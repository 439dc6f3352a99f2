-- The share panel: ShareUtil.ShareToApp asks GetUrl for the page a share links to (the game's install page).
gUISharePanel = { url = "http://127.0.0.1:7080/install/" }

function gUISharePanel.GetUrl()
    return gUISharePanel.url
end

return gUISharePanel

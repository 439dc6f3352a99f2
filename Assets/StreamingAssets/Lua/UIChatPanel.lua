-- The chat panel outside a battle: a voice message uploaded there (VoiceChat.CSharpToLua_SendMsgCToS) joins its list.
gUIChatPanel = { sounds = {} }

function gUIChatPanel.SetSound(sound)
    table.insert(gUIChatPanel.sounds, { id = sound.soundID, time = sound.soundTime })
end

return gUIChatPanel

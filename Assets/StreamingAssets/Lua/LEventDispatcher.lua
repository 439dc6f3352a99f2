-- Lua's event bus. C# fires into it with LuaManager.EmitL (LEventDispatcher.Fire).
LEventDispatcher = {}

local listeners = {}

function LEventDispatcher.AddEventListener(eventName, fn)
    local list = listeners[eventName]
    if list == nil then
        list = {}
        listeners[eventName] = list
    end
    list[#list + 1] = fn
end

function LEventDispatcher.RemoveEventListener(eventName, fn)
    local list = listeners[eventName]
    if list == nil then return end
    for i = #list, 1, -1 do
        if list[i] == fn then table.remove(list, i) end
    end
end

function LEventDispatcher.Fire(eventName, arg)
    local list = listeners[eventName]
    if list == nil then return end
    -- A copy, so a listener may add or remove listeners while the event is sent.
    local copy = {}
    for i, fn in ipairs(list) do copy[i] = fn end
    for _, fn in ipairs(copy) do fn(arg) end
end

return LEventDispatcher

// Part of the stand-in for tolua's LuaInterface over KeraLua: the per-frame looper and Lua coroutines driven by a MonoBehaviour.
using System;
using System.Collections;
using UnityEngine;
using KLua = KeraLua.Lua;
using KReg = KeraLua.LuaRegistry;

namespace LuaInterface
{
    /// <summary>Added to the LuaManager's GameObject. Each frame it releases the handles of LuaTable/LuaFunction
    /// objects the C# GC collected (tolua's UpdateBeat/LateUpdateBeat tables do not exist here).</summary>
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState;

        void Update()
        {
            if (luaState != null) luaState.FlushUnrefs();
        }

        /// <summary>Detaches from the state and destroys this component.</summary>
        public void Destroy()
        {
            luaState = null;
            UnityEngine.Object.Destroy(this);
        }
    }

    /// <summary>Lua globals WaitForSeconds(t), WaitForFixedUpdate(), WaitForEndOfFrame(), Yield(x) (all yield the
    /// running Lua coroutine until the MonoBehaviour's coroutine resumes it), StartCoroutine(f, ...) → co,
    /// StopCoroutine(co).</summary>
    public static class LuaCoroutine
    {
        const string Code = @"
local schedule = ...
local stopped = setmetatable({}, { __mode = 'k' })
local function resume(co, ...)
  local ok, err = coroutine.resume(co, ...)
  if not ok then error(debug.traceback(co, tostring(err)), 0) end
end
local function wait(t)
  local co, main = coroutine.running()
  if main then error('must be called inside a coroutine', 3) end
  schedule(co, t)
  return coroutine.yield()
end
function WaitForSeconds(t) return wait(t) end
function WaitForFixedUpdate() return wait(-1) end
function WaitForEndOfFrame() return wait(-1) end
function Yield(x) return wait(-1) end
function StartCoroutine(f, ...) local co = coroutine.create(f) resume(co, ...) return co end
function StopCoroutine(co) if co then stopped[co] = true end end
return function(co)
  if not stopped[co] and coroutine.status(co) == 'suspended' then resume(co) end
end
";

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            KLua l = state.L;
            int top = l.GetTop();
            int resumer = 0;
            LuaCSFunction schedule = L =>
            {
                KLua t = LuaState.Wrap(L);
                if (t.Type(1) != KeraLua.LuaType.Thread) throw new LuaException("schedule: coroutine expected");
                float seconds = (float)t.ToNumber(2);
                t.PushCopy(1);
                int coRef = t.Ref(KReg.Index);
                behaviour.StartCoroutine(Resume(state, resumer, coRef, seconds));
                return 0;
            };
            l.LoadString(Code, "=LuaCoroutine");
            LuaState.PushCSFunction(l, schedule);
            if (l.PCall(1, 1, 0) != KeraLua.LuaStatus.OK)
            {
                Debug.LogError("Lua error in LuaCoroutine.Register: " + l.ToString(-1, false));
                l.SetTop(top);
                return;
            }
            resumer = l.Ref(KReg.Index);
            l.SetTop(top);
        }

        static IEnumerator Resume(LuaState state, int resumer, int coRef, float seconds)
        {
            if (seconds >= 0) yield return new WaitForSeconds(seconds);
            else yield return null;
            state.Resume(resumer, coRef);
        }
    }
}

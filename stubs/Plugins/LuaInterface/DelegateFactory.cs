// Part of the stand-in for tolua's LuaInterface over KeraLua: C# delegates that call Lua functions.
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

/// <summary>Global namespace, as the wraps call it unqualified.</summary>
public static class DelegateFactory
{
    /// <summary>A delegate of type t (Action, Action&lt;T..&gt;, Func&lt;..&gt; or any delegate type) whose
    /// invocation calls func with its arguments; a non-void result is the first Lua result converted.</summary>
    public static Delegate CreateDelegate(Type t, LuaInterface.LuaFunction func)
    {
        if (func == null) return null;
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
        Expression body = Expression.Call(Expression.Constant(func), typeof(LuaInterface.LuaFunction).GetMethod("Call"), args);
        if (invoke.ReturnType != typeof(void))
            body = Expression.Call(typeof(DelegateFactory).GetMethod(nameof(First), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(invoke.ReturnType), body);
        return Expression.Lambda(t, body, ps).Compile();
    }

    static T First<T>(object[] results)
    {
        object v = results != null && results.Length > 0 ? results[0] : null;
        if (v == null) return default;
        if (v is T r) return r;
        Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (target.IsEnum) return (T)Enum.ToObject(target, Convert.ToInt64(v, CultureInfo.InvariantCulture));
        return (T)Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
    }
}

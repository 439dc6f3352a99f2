// Stand-in for PlayMaker: the editor attributes on actions and their fields (they carry their values, nothing reads them here).
using System;

namespace HutongGames.PlayMaker
{
    /// <summary>
    /// This stub lists only three of PlayMaker's action categories, and UIHint below only Variable,
    /// where PlayMaker defines many more of each.
    /// </summary>
    public enum ActionCategory { Vector3, StateMachine, Physics }

    public enum UIHint { Variable }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        public string Category { get; private set; }
        public ActionCategoryAttribute(string category) { Category = category; }
        public ActionCategoryAttribute(ActionCategory category) { Category = category.ToString(); }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public string Text { get; private set; }
        public TooltipAttribute(string text) { Text = text; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class UIHintAttribute : Attribute
    {
        public UIHint Hint { get; private set; }
        public UIHintAttribute(UIHint hint) { Hint = hint; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CheckForComponentAttribute : Attribute
    {
        public Type Type { get; private set; }
        public CheckForComponentAttribute(Type type) { Type = type; }
    }
}

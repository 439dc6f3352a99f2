// Stand-in for PlayMaker: the variable holders actions read and write (FsmFloat, FsmVector3, FsmGameObject, FsmVar, FsmOwnerDefault).
using System;
using System.Globalization;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmFloat
    {
        public float Value { get; set; }
        public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
    }

    public class FsmVector3
    {
        public Vector3 Value { get; set; }
        public bool UseVariable { get; set; }
    }

    public class FsmGameObject
    {
        public GameObject Value { get; set; }
        public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject { Value = value }; }
    }

    public class FsmVar
    {
        public object Value { get; set; }
        public override string ToString() { return Value == null ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture); }
    }

    public enum OwnerDefaultOption { UseOwner, SpecifyGameObject }

    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption { get; set; }
        public FsmGameObject GameObject { get; set; }
    }
}

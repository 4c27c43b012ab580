// Plain stand-in for Unity's inspector attributes (no rendering).
using System;

namespace UnityEngine
{
	public sealed class SerializeField : Attribute { }
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}

// Stand-in for NGUI's EventDelegate: a call of a named method (public or not) on a target behaviour, with
// parameters sized from the method's signature. Equal to another delegate with the same target and method name.
using System;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	/// <summary>
	/// Holds only obj and the expected type; NGUI's Parameter can also name a field or property of
	/// obj, whose value is then passed, where this one passes obj itself.
	/// </summary>
	public class Parameter
	{
		public UnityEngine.Object obj;
		public Type expectedType = typeof(void);

		public Parameter() { }
	}

	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	readonly MonoBehaviour mTarget;
	readonly string mMethodName;
	MethodInfo mMethod;
	Parameter[] mParameters;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		for (Type t = target != null ? target.GetType() : null; t != null && mMethod == null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(Flags))
				if (m.Name == methodName) { mMethod = m; break; }
		if (mMethod == null)
		{
			Debug.LogError("EventDelegate: could not find method '" + methodName + "' on " + (target != null ? target.GetType().Name : "null"));
			mParameters = new Parameter[0];
			return;
		}
		ParameterInfo[] info = mMethod.GetParameters();
		mParameters = new Parameter[info.Length];
		for (int i = 0; i < info.Length; i++) mParameters[i] = new Parameter { expectedType = info[i].ParameterType };
	}

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }
	public Parameter[] parameters { get { return mParameters; } }
	public bool isValid { get { return mTarget != null && mMethod != null; } }

	// Calls the method, passing parameters[i].obj (missing or unfit ones as the parameter's default value).
	public bool Execute()
	{
		if (!isValid) return false;
		ParameterInfo[] info = mMethod.GetParameters();
		object[] args = new object[info.Length];
		for (int i = 0; i < info.Length; i++)
		{
			Type pt = info[i].ParameterType;
			object value = i < mParameters.Length && mParameters[i] != null ? mParameters[i].obj : null;
			if (value != null && pt.IsInstanceOfType(value)) args[i] = value;
			else if (info[i].HasDefaultValue) args[i] = info[i].DefaultValue;
			else args[i] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
		}
		mMethod.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, args, null);
		return true;
	}

	public override bool Equals(object obj)
	{
		EventDelegate other = obj as EventDelegate;
		return other != null && ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode()
	{
		return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(mTarget) ^ (mMethodName ?? "").GetHashCode();
	}

	public override string ToString()
	{
		return (mTarget != null ? mTarget.GetType().Name : "null") + "/" + mMethodName;
	}
}

// Stand-in for UnityEngine.Events (no Unity here): UnityEvent with 0 or 1 argument. The calls the
// host adds in place of the inspector's persistent calls are invoked in order; an exception in one
// is logged and the rest still run.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Stand-in only: an inspector-style call (target and method name), copied by Instantiate
    /// with its target pointing into the clone, as Unity's persistent calls are.</summary>
    [Serializable]
    public partial class PersistentCall
    {
        public Object target;
        public string methodName;
        public object argument;
        public bool hasArgument;
    }

    [Serializable]
    public abstract partial class UnityEventBase
    {
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>Stand-in only: wires a call the way the inspector does (a public method by name on a
        /// component or GameObject, with an optional fixed argument).</summary>
        public void AddPersistentListener(Object target, string methodName) { persistentCalls.Add(new PersistentCall { target = target, methodName = methodName }); }
        internal void Raise(params object[] args)
        {
            foreach (PersistentCall pc in persistentCalls.ToArray())
            {
                if (pc.target == null) continue;
                object arg = pc.hasArgument ? pc.argument : (args.Length > 0 ? args[0] : null);
                if (pc.target is GameObject g) Host.Send(g, pc.methodName, arg);
                else if (pc.target is MonoBehaviour mb) Host.CallMessage(mb, pc.methodName, arg);
                else
                {
                    var m = pc.target.GetType().GetMethod(pc.methodName, pc.hasArgument || args.Length > 0 ? new[] { (arg ?? new object()).GetType() } : Type.EmptyTypes)
                        ?? pc.target.GetType().GetMethod(pc.methodName, Type.EmptyTypes);
                    try { m?.Invoke(pc.target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
                    catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                }
            }
        }
    }

    [Serializable]
    public partial class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void Invoke() { Raise(); }
    }

    [Serializable]
    public partial class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void Invoke(T0 arg0) { Raise(arg0); }
    }
}

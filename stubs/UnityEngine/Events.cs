// Stand-in for UnityEngine.Events (no Unity here): UnityEvent with 0..3 arguments and the
// UnityAction delegates. Listeners added in code (and by the host in place of the inspector's
// persistent calls) are invoked in order; an exception in one is logged and the rest still run.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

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
        [NonSerialized] internal readonly List<Delegate> listeners = new List<Delegate>();
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>Stand-in only: wires a call the way the inspector does (a public method by name on a
        /// component or GameObject, with an optional fixed argument). Runs before the code-added listeners.</summary>
        public void AddPersistentListener(Object target, string methodName) { persistentCalls.Add(new PersistentCall { target = target, methodName = methodName }); }
        public void AddPersistentListener(Object target, string methodName, object argument) { persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument, hasArgument = true }); }
        /// <summary>The stand-in has no inspector: this counts the persistent calls and the listeners added in code.</summary>
        public int GetPersistentEventCount() { return persistentCalls.Count + listeners.Count; }
        public string GetPersistentMethodName(int index) { return index < persistentCalls.Count ? persistentCalls[index].methodName : listeners[index - persistentCalls.Count].Method.Name; }
        public Object GetPersistentTarget(int index) { return index < persistentCalls.Count ? persistentCalls[index].target : listeners[index - persistentCalls.Count].Target as Object; }
        /// <summary>Stand-in only: the number of listeners added in code.</summary>
        public int listenerCount { get { return listeners.Count; } }
        public void RemoveAllListeners() { listeners.Clear(); }
        internal void Add(Delegate d) { if (d != null) listeners.Add(d); }
        internal void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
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
            foreach (Delegate d in listeners.ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    [Serializable]
    public partial class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { Raise(); }
    }

    [Serializable]
    public partial class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { Raise(arg0); }
    }

    [Serializable]
    public partial class UnityEvent<T0, T1> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { Raise(arg0, arg1); }
    }

    [Serializable]
    public partial class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Raise(arg0, arg1, arg2); }
    }
}

// Stand-in for Unity's Java bridge (no Unity here, no Java): AndroidJavaObject and
// AndroidJavaClass log each call as "[Android] <class>.<method>(args)" and keep it in
// AndroidJavaObject.calls. A call returning AndroidJavaObject/AndroidJavaClass gives a new
// stand-in object (so calls chain); any other gives the type's default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class AndroidJavaObject : IDisposable
    {
        /// <summary>Stand-in only: every call made, as logged ("Class.method(args)").</summary>
        public static readonly List<string> calls = new List<string>();
        static AndroidJavaObject() { Host.ResetHooks += () => { lock (calls) calls.Clear(); }; }

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (!(this is AndroidJavaClass)) Record("new " + className, args ?? new object[0]);
        }
        internal AndroidJavaObject(string className, bool quiet) { this.className = className; }

        static string Arg(object a)
        {
            if (a == null) return "null";
            if (a is string s) return "\"" + s + "\"";
            if (a is AndroidJavaObject o) return "<" + o.className + ">";
            if (a is Array arr) return "[" + string.Join(", ", arr.Cast<object>().Select(Arg)) + "]";
            if (a is IFormattable f) return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            return a.ToString();
        }
        static void Record(string what, object[] args)
        {
            string line = args == null ? what : what + "(" + string.Join(", ", args.Select(Arg)) + ")";
            lock (calls) calls.Add(line);
            Debug.Log("[Android] " + line);
        }
        static T Result<T>(string source)
        {
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(source, true);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(source, true);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Record(className + "." + methodName, args ?? new object[0]); }
        public T Call<T>(string methodName, params object[] args) { Record(className + "." + methodName, args ?? new object[0]); return JavaNull(methodName) ? default(T) : Result<T>(className + "." + methodName + "()"); }
        public void CallStatic(string methodName, params object[] args) { Record(className + "." + methodName, args ?? new object[0]); }
        /// <summary>
        /// Unlike Call&lt;T&gt;, this ignores nullResults, so an object result is never null here,
        /// while a real static Java call can answer null.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args) { Record(className + "." + methodName, args ?? new object[0]); return Result<T>(className + "." + methodName + "()"); }

        public T GetStatic<T>(string fieldName)
        {
            Record(className + ".get " + fieldName, null);
            return Result<T>(className + "." + fieldName);
        }

        /// <summary>
        /// Does nothing here, while Unity's releases the Java reference.
        /// </summary>
        public void Dispose() { }
        public override string ToString() { return className; }
    }

    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        internal AndroidJavaClass(string className, bool quiet) : base(className, quiet) { }
    }
}

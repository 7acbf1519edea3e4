// Stands in for Unity's MonoBehaviour (script components with messages and coroutines)
// and the coroutine yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A script component. The engine calls Awake, OnEnable, Start, FixedUpdate, Update, OnDisable
    /// and OnDestroy by name (private too).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal readonly Engine.Messages messages;
        internal bool awoken;
        internal bool running;
        internal bool started;

        public MonoBehaviour()
        {
            messages = Engine.Messages.For(GetType());
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        /// <summary>Starts the coroutine method of this name (private too).</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Engine.CallCoroutineMethod(this, methodName, value);
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>Base of the values a coroutine may yield.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine after the given game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine waitFor;
    }

    /// <summary>Result of an operation that finishes at once here.</summary>
    public class AsyncOperation : YieldInstruction
    {
    }
}

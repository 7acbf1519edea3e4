// Stands in for Unity's MonoBehaviour (script components with messages, coroutines and Invoke)
// and the coroutine yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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
            return Engine.StartCoroutine(this, routine, null);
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
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(co => co.owner == this && co.methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(co => co.owner == this && co.stack.Contains(routine));
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutines(co => co == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(co => co.owner == this);
        }

        /// <summary>Calls the named method after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, methodName = methodName, time = Engine.now + time });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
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

    /// <summary>Resumes the coroutine at the end of the frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal bool endOfFrame;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine waitFor;
    }

    /// <summary>Result of an operation that finishes at once here.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }
}

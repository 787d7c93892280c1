// Stand-in for UnityEngine.Coroutine: steps a routine once a frame; a nested IEnumerator runs to its end
// first, a WWW or another Coroutine is waited for, anything else waits one frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly MonoBehaviour _owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        internal bool done;
        internal int frame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        private static bool Pending(object wait)
        {
            var www = wait as WWW;
            var coroutine = wait as Coroutine;
            return (www != null && !www.isDone) || (coroutine != null && !coroutine.done);
        }

        internal void Step()
        {
            frame = Player.frameCount;
            if (_owner == null || !_owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            if (Pending(_wait))
            {
                return;
            }
            _wait = null;
            try
            {
                while (_stack.Count > 0)
                {
                    var top = _stack.Peek();
                    if (!top.MoveNext())
                    {
                        _stack.Pop();
                        continue;
                    }
                    var current = top.Current;
                    if (current is IEnumerator nested)
                    {
                        _stack.Push(nested);
                        continue;
                    }
                    if (current is WWW || current is Coroutine)
                    {
                        if (Pending(current))
                        {
                            _wait = current;
                            return;
                        }
                        continue;
                    }
                    return;
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
                _stack.Clear();
            }
            done = true;
        }
    }
}

// Stand-in for the Edelweiss.Coroutine plug-in: a small working replacement.
using System;
using System.Collections;
using UnityEngine;

namespace Edelweiss.Coroutine
{
    /// <summary>
    /// Starts coroutines whose exceptions are logged and end the routine instead of propagating.
    /// </summary>
    public static class SafeCoroutineExtension
    {
        public static UnityEngine.Coroutine StartSafeCoroutine(this MonoBehaviour behaviour, IEnumerator routine)
        {
            return behaviour.StartCoroutine(Safe(routine));
        }

        private static IEnumerator Safe(IEnumerator routine)
        {
            while (true)
            {
                bool running;
                try
                {
                    running = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    running = false;
                }
                if (!running)
                {
                    yield break;
                }
                yield return routine.Current;
            }
        }
    }
}

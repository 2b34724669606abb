/*
 * Runs work on thread-pool threads and hands each result back to the Unity main thread. Finished
 * results are queued as callbacks, and the editor update handler drains that queue. The update
 * subscription starts in the constructor and ends in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    internal class WorkerToMainScheduler : IBasicThreadScheduler
    {
        readonly Queue<Action> mCompletionCallbackQueue = new Queue<Action>();

        public WorkerToMainScheduler()
        {
            EditorApplication.update += UpdateFromMainThread;
        }

        public void Schedule<T>(Func<T> toCall, Action<T> onReturn)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                // If toCall throws, nothing is enqueued and onReturn never runs.
                T res = toCall();
                lock (mCompletionCallbackQueue)
                {
                    mCompletionCallbackQueue.Enqueue(() => onReturn(res));
                }
            });
        }

        void UpdateFromMainThread()
        {
            while (true)
            {
                Action callback;
                // The lock covers only the dequeue, so callbacks run outside it and can schedule
                // more work without deadlocking.
                lock (mCompletionCallbackQueue)
                {
                    if (mCompletionCallbackQueue.Count == 0)
                    {
                        return;
                    }

                    callback = mCompletionCallbackQueue.Dequeue();
                }

                callback();
            }
        }

        public void Dispose()
        {
            EditorApplication.update -= UpdateFromMainThread;
        }
    }
}

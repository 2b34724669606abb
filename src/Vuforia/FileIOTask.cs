/*
 * Base for file-loading jobs. A subclass overrides Execute, reads from the given zip handle, and
 * reports through SetDone or SetFailed, which raise the completion or failure event.
 */
using System;

namespace Vuforia
{
    internal abstract class FileIOTask
    {
        internal string FileName { get; set; }
        internal string FileType { get; set; }
        internal VoxelTree VoxelTree { get; set; }

        private bool Canceled { get; set; }

        internal delegate void OnTaskCompleted(object result);

        internal event OnTaskCompleted OnTaskCompletedEvent;

        internal delegate void OnTaskFailed();

        internal event OnTaskFailed OnTaskFailedEvent;

        internal virtual void Execute(IVuforiaWrapper wrapper, IntPtr zipHandle)
        {

        }

        internal void Cancel()
        {
            Canceled = true;
        }

        /// <summary>
        /// After Cancel, completion is silently dropped. SetFailed has no such check, so a failure
        /// still fires.
        /// </summary>
        protected void SetDone(object result)
        {
            if (Canceled) return;
            OnTaskCompletedEvent?.Invoke(result);
        }

        protected void SetFailed()
        {
            OnTaskFailedEvent?.Invoke();
        }
    }
}

/*
 * Pairs a response's content with any exception raised while getting it; both are fixed when it is
 * constructed.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Vuforia.EditorClasses
{
    class HttpResponse<T>
    {
        public Exception Exception { get; }
        public T Content { get; }
        public HttpResponse(T content, Exception exception)
        {
            Content = content;
            Exception = exception;
        }
    }
}

// Stand-in for the Firebase app namespace (Firebase) and its task extension (Firebase.Extensions),
// no vendor library here. ContinueWithOnMainThread runs the continuation on the host's main thread
// in the next frame; what it throws ends the returned task, as the SDK's does.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            var done = new TaskCompletionSource<bool>();
            task.ContinueWith(t => Host.Post(() =>
            {
                try { continuation(t); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            }), TaskContinuationOptions.ExecuteSynchronously);
            return done.Task;
        }
    }
}

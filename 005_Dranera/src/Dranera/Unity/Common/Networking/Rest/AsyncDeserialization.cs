/*
 * Runs the serializer on a thread-pool task, then polls that task from a coroutine borrowed from
 * the RestClient singleton. When the task ends, the coroutine stores Data or Exception and raises
 * Finished on the main thread.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using Dranera.Unity.Common.Serialization;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Deserializes on a worker thread and raises Finished from a coroutine on the rest client, so
    /// listeners run on the engine's main thread, at the earliest on the frame after Run.
    /// </summary>
    public sealed class AsyncDeserialization : IDeserialization
    {
        private readonly IDataSerializer serializer;

        private readonly string text;

        private readonly Type type;

        public AsyncDeserialization(IDataSerializer serializer, string text, Type type)
        {
            this.serializer = serializer;
            this.text = text;
            this.type = type;
        }

        public event Action<IDeserialization> Finished;

        public object Data { get; private set; }

        public Exception Exception { get; private set; }

        public void Run()
        {
            var task = Task.Run(() => this.serializer.Deserialize(this.text, this.type));
            // The coroutine lives on the RestClient singleton because this class is not a
            // MonoBehaviour and cannot start one itself.
            PersistentGenericSingleton<RestClient>.Instance.StartCoroutine(this.WaitForDeserialization(task));
        }

        private IEnumerator WaitForDeserialization(Task<object> task)
        {
            // Yielding null resumes the check once per frame.
            while (!task.IsCompleted)
            {
                yield return null;
            }

            if (task.IsFaulted)
            {
                // A faulted task wraps its error in an AggregateException; GetBaseException
                // unwraps it, so callers see the serializer's own exception.
                this.Exception = task.Exception.GetBaseException();
            }
            else
            {
                this.Data = task.Result;
            }

            // Finished is raised only after Data or Exception is set.
            this.OnFinished();
        }

        private void OnFinished()
        {
            var handler = this.Finished;
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}

// Stands in for the Unity engine: coroutines, what they wait for, and the WWW web request.
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float until;

        public WaitForSeconds(float seconds)
        {
            // The deadline is fixed when the object is made, so a reused instance waits no more;
            // Unity counts from each yield.
            until = Engine.time + seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
        IEnumerator routine;
        object waitingFor;
        int since;

        // As in Unity, the routine runs at once up to its first yield.
        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            Engine.coroutines.Add(this);
            Next();
        }

        internal void Step()
        {
            // WaitForEndOfFrame resumes in the next frame here; Unity resumes it at the end of the
            // same frame.
            bool waiting = waitingFor switch
            {
                WaitForSeconds wait => Engine.time < wait.until,
                Coroutine other => !other.done,
                IEnumerator inner => inner.MoveNext(),
                _ => Engine.frame == since,
            };
            if (!waiting)
            {
                Next();
            }
        }

        void Next()
        {
            done = !routine.MoveNext();
            waitingFor = done ? null : routine.Current;
            since = Engine.frame;
        }
    }

    // Sends its request at once; a coroutine that yields it waits until the answer is in.
    public class WWW : IEnumerator
    {
        static readonly HttpClient client = new HttpClient();
        Task<HttpResponseMessage> sending;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (KeyValuePair<string, string> header in headers)
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            sending = client.SendAsync(request);
        }

        public bool isDone => sending.IsCompleted;

        public string error
        {
            get
            {
                if (sending.IsFaulted)
                {
                    return sending.Exception.InnerException.Message;
                }
                HttpResponseMessage response = sending.Result;
                return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
        }

        public object Current => null;

        public bool MoveNext()
        {
            return !isDone;
        }

        public void Reset()
        {
        }
    }
}

// Stand-in for BestHTTP's HTTPRequest, HTTPResponse, HTTPRequestStates and OnRequestFinishedDelegate (BestHTTP): a
// GET handed on to HttpClient. The callback runs on the engine's main loop (EngineLoop.onUpdate) in the frame after
// Send, which waits for the answer, so runs don't depend on the machine's speed: Finished when any response came
// back (IsSuccess for a 2xx status), TimedOut when HttpClient timed out, Error otherwise.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public enum HTTPRequestStates
    {
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut,
    }

    public class HTTPResponse
    {
        public string DataAsText { get; internal set; }
        public bool IsSuccess { get; internal set; }
    }

    public class HTTPRequest
    {
        private static readonly HttpClient s_client = new HttpClient();
        private static readonly List<HTTPRequest> s_sent = new List<HTTPRequest>();

        private readonly Uri m_uri;
        private readonly OnRequestFinishedDelegate m_callback;
        private Task<HTTPResponse> m_task;

        static HTTPRequest()
        {
            EngineLoop.onUpdate += Tick;
            EngineLoop.onReset += s_sent.Clear;
        }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            m_uri = uri;
            m_callback = callback;
        }

        public HTTPRequestStates State { get; private set; }

        public void Send()
        {
            State = HTTPRequestStates.Processing;
            m_task = Get(m_uri);
            s_sent.Add(this);
        }

        private static async Task<HTTPResponse> Get(Uri uri)
        {
            HttpResponseMessage message = await s_client.GetAsync(uri);
            // The body's bytes as UTF-8 text, a leading byte-order mark kept.
            string text = System.Text.Encoding.UTF8.GetString(await message.Content.ReadAsByteArrayAsync());
            return new HTTPResponse { DataAsText = text, IsSuccess = message.IsSuccessStatusCode };
        }

        private static void Tick()
        {
            foreach (HTTPRequest request in s_sent.ToArray())
            {
                ((Task)request.m_task).ContinueWith(t => { }).Wait();
                s_sent.Remove(request);
                HTTPResponse response = null;
                if (request.m_task.IsCompletedSuccessfully)
                {
                    request.State = HTTPRequestStates.Finished;
                    response = request.m_task.Result;
                }
                else
                {
                    request.State = request.m_task.Exception?.InnerException is TaskCanceledException
                        ? HTTPRequestStates.TimedOut : HTTPRequestStates.Error;
                }
                request.m_callback(request, response);
            }
        }
    }
}

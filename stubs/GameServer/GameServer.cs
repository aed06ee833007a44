// Stand-in for the game's server: an HttpListener on 127.0.0.1 that answers the client's REST API from players kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication;
using Newtonsoft.Json;

namespace Server
{
    /// <summary>
    /// Answers each request with a ResponseOk (HTTP 200, ServerTime set, Content = what the route returned) or,
    /// when the route throws an <see cref="ApiException"/>, with its ResponseError. Requests are handled one at a
    /// time on one thread.
    /// </summary>
    public sealed class GameServer : IDisposable
    {
        public const string DefaultHost = "127.0.0.1";

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { ContractResolver = new ResponseContractResolver() };

        private readonly HttpListener listener = new HttpListener();
        private readonly List<Route> routes = new List<Route>();

        public GameServer(int port)
            : this(port, DefaultHost)
        {
        }

        /// <summary>
        /// Port 0 picks a free port; <see cref="Url"/> tells which.
        /// </summary>
        public GameServer(int port, string host)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Parse(host), 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Url = "http://" + host + ":" + port;
            listener.Prefixes.Add(Url + "/");
            Config = ConfigBuilder.Build();
            Players = new PlayerStore();
            Random = new DefaultRandomService();
            AccountRoutes.Map(this);
            SocialAccountRoutes.Map(this);
            TutorialRoutes.Map(this);
            ArmyRoutes.Map(this);
            ShopRoutes.Map(this);
            BaseRoutes.Map(this);
            BattleRoutes.Map(this);
        }

        /// <summary>
        /// The server's address without a trailing slash, e.g. "http://127.0.0.1:5000"; the client appends "/api/...".
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// The configuration sent to clients whose ClientConfigVersion differs from its Version.
        /// </summary>
        public ClientConfig Config { get; private set; }

        public PlayerStore Players { get; private set; }

        /// <summary>
        /// The oldest client version the server signs in; null signs in every version.
        /// </summary>
        public Version MinClientVersion { get; set; }

        public IRandomService Random { get; private set; }

        /// <summary>
        /// Adds a route that needs the token of a signed-in player in the Authentication header; without a known
        /// token the answer is 401 with ApiErrorCode.RequestNotAuthorized. The handler returns the Content of the
        /// ResponseOk (null for none).
        /// </summary>
        public void Map(string method, string pattern, Func<RequestContext, Player, object> handler)
        {
            routes.Add(new Route(method, pattern, context => handler(context, Authorize(context))));
        }

        /// <summary>
        /// Adds a route that anyone may call.
        /// </summary>
        public void MapAnonymous(string method, string pattern, Func<RequestContext, object> handler)
        {
            routes.Add(new Route(method, pattern, handler));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops answering, as a server that is down; <see cref="Start"/> answers again with the same players.
        /// </summary>
        public void Stop()
        {
            listener.Stop();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private Player Authorize(RequestContext context)
        {
            var token = context.Request.Headers[RequestHeaders.Authentication];
            var player = string.IsNullOrEmpty(token) ? null : Players.FindByToken(token);
            if (player == null)
            {
                throw new ApiException(HttpStatusCode.Unauthorized, new ResponseError { Code = ApiErrorCode.RequestNotAuthorized, Message = "The request has no valid authentication token." });
            }

            return player;
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                Answer(context);
            }
        }

        private void Answer(HttpListenerContext http)
        {
            int status = 200;
            string json;
            try
            {
                json = JsonConvert.SerializeObject(new ResponseOk<object>(Handle(http.Request)) { ServerTime = DateTime.UtcNow }, JsonSettings);
            }
            catch (ApiException e)
            {
                status = (int)e.StatusCode;
                json = JsonConvert.SerializeObject(e.Error, JsonSettings);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                status = 500;
                json = JsonConvert.SerializeObject(new ResponseError { Code = ApiErrorCode.InternalServerError, Message = e.Message }, JsonSettings);
            }

            try
            {
                var bytes = Encoding.UTF8.GetBytes(json);
                http.Response.StatusCode = status;
                http.Response.ContentType = "application/json; charset=utf-8";
                http.Response.ContentLength64 = bytes.Length;
                http.Response.OutputStream.Write(bytes, 0, bytes.Length);
                http.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
            {
                // The client went away, or the listener already answered (e.g. 411 for a POST without a length).
            }
        }

        private object Handle(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath;
            foreach (var route in routes)
            {
                var values = route.Match(request.HttpMethod, path);
                if (values != null)
                {
                    return route.Handler(new RequestContext(request, values));
                }
            }

            throw new ApiException(HttpStatusCode.NotFound, new ResponseError { Code = ApiErrorCode.InternalServerError, Message = "No route for " + request.HttpMethod + " " + path + "." });
        }
    }
}

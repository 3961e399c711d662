// Stands in for the framework's REST client (NNRestApiCommunication): HttpClient against the server named in ApiConfiguration.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace NNRestApiCommunication
{
    /// <summary>
    /// URL = Server + ApiPath + the service's Path, with {name} placeholders filled from the
    /// parameters and the other parameters sent as the query. The environment variable
    /// EASE_SERVER, when set, replaces Server. A failed connection answers 503 instead of throwing.
    /// </summary>
    public class RestAPIManager : IRestAPIManager, IRestAPIManagerAuthentication
    {
        public const string SERVER_VARIABLE = "EASE_SERVER";

        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private static readonly JsonSerializerSettings BodySettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() }
        };

        private readonly Func<AppConfigDatabaseAccessor> _configAccessor;
        private readonly IAuthStorage _authStorage;
        private readonly Func<IUserManager> _userManager;
        private ApiConfiguration _configuration;

        public RestAPIManager(Func<AppConfigDatabaseAccessor> configAccessor, IAuthStorage authStorage, Func<IUserManager> userManager)
        {
            _configAccessor = configAccessor;
            _authStorage = authStorage;
            _userManager = userManager;
        }

        private ApiConfiguration Configuration
        {
            get
            {
                if (_configuration == null)
                {
                    var configuration = JsonConvert.DeserializeObject<ApiConfiguration>(_configAccessor().GetApiConfiguration());
                    var server = Environment.GetEnvironmentVariable(SERVER_VARIABLE);
                    if (!string.IsNullOrEmpty(server))
                    {
                        configuration.Server = server;
                    }
                    if (!configuration.Server.EndsWith("/"))
                    {
                        configuration.Server += "/";
                    }
                    _configuration = configuration;
                }
                return _configuration;
            }
        }

        public bool HasInternet()
        {
            try
            {
                var server = new Uri(Configuration.Server);
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(server.Host, server.Port).Wait(2000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Task<HttpResponseMessage> Get(AvailableServices service, Dictionary<string, string> parameters)
        {
            return Send(HttpMethod.Get, service, parameters, null);
        }

        public Task<HttpResponseMessage> Post<T>(AvailableServices service, Dictionary<string, string> parameters, T body)
        {
            return Send(HttpMethod.Post, service, parameters, body);
        }

        public Task<HttpResponseMessage> Post<T>(string baseUrl, string path, Dictionary<string, string> parameters, T body, ServiceTokenType tokenType)
        {
            var url = baseUrl.TrimEnd('/') + "/" + path.TrimStart('/') + Query(parameters);
            var uri = new Uri(url);
            string prefix = null;
            if (Configuration.HostMap != null && Configuration.HostMap.TryGetValue(uri.Host, out prefix))
            {
                url = Configuration.Server + prefix + uri.PathAndQuery.TrimStart('/');
            }
            return Send(HttpMethod.Post, url, body, tokenType);
        }

        private Task<HttpResponseMessage> Send(HttpMethod method, AvailableServices service, Dictionary<string, string> parameters, object body)
        {
            var configuration = Configuration;
            var serviceConfiguration = configuration.Services[service.ToString()];
            var path = serviceConfiguration.Path;
            var rest = new Dictionary<string, string>();
            foreach (var parameter in parameters ?? new Dictionary<string, string>())
            {
                var placeholder = "{" + parameter.Key + "}";
                if (path.Contains(placeholder))
                {
                    path = path.Replace(placeholder, Uri.EscapeDataString(parameter.Value ?? ""));
                }
                else
                {
                    rest[parameter.Key] = parameter.Value;
                }
            }
            return Send(method, configuration.Server + configuration.ApiPath + path + Query(rest), body, serviceConfiguration.Token);
        }

        private async Task<HttpResponseMessage> Send(HttpMethod method, string url, object body, ServiceTokenType tokenType)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body, BodySettings), Encoding.UTF8, "application/json");
            }
            if (tokenType == ServiceTokenType.USER)
            {
                var userId = await _userManager().GetCurrntUserId(false);
                var tokens = await _authStorage.GetTokens(userId);
                if (tokens != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", tokens.AccessToken);
                }
            }
            try
            {
                return await Client.SendAsync(request);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable)
                {
                    ReasonPhrase = "No connection: " + e.Message,
                    Content = new StringContent(""),
                    RequestMessage = request
                };
            }
        }

        private static string Query(Dictionary<string, string> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return "";
            }
            return "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
        }

        private class ApiConfiguration
        {
            public string Server { get; set; }
            public string ApiPath { get; set; }
            public Dictionary<string, string> HostMap { get; set; }
            public Dictionary<string, ServiceConfiguration> Services { get; set; }
        }

        private class ServiceConfiguration
        {
            public string Path { get; set; }
            public ServiceTokenType Token { get; set; }
        }
    }
}

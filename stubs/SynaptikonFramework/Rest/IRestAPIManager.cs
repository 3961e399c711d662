// Stands in for the framework's REST client interfaces (SynaptikonFramework.Xamarin.Interfaces.RestApi).
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using SynaptikonFramework.Configuration.Api;

namespace SynaptikonFramework.Xamarin.Interfaces.RestApi
{
    /// <summary>
    /// Calls the backend's services by name. A status other than 2xx never throws; the caller reads
    /// StatusCode, ReasonPhrase and Content.
    /// </summary>
    public interface IRestAPIManager
    {
        /// <summary>
        /// Whether the server answers.
        /// </summary>
        bool HasInternet();

        Task<HttpResponseMessage> Get(AvailableServices service, Dictionary<string, string> parameters);

        Task<HttpResponseMessage> Post<T>(AvailableServices service, Dictionary<string, string> parameters, T body);

        /// <summary>
        /// Posts to baseUrl + "/" + path; a host listed in the API configuration's host map is sent
        /// to the server instead.
        /// </summary>
        Task<HttpResponseMessage> Post<T>(string baseUrl, string path, Dictionary<string, string> parameters, T body, ServiceTokenType tokenType);
    }

    /// <summary>
    /// The REST client as the login manager uses it.
    /// </summary>
    public interface IRestAPIManagerAuthentication : IRestAPIManager
    {
    }
}

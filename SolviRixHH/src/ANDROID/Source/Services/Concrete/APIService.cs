/*
 * Sends GET and POST requests, adds a bearer token when one is set, and reads each reply as
 * MyAPIResult. Both methods use one shared HttpClient and the last result. An HTTP failure throws
 * with the reason phrase, and a reply whose success flag is false throws with its message.
 */
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Responses;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace SolviRix.HH.ANDROID.Source.Services.Concrete
{
    public class APIService : IAPIService
    {
        HttpClient client=new HttpClient();
        MyAPIResult result;
        public HttpClient GetHttpClient()
        {

            return client;
        }

        public async Task<MyAPIResult> GetDataAsync(string subUrl, bool isbaseUrladd = true)
        {
            string url;
            if (isbaseUrladd)
            {
                // Path.Combine puts a slash between the two parts unless baseUrl already ends with
                // one; a subUrl that starts with a slash counts as rooted and replaces the base.
                url = Path.Combine(Common.baseUrl, subUrl);
            }
            else
            {
                url = subUrl;
            }

            if (!string.IsNullOrEmpty(Common.token))
            {
                // The header stays on the shared client's defaults, so it goes out on later calls
                // too, even after the token is emptied.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Common.token);
            }

            var response = await client.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<MyAPIResult>(await response.Content.ReadAsStringAsync());
                // A 2xx reply can still fail here on the API's own flag.
                if (!result.success)
                {
                    throw new Exception("API Error : " + result.message);
                }
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Follows the same steps as GetDataAsync, but sends content as the request body.
        /// </summary>
        public async Task<MyAPIResult> PostDataAsync(string subUrl, HttpContent content, bool isbaseUrladd = true)
        {
            string url;
            if (isbaseUrladd)
            {
                url = Path.Combine(Common.baseUrl, subUrl);
            }
            else
            {
                url = subUrl;
            }

            if (!string.IsNullOrEmpty(Common.token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Common.token);
            }

            var response = await client.PostAsync(url, content);
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<MyAPIResult>(await response.Content.ReadAsStringAsync());
                if (!result.success)
                {
                    throw new Exception("API Error : " + result.message);
                }
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }
}

using System;
using System.Text;
using Common.Interfaces;

namespace Common.Tools
{
    /// <summary>
    /// Fetches a response body as text. Network errors throw.
    /// </summary>
    public class WebClient : IWebClient
    {
        public string GetString(Uri uri)
        {
            using (var client = new System.Net.WebClient { Encoding = Encoding.UTF8 })
            {
                return client.DownloadString(uri);
            }
        }
    }
}

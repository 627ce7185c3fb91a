/*
 * Fetches the text at a uri; WebClient decodes UTF-8 and throws on network errors.
 */
using System;

namespace Common.Interfaces
{
    public interface IWebClient
    {
        string GetString(Uri uri);
    }
}

/*
 * Holds the gateway host, port and login, and builds an HTTP base URL and network credentials from
 * them.
 */
using System;
using System.Net;

namespace dralaria.driver.streletz.module.utils;

public record struct ConnectionInfo(string Host, int Port, string Login, string Password)
{
    public string BaseUrl
    {
        get
        {
            UriBuilder uriBuilder = new("http", this.Host, this.Port);

            return uriBuilder.Uri.ToString();
        }
    }

    public NetworkCredential ToCredential()
    {
        return new NetworkCredential(this.Login, this.Password);
    }
}

using System.Net;
using Npgsql;
using Xunit;

// The tests share one database: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The started site and its database.
/// </summary>
public static class Site
{
    public static void Sql(string sql, params object[] values)
    {
        using var conn = new NpgsqlConnection("Host=127.0.0.1;Database=smgw;Username=smgw;Password=smgw");
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
        {
            cmd.Parameters.AddWithValue("p" + i, values[i]);
        }
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// A browser with its own cookies, signed in through Login.aspx when a login name is given.
    /// </summary>
    public static async Task<HttpClient> Browser(string loginName = null, string password = null)
    {
        var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/")
        };
        if (loginName != null)
        {
            await client.PostAsync("Login.aspx", Form("loginName", loginName, "password", password));
        }
        return client;
    }

    public static FormUrlEncodedContent Form(params string[] pairs)
    {
        return new FormUrlEncodedContent(pairs.Chunk(2).Select(p => KeyValuePair.Create(p[0], p[1])));
    }

    public static async Task<(HttpStatusCode Status, string Body)> Get(this HttpClient client, string path)
    {
        var response = await client.GetAsync(path);
        return (response.StatusCode, await response.Content.ReadAsStringAsync());
    }
}

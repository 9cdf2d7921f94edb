/*
 * Drops the test database and then starts the site once, so Program recreates and seeds it.
 * Helpers save entities directly, decode page text and build form bodies from alternating names
 * and values.
 */
using System.Net;
using Divisima.DAL;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Divisima.Tests;

// The real site, as Program.cs starts it, on a database of its own made anew for each run
public class SiteFixture : WebApplicationFactory<Program>
{
    public SiteFixture()
    {
        DefaultContext.ConnectionString = "Host=localhost;Database=divisima_test;Username=postgres;Password=postgres";
        // Configuration reads this variable as ConnectionStrings:Default, so Program uses the same
        // database as the tests' own contexts.
        Environment.SetEnvironmentVariable("ConnectionStrings__Default", DefaultContext.ConnectionString);
        new DefaultContext().Database.EnsureDeleted();
        // Creating a client starts the host, which runs Program's database setup before any test
        // queries the database.
        CreateClient();
    }

    /// <summary>
    /// Redirects are not followed, so tests can read Location headers and status codes.
    /// </summary>
    public HttpClient Client() => CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    public T Add<T>(T entity) where T : class
    {
        DefaultContext db = new DefaultContext();
        db.Add(entity);
        db.SaveChanges();
        return entity;
    }

    public static async Task<string> Text(Task<HttpResponseMessage> response) =>
        WebUtility.HtmlDecode(await (await response).Content.ReadAsStringAsync());

    public static FormUrlEncodedContent Form(params string[] pairs) =>
        new(pairs.Chunk(2).Select(p => KeyValuePair.Create(p[0], p[1])));
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

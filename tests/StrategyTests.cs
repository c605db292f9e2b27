/*
 * Integration tests that drive the strategy list and edit pages over HTTP through the Site
 * helpers. Before each test, SQL reseeds gw_strategy directly so ids restart at 1 and each name
 * matches its id (s5 has id 5). Results are read back by scraping the list page, so assertions
 * compare names in the order the page lists them.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class StrategyTests
{
    private static async Task<string[]> ListedNames(string query)
    {
        var (status, body) = await (await Site.Browser("admin", "admin")).Get("GwStrategy.aspx" + query);
        Assert.Equal(HttpStatusCode.OK, status);
        // Only cells whose whole text is s plus digits are taken, so other table cells are skipped
        // and page order is kept.
        return Regex.Matches(body, "<td>(s\\d+)</td>").Select(m => m.Groups[1].Value).ToArray();
    }

    private static void SeedStrategies(int count)
    {
        // The clerk user is inserted once and kept across runs; its rights hold 1010 and 102 but
        // not 101 itself, and the tests expect it refused.
        Site.Sql("INSERT INTO sys_user (login_name, password, rights) VALUES ('clerk', 'pw', '1010,102') ON CONFLICT DO NOTHING;"
            + " TRUNCATE gw_strategy RESTART IDENTITY; INSERT INTO gw_strategy (strategy_name) SELECT 's' || g FROM generate_series(1, @p0) g", count);
    }

    [Fact]
    public async Task SignedInWithRight101SeesTwentyAPage()
    {
        SeedStrategies(25);

        Assert.Equal(Enumerable.Range(1, 20).Select(i => "s" + i), await ListedNames(""));
        // 25 rows split as 20 on page one and the remaining 5 on page two.
        Assert.Equal(new[] { "s21", "s22", "s23", "s24", "s25" }, await ListedNames("?page=2"));
    }

    [Fact]
    public async Task NotANumberOrNoPageGivesPageOne()
    {
        SeedStrategies(25);

        Assert.Equal("s1", (await ListedNames("?page=abc"))[0]);
        // Both a non-numeric page and page 0 fall back to the first page.
        Assert.Equal("s1", (await ListedNames("?page=0"))[0]);
    }

    [Fact]
    public async Task FilteredByNameAndId()
    {
        SeedStrategies(25);

        // The name filter matches inside names: s2 plus s20 to s25 gives 7 of the 25 rows.
        Assert.Equal(new[] { "s2", "s20", "s21", "s22", "s23", "s24", "s25" }, await ListedNames("?StrategyName=s2"));
        // Name and id filters apply together, leaving only id 12.
        Assert.Equal(new[] { "s12" }, await ListedNames("?StrategyName=s1&StrategyId=12"));
    }

    [Fact]
    public async Task NoStrategyShowsNoInformation()
    {
        SeedStrategies(0);
        var (_, body) = await (await Site.Browser("admin", "admin")).Get("GwStrategy.aspx");

        // With no rows, the page shows its empty-list message.
        Assert.Contains("暂无信息", body);
    }

    [Fact]
    public async Task RefusedWithoutRight101OrWithoutSignIn()
    {
        SeedStrategies(1);

        Assert.Equal(HttpStatusCode.Forbidden, (await (await Site.Browser("clerk", "pw")).Get("GwStrategy.aspx")).Status);
        Assert.Equal(HttpStatusCode.Forbidden, (await (await Site.Browser()).Get("GwStrategy.aspx")).Status);
        // The three refusals are signed in without right 101, not signed in, and a wrong password.
        Assert.Equal(HttpStatusCode.Forbidden, (await (await Site.Browser("admin", "wrong")).Get("GwStrategy.aspx")).Status);
    }

    /// <summary>
    /// Posts the form as admin, requires 200, then returns page one of the list as it stands
    /// afterwards.
    /// </summary>
    private static async Task<string[]> Posted(string path, params string[] form)
    {
        var response = await (await Site.Browser("admin", "admin")).PostAsync(path, Site.Form(form));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await ListedNames("");
    }

    [Fact]
    public async Task AddsAStrategy()
    {
        SeedStrategies(2);

        // An empty strategyId creates a row; the padded name is stored trimmed and the new id 3
        // lists last.
        Assert.Equal(new[] { "s1", "s2", "s9" }, await Posted("GwStrategyEdit.aspx", "op", "save", "strategyId", "", "StrategyName", " s9 "));
    }

    [Fact]
    public async Task EditsTheStrategy()
    {
        SeedStrategies(3);
        var (_, body) = await (await Site.Browser("admin", "admin")).Get("GwStrategyEdit.aspx?strategyId=2");

        Assert.Contains("name=\"StrategyName\" value=\"s2\"", body);
        // The edited id 2 keeps its place, so s7 sits between s1 and s3.
        Assert.Equal(new[] { "s1", "s7", "s3" }, await Posted("GwStrategyEdit.aspx", "op", "save", "strategyId", "2", "StrategyName", "s7"));
    }

    [Fact]
    public async Task DeletesOneRowOrTheCheckedRows()
    {
        SeedStrategies(5);

        Assert.Equal(new[] { "s1", "s3", "s4", "s5" }, await Posted("GwStrategy.aspx?op=del", "strategyId", "2"));
        // A comma list with a leading comma deletes ids 1, 3 and 5; with s2 already gone, only s4
        // remains.
        Assert.Equal(new[] { "s4" }, await Posted("GwStrategy.aspx?op=del", "strategyId", ",1,3,5"));
    }

    [Fact]
    public async Task RefusesAnEmptyNameAndEditOrDeleteWithoutRight101()
    {
        SeedStrategies(1);
        var admin = await Site.Browser("admin", "admin");
        var clerk = await Site.Browser("clerk", "pw");
        var response = await admin.PostAsync("GwStrategyEdit.aspx", Site.Form("op", "save", "strategyId", "1", "StrategyName", " "));

        Assert.Contains("请输入计费方式名称！", await response.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.Forbidden, (await clerk.PostAsync("GwStrategyEdit.aspx", Site.Form("op", "save", "strategyId", "", "StrategyName", "x"))).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await clerk.GetAsync("GwStrategy.aspx?op=del&strategyId=1")).StatusCode);
        // Neither the blank-name save nor the clerk's requests changed the one seeded row.
        Assert.Equal(new[] { "s1" }, await ListedNames(""));
    }
}

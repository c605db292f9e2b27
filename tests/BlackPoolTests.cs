/*
 * Drives the blacklist pool pages through the running site. Each test seeds gw_black_pool and
 * gw_black_user with SQL and posts forms to BlackUsers.aspx. It then checks the alert text, the
 * exported numbers or the options that GwBlackPool.aspx lists.
 */
using System.Text.RegularExpressions;
using Xunit;

public class BlackPoolTests
{
    [Fact]
    public async Task EveryDropDownListsEveryPool()
    {
        Site.Sql("TRUNCATE gw_black_pool CASCADE; INSERT INTO gw_black_pool (pool_id, pool_name) VALUES (7, '池<甲>'), (8, '池乙')");
        var (_, body) = await (await Site.Browser()).Get("GwBlackPool.aspx");

        // The pair of options is expected four times, once for each list on the page, with the
        // name HTML-encoded.
        Assert.Equal(4, Regex.Matches(body, "<option value=\"7\">池&lt;甲&gt;</option><option value=\"8\">池乙</option>").Count);
    }

    [Fact]
    public async Task NoPoolOffersOnlyTheEmptyOption()
    {
        Site.Sql("TRUNCATE gw_black_pool CASCADE");
        var (_, body) = await (await Site.Browser()).Get("GwBlackPool.aspx");

        // With no pool, each of the four lists ends with the single placeholder option.
        Assert.Equal(4, Regex.Matches(body, "<option value=\"\">暂无黑名单池</option>\\s*</select>").Count);
    }

    private static async Task<string> Post(HttpContent form)
    {
        var response = await (await Site.Browser()).PostAsync("BlackUsers.aspx", form);
        return await response.Content.ReadAsStringAsync();
    }

    private static Task<string> Post(string action, string poolId, string text)
    {
        return Post(Site.Form("action", action, "poolId", poolId, "uint", text));
    }

    private static async Task<string> Listed()
    {
        var (_, body) = await (await Site.Browser()).Get("GwBlackPool.aspx");
        // Captures the options between the list with id outname and its closing tag.
        return Regex.Match(body, "id=\"outname\">\\s*(.*?)\\s*</select>").Groups[1].Value;
    }

    private static void SeedPool()
    {
        // RESTART IDENTITY gives the seeded pools ids 1 and 2, so the tests can post those ids;
        // pool 1 holds 13800000001 and pool 2 holds 13800000009.
        Site.Sql("TRUNCATE gw_black_pool RESTART IDENTITY CASCADE; INSERT INTO gw_black_pool (pool_name) VALUES ('甲'), ('乙');"
            + " INSERT INTO gw_black_user VALUES (1, '13800000001'), (2, '13800000009')");
    }

    [Fact]
    public async Task AddsAPool()
    {
        SeedPool();

        Assert.Contains("alert('添加成功');location.href='GwBlackPool.aspx';", await Post("add", "", " 丙 "));
        // The name posted with spaces is stored trimmed, and the new pool takes the next id, 3.
        Assert.EndsWith("<option value=\"1\">甲</option><option value=\"2\">乙</option><option value=\"3\">丙</option>", await Listed());
    }

    [Fact]
    public async Task RenamesThePool()
    {
        SeedPool();

        Assert.Contains("重命名成功", await Post("rename", "1", "丁"));
        Assert.Contains("<option value=\"1\">丁</option><option value=\"2\">乙</option>", await Listed());
    }

    [Fact]
    public async Task ImportsTypedNumbersOnceEach()
    {
        SeedPool();

        // Of 01, 02, 03 and 02 again, 01 is already in pool 1 and 02 repeats, so only 02 and 03
        // are added; the export lists them sorted by number.
        Assert.Contains("成功导入 2 个号码", await Post("import", "1", "13800000001, 13800000002\n13800000003,,13800000002"));
        Assert.Equal("13800000001\r\n13800000002\r\n13800000003\r\n", await Post("export", "1", ""));
    }

    [Fact]
    public async Task ImportsNumbersFromAFile()
    {
        SeedPool();
        var form = new MultipartFormDataContent
        {
            { new StringContent("import"), "action" }, { new StringContent("2"), "poolId" }, { new StringContent(""), "uint" },
            { new StringContent("13800000009\r\n13800000005\r\n"), "file", "numbers.txt" }
        };

        // The file's two numbers replace the empty uint field; 13800000009 is already in pool 2,
        // so one is added.
        Assert.Contains("成功导入 1 个号码", await Post(form));
        Assert.Equal("13800000005\r\n13800000009\r\n", await Post("export", "2", ""));
    }

    [Fact]
    public async Task ExportsTheNumbersAsAFile()
    {
        SeedPool();
        var response = await (await Site.Browser()).PostAsync("BlackUsers.aspx", Site.Form("action", "export", "poolId", "1", "uint", ""));

        Assert.Equal("attachment", response.Content.Headers.ContentDisposition.DispositionType);
        Assert.Equal("13800000001\r\n", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task DeletesThePoolWithItsNumbers()
    {
        SeedPool();

        Assert.Contains("删除成功", await Post("delete", "1", ""));
        // A deleted pool exports nothing and no longer appears after the placeholder option.
        Assert.Equal("", await Post("export", "1", ""));
        Assert.Equal("<option value=\"\">请选择黑名单池</option><option value=\"2\">乙</option>", await Listed());
    }

    [Fact]
    public async Task RefusesNoPoolAnEmptyNameOrNoNumbers()
    {
        SeedPool();

        Assert.Contains("请选择黑名单池！", await Post("delete", "", ""));
        Assert.Contains("请选择黑名单池！", await Post("import", "", "13800000002"));
        Assert.Contains("请输入要添加的黑名单池名称！", await Post("add", "", " "));
        Assert.Contains("请输入新的黑名单池名称！", await Post("rename", "2", ""));
        Assert.Contains("请输入要导入的手机号！", await Post("import", "2", " , "));
        // None of the refused posts changed the pools.
        Assert.Equal("<option value=\"\">请选择黑名单池</option><option value=\"1\">甲</option><option value=\"2\">乙</option>", await Listed());
    }
}

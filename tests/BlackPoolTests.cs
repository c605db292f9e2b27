using System.Text.RegularExpressions;
using Xunit;

public class BlackPoolTests
{
    [Fact]
    public async Task EveryDropDownListsEveryPool()
    {
        Site.Sql("TRUNCATE gw_black_pool CASCADE; INSERT INTO gw_black_pool (pool_id, pool_name) VALUES (7, '池<甲>'), (8, '池乙')");
        var (_, body) = await (await Site.Browser()).Get("GwBlackPool.aspx");

        Assert.Equal(4, Regex.Matches(body, "<option value=\"7\">池&lt;甲&gt;</option><option value=\"8\">池乙</option>").Count);
    }

    [Fact]
    public async Task NoPoolOffersOnlyTheEmptyOption()
    {
        Site.Sql("TRUNCATE gw_black_pool CASCADE");
        var (_, body) = await (await Site.Browser()).Get("GwBlackPool.aspx");

        Assert.Equal(4, Regex.Matches(body, "<option value=\"\">暂无黑名单池</option>\\s*</select>").Count);
    }
}

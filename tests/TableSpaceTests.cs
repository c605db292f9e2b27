/*
 * Checks the tablespace report after filling gw_strategy with 20000 rows of 90 characters so the
 * data tablespace grows. Each report row is parsed into name, size, used and percent.
 */
using System.Text.RegularExpressions;
using Xunit;

public class TableSpaceTests
{
    [Fact]
    public async Task OneRowATablespaceWithTheSiteOnesHighlighted()
    {
        Site.Sql("TRUNCATE gw_strategy; INSERT INTO gw_strategy (strategy_name) SELECT repeat('x', 90) FROM generate_series(1, 20000)");
        var (_, body) = await (await Site.Browser()).Get("TableSpace.aspx");

        var rows = Regex.Matches(body, "<tr><td>((?:<span[^>]*>)?\\w+(?:</span>)?)</td><td>(\\d+)MB</td><td>([\\d.]+)MB</td><td>([\\d.]+)%</td></tr>")
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups.Values.Skip(2).Select(g => decimal.Parse(g.Value)).ToArray());
        Assert.Contains("pg_default", rows.Keys);
        // The site's own tablespaces are keyed by their highlighted markup.
        var data = rows["<span class=\"label label-primary\">SMGWDAT</span>"];
        var log = rows["<span class=\"label label-primary\">SMGWLOG</span>"];
        // Size is printed in whole MB and used with decimals, so used may exceed size by up to 1.
        Assert.True(data[0] >= 2 && data[1] >= 2 && data[1] <= data[0] + 1, string.Join(" ", data));
        Assert.InRange(data[2], 50, 100);
        Assert.InRange(log[2], 0.01m, 100);
    }
}

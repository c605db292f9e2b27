/*
 * Checks the JSON that GwSm.aspx returns for op=query against a fixed SMS log. SeedLog puts number
 * 139 in pool 1 and places records just inside and just outside the default window. Query posts
 * that window as 08:00 to 09:00 on the seeded day, and each condition pair adds or overrides one
 * form field.
 */
using System.Text.Json;
using Xunit;

public class GwSmQueryTests
{
    private static void SeedLog()
    {
        // Only the records from 08:00:00 to 09:00:59 on the first day fall in the window, since
        // the end time's minute is included; those at 07:59:59, at 09:01:00 and on the next day
        // are left out.
        Site.Sql(@"TRUNCATE gw_sm_log, gw_black_pool RESTART IDENTITY CASCADE;
INSERT INTO gw_black_pool (pool_name) VALUES ('甲');
INSERT INTO gw_black_user VALUES (1, '139');
INSERT INTO gw_sm_log (submit_time, mobile, sm_type, sm_class, sm_level, channel, signature, status, allocated, sent, reported, replied, billed) VALUES
    ('2026-03-01 07:59:59', '130', 1, 1, 1, 'c1', 'aa', '', true, true, true, true, true),
    ('2026-03-01 08:00:00', '131', 1, 1, 1, 'c1', 'aa', '', true, true, true, true, true),
    ('2026-03-01 08:10:00', '132', 1, 2, 2, 'c2', 'bb', 'NOFEE', true, true, false, false, false),
    ('2026-03-01 08:20:00', '133', 2, 1, 1, 'c2', 'aa', 'NOCHAN', true, false, false, false, false),
    ('2026-03-01 08:30:00', '139', 2, 2, 3, 'c1', 'cc', '', true, true, true, false, true),
    ('2026-03-01 09:00:59', '134', 1, 2, 1, 'c1', 'bb', '', false, false, false, false, false),
    ('2026-03-01 09:01:00', '135', 1, 1, 1, 'c1', 'aa', '', true, true, true, true, true),
    ('2026-03-02 08:30:00', '136', 1, 1, 1, 'c1', 'aa', '', true, true, true, true, true)");
    }

    private static async Task<JsonElement> Query(params string[] conditions)
    {
        var form = new Dictionary<string, string> { ["op"] = "query", ["date"] = "2026-03-01", ["BeginTime"] = "08:00", ["EndTime"] = "09:00" };
        foreach (var pair in conditions.Chunk(2))
        {
            form[pair[0]] = pair[1];
        }
        var response = await (await Site.Browser()).PostAsync("GwSm.aspx", new FormUrlEncodedContent(form));
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private static string Cells(JsonElement answer)
    {
        // Renders the six table rows as comma-joined figures separated by spaces: type 1 class 1,
        // type 1 class 2, type 1 total, then the same three for type 2.
        return string.Join(" ", answer.GetProperty("cells").EnumerateArray().Select(row => string.Join(",", row.EnumerateArray())));
    }

    [Fact]
    public async Task CountsTheRecordsOfTheWindowByTypeAndClass()
    {
        SeedLog();
        var answer = await Query();

        // Type 1 class 2 counts the records of 132 and 134: two requested, but only 132 allocated
        // and sent, giving 2,1,1,0,0,0.
        Assert.Equal("1,1,1,1,1,1 2,1,1,0,0,0 3,2,2,1,1,1 1,1,0,0,0,0 1,1,1,1,0,1 2,2,1,1,0,1", Cells(answer));
        Assert.Equal("[\"短信\",\"彩信\"]", answer.GetProperty("groups").GetRawText());
        Assert.Equal("[[3,2,2,1,1,1],[2,2,1,1,0,1]]", answer.GetProperty("series").GetRawText());
    }

    [Fact]
    public async Task EachConditionNarrowsTheFigures()
    {
        SeedLog();
        string empty = "0,0,0,0,0,0";

        Assert.Equal($"{empty} 2,1,1,0,0,0 2,1,1,0,0,0 {empty} {empty} {empty}", Cells(await Query("smsClass", "1,2")));
        Assert.Equal($"{empty} {empty} {empty} {empty} 1,1,1,1,0,1 1,1,1,1,0,1", Cells(await Query("level", "3")));
        // The signatures are trimmed and the empty entry dropped, so only aa and cc count; both
        // type 1 class 2 records carry bb, so that row is empty.
        Assert.Equal($"1,1,1,1,1,1 {empty} 1,1,1,1,1,1 1,1,0,0,0,0 1,1,1,1,0,1 2,2,1,1,0,1", Cells(await Query("smsMsg", " aa, cc ,")));
        // Excluding NOFEE and NOCHAN drops the records of 132 and 133, leaving 134's zeros in type
        // 1 class 2 and nothing in type 2 class 1.
        Assert.Equal($"1,1,1,1,1,1 1,0,0,0,0,0 2,1,1,1,1,1 {empty} 1,1,1,1,0,1 1,1,1,1,0,1",
            Cells(await Query("chkST1", "1", "ST1ERROR", "NOFEE", "chkST7", "1", "ST7ERROR", "NOCHAN")));
        Assert.Equal($"1,1,1,1,1,1 2,1,1,0,0,0 3,2,2,1,1,1 1,1,0,0,0,0 {empty} 1,1,0,0,0,0", Cells(await Query("pools", "1")));
        Assert.Equal("请输入排除的ST7参数！", (await Query("chkST7", "1", "ST7ERROR", " ")).GetProperty("error").GetString());
    }

    [Fact]
    public async Task TheChartGroupsByChannelOrByClass()
    {
        SeedLog();
        var byChannel = await Query("chkChannel", "1");
        var byClass = await Query("chkGroup", "1");

        Assert.Equal("[\"c1\",\"c2\"]", byChannel.GetProperty("groups").GetRawText());
        // Groups appear in the order rows arrive, sorted by type, class and channel, so c1 from
        // the first type 1 class 1 row comes first.
        Assert.Equal("[[3,2,2,2,1,2],[2,2,1,0,0,0]]", byChannel.GetProperty("series").GetRawText());
        Assert.Equal("[\"精确发送\",\"营销短信\"]", byClass.GetProperty("groups").GetRawText());
        Assert.Equal("[[2,2,1,1,1,1],[3,2,2,1,0,1]]", byClass.GetProperty("series").GetRawText());
    }

    [Fact]
    public async Task AMissingDateIsTold()
    {
        Assert.Equal("请选择统计日期！", (await Query("date", "")).GetProperty("error").GetString());
    }
}

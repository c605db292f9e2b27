/*
 * Checks that GwSm.aspx fills its date and time fields with today and the whole day by default,
 * and with the values given in the query string.
 */
using Xunit;

public class GwSmTests
{
    [Fact]
    public async Task OpensWithTodayAndTheWholeDayOrTheGivenValues()
    {
        var browser = await Site.Browser();
        var (_, body) = await browser.Get("GwSm.aspx");

        Assert.Contains("var selectedDate = '" + DateTime.Today.ToString("yyyy-MM-dd") + "'", body);
        Assert.Contains("id=\"BeginTime\"\n                    value=\"00:00\"", body);
        Assert.Contains("id=\"EndTime\" value=\"23:59\"", body);

        (_, body) = await browser.Get("GwSm.aspx?date=2026-01-02&BeginTime=08:30&EndTime=09:45");
        // The given values reach the page's script variables unchanged.
        Assert.Contains("var selectedDate = '2026-01-02'", body);
        Assert.Contains("var begionTimeHH = '08:30'", body);
        Assert.Contains("var EndTimeHH = '09:45'", body);
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Common;
using Dao;
using Model;

/// <summary>
/// 短信统计: the page, and for its script the JSON answers to op=query, op=levels and op=pools.
/// </summary>
public partial class _GwSm : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
    private static readonly string[] TypeNames = { "短信", "彩信" };
    private static readonly string[] ClassNames = { "精确发送", "营销短信" };
    /// <summary>
    /// The six figures, in the order of the table's columns 2 to 7.
    /// </summary>
    private static readonly string[] Figures = { "requested", "allocated", "sent", "reported", "replied", "billed" };

    /// <summary>
    /// 统计日期，默认今天
    /// </summary>
    public string SelectedDate { get; set; }

    /// <summary>
    /// 开始时间，默认 00:00
    /// </summary>
    public string SelectedBeginTime { get; set; }

    /// <summary>
    /// 结束时间，默认 23:59
    /// </summary>
    public string SelectedEndTime { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        string op = Request["op"];
        if (op == "query" || op == "levels" || op == "pools")
        {
            object answer;
            if (op == "pools")
            {
                using (GwBlackPoolDao dao = new GwBlackPoolDao())
                {
                    answer = dao.LoadInfoList();
                }
            }
            else
            {
                using (GwSmDao dao = new GwSmDao())
                {
                    answer = op == "query" ? Query(dao) : dao.LoadLevels().Rows.Cast<DataRow>().Select(row => row["sm_level"]).ToArray();
                }
            }
            Response.ContentType = "application/json";
            Response.Write(new JavaScriptSerializer().Serialize(answer));
            Response.End();
        }
        SelectedDate = HttpUtility.HtmlEncode(Request["date"] ?? DateTime.Today.ToString("yyyy-MM-dd"));
        SelectedBeginTime = HttpUtility.HtmlEncode(Request["BeginTime"] ?? "00:00");
        SelectedEndTime = HttpUtility.HtmlEncode(Request["EndTime"] ?? "23:59");
    }

    /// <summary>
    /// The figures of the records submitted on the date from the begin time to the end of the end
    /// time's minute: cells[row][figure] for the table's six rows, and series[group][figure] for
    /// the chart, by channel (chkChannel), by class (chkGroup) or by type.
    /// </summary>
    private object Query(GwSmDao dao)
    {
        DateTime date;
        TimeSpan begin, end;
        if (!DateTime.TryParse(Request["date"], CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
            return new { error = "请选择统计日期！" };
        }
        if (!TimeSpan.TryParse(Request["BeginTime"], out begin) || !TimeSpan.TryParse(Request["EndTime"], out end))
        {
            return new { error = "请输入正确的开始和结束时间！" };
        }
        List<string> excluded = new List<string>();
        foreach (string st in new[] { "ST1", "ST7" })
        {
            string status = (Request[st + "ERROR"] ?? "").Trim();
            if (Request["chk" + st] != "1")
            {
                continue;
            }
            if (status == "")
            {
                return new { error = "请输入排除的" + st + "参数！" };
            }
            excluded.Add(status);
        }
        // smsClass is "type,class" from the class picker; empty picks every class.
        int[] typeClass = (Request["smsClass"] ?? "").Split(',').Select(v => DataConverter.StrToPageInt(v, 0)).Concat(new[] { 0, 0 }).ToArray();
        DataTable dt = dao.QueryStatis(date.Date + begin, date.Date + end + TimeSpan.FromMinutes(1), typeClass[0], typeClass[1],
            Request["level"] ?? "", List(Request["smsMsg"]), excluded.ToArray(), List(Request["pools"]).Select(int.Parse).ToArray());

        int[][] cells = Enumerable.Range(0, 6).Select(i => new int[Figures.Length]).ToArray();
        List<string> groups = new List<string>();
        List<int[]> series = new List<int[]>();
        foreach (DataRow row in dt.Rows)
        {
            DataRowReader dr = new DataRowReader(row);
            int type = dr.GetInt("sm_type"), smClass = dr.GetInt("sm_class");
            string group = Request["chkChannel"] == "1" ? dr.GetString("channel")
                : Request["chkGroup"] == "1" ? ClassNames[smClass - 1] : TypeNames[type - 1];
            if (!groups.Contains(group))
            {
                groups.Add(group);
                series.Add(new int[Figures.Length]);
            }
            for (int i = 0; i < Figures.Length; i++)
            {
                int count = dr.GetInt(Figures[i]);
                cells[(type - 1) * 3 + smClass - 1][i] += count;
                cells[(type - 1) * 3 + 2][i] += count;
                series[groups.IndexOf(group)][i] += count;
            }
        }
        return new { cells, groups, series };
    }

    /// <summary>
    /// The comma-separated entries of a request value, trimmed, without empty ones.
    /// </summary>
    private static string[] List(string value)
    {
        return (value ?? "").Split(',').Select(v => v.Trim()).Where(v => v != "").ToArray();
    }
}

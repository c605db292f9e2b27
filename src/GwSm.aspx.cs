using System;
using System.Web;
using Common;
using Model;

/// <summary>
/// 短信统计
/// </summary>
public partial class _GwSm : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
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
        SelectedDate = HttpUtility.HtmlEncode(Request["date"] ?? DateTime.Today.ToString("yyyy-MM-dd"));
        SelectedBeginTime = HttpUtility.HtmlEncode(Request["BeginTime"] ?? "00:00");
        SelectedEndTime = HttpUtility.HtmlEncode(Request["EndTime"] ?? "23:59");
    }
}

/*
 * Shows or saves one billing strategy for a user holding right 101, whom CheckRight checks first.
 * A post with op=save inserts or renames through Save and redirects to the list; otherwise a given
 * id loads the current name.
 */
using System;
using System.Collections.Generic;
using Common;
using Dao;
using Model;

/// <summary>
/// 新增或编辑计费方式: with a strategyId that strategy, without one a new one.
/// </summary>
public partial class _GwStrategyEdit : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
    public string StrategyId { get; set; }

    public string StrategyName { get; set; }

    public string Message { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        CheckRight("101", FailedOperation.Abort);

        GwStrategyDao dao = new GwStrategyDao();
        StrategyId = Request["strategyId"] ?? "";
        if (Request["op"] == "save")
        {
            StrategyName = (Request["StrategyName"] ?? "").Trim();
            if (StrategyName == "")
            {
                Message = "请输入计费方式名称！";
                // Returning keeps StrategyId and the empty name so the page shows them again with
                // Message.
                return;
            }
            dao.Save(StrategyId, StrategyName);
            Response.Redirect("GwStrategy.aspx");
        }
        else if (StrategyId != "")
        {
            int totalCount;
            // Page size 1 at page 1 reads the single strategy whose id matches exactly; an unknown
            // id leaves the name empty.
            List<GwStrategy> list = dao.LoadInfoList(StrategyId, "", out totalCount, 1, 1);
            StrategyName = list.Count > 0 ? list[0].StrategyName : "";
        }
    }
}

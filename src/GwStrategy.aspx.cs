/*
 * Lists strategies as HTML table rows, 20 per page, filtered by the StrategyId and StrategyName
 * request values, and deletes a strategy when op=del. Page_Load checks right 101 before anything
 * else. A delete then redirects. On a first load, the rows built by getList are stored in
 * ViewState["list"]. getList also copies the request filters into the StrategyId and StrategyName
 * properties.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common;
using Dao;
using Model;
using System.Collections.Generic;

/// <summary>
/// GwStrategy 的摘要说明

/// </summary>
public partial class _GwStrategy : PageBase<SysUser>,System.Web.SessionState.IRequiresSessionState
{
    private string _strategyId;
    /// <summary>
    /// 策略Id
    /// </summary>
    public string StrategyId
    {
        set { _strategyId = value; }
        get { return _strategyId; }
    }

    private string _strategyName;
    /// <summary>
    /// 策略名称
    /// </summary>
    public string StrategyName
    {
        set { _strategyName = value; }
        get { return _strategyName; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right is checked before the delete branch, so a delete request also requires right
        // 101.
        CheckRight("101", FailedOperation.Abort);
        if (Request["op"] == "del")
        {
            // Back to the list by GET, since the posted strategyId would filter it.
            new GwStrategyDao().Delete(Request["strategyId"]);
            Response.Redirect("GwStrategy.aspx");
        }

        // On postbacks the rows are not rebuilt, and ViewState keeps the rows from the first load.
        if (!Page.IsPostBack)
        {
            ViewState["list"] = getList();
        }
    }

    public string getList()
    {
        StrategyId = Request["StrategyId"];
        StrategyName = Request["StrategyName"];

        GwStrategyDao dao = new GwStrategyDao();
        // The page number comes from the request through DataConverter.StrToPageInt, with 1 as the
        // default.
        int pageIndex = DataConverter.StrToPageInt(Request["page"], 1);
        int pageSize = 20, totalCount;

        List<GwStrategy> strategyList = dao.LoadInfoList(StrategyId, StrategyName,
             out totalCount, pageSize, pageIndex);
        string list = "";
        if (strategyList != null && strategyList.Count > 0)
        {
            int rowNumber = 0;
            foreach (GwStrategy strategyInfo in strategyList)
            {
                rowNumber = rowNumber + 1;
                // Rows alternate classes by parity, so the first row gets row-1, the second row-0,
                // and so on.
                list += "<tr class=\"row-" + rowNumber % 2 + "\" >";
                // The ID sits inside a JavaScript string literal inside an href attribute. The
                // browser HTML-decodes the attribute first and then parses the script, so it is
                // JavaScript-encoded first and HTML-encoded last.
                string jsStrategyId = HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(strategyInfo.StrategyId)));
                list += "<td><input type=\"checkbox\" name=\"checkbox\" value=\"" + HttpUtility.HtmlEncode(strategyInfo.StrategyId) + "\" /></td>";
                list += "<td>" + HttpUtility.HtmlEncode(strategyInfo.StrategyName) + "</td>";
                list += "<td nowrap=\"true\">";
                list += "<a class=\"operator\" href=\"javascript:disEdit('" + jsStrategyId + "');\">";
                list += "	<img src=\"images/op_01.gif\" alt=\"编辑\" title=\"编辑\" />";
                list += "</a>";
                list += "<a class=\"operator\" href=\"javascript:disDel('" + jsStrategyId + "');\">";
                list += "	<img src=\"images/op_03.gif\" alt=\"删除\" title=\"删除\" />";
                list += "</a>";
                list += "</td>";
                list += "</tr>";
            }
        }
        else
        {
            // A null or empty result gives one placeholder row that spans 8 columns.
            list += "<tr><td colspan=\"8\" style=\"padding-left:5px;\">暂无信息</td></tr>";
        }
        return list;
    }
}

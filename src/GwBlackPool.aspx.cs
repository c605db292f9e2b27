/*
 * Loads the blacklist pools on every request and renders them as HTML option elements for a select
 * list. Page_Load fills the shared GwPoolList field, which GenerateOPIDOptions reads, so the load
 * has to happen first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;
using Dao;
using Common;
using Model;

/// <summary>
/// GwBlackPool 的摘要说明

/// </summary>
public partial class _GwBlackPool : PageBase<SysUser>,System.Web.SessionState.IRequiresSessionState
{
    private List<GwBlackPool> GwPoolList;
    protected void Page_Load(object sender, EventArgs e)
    {
        using (GwBlackPoolDao gwBlackPoolDao = new GwBlackPoolDao())
        {
            GwPoolList = gwBlackPoolDao.LoadInfoList();
        }
    }

    protected string GenerateOPIDOptions()
    {
        StringBuilder optionHtml = new StringBuilder();
        // With no pools, only one option with an empty value is emitted, so the select always has
        // at least one entry.
        if (GwPoolList.Count == 0)
        {
            optionHtml.Append("<option value=\"\">暂无黑名单池</option>");
        }
        else
        {
            optionHtml.Append("<option value=\"\">请选择黑名单池</option>");
            foreach (GwBlackPool item in GwPoolList)
            {
                // Both the value and the text are HTML-encoded, so quotes or angle brackets in a
                // pool ID or name show as text instead of ending the attribute or element.
                optionHtml.AppendFormat("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlEncode(item.PoolID), HttpUtility.HtmlEncode(item.PoolName));
            }
        }
        return optionHtml.ToString();
    }
}

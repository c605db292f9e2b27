/*
 * Renders tablespace statistics from GwUtilityDao.GetTableSpaceStatis as HTML table rows. It
 * writes a header row, then one row per DataRow with the name, total size, used size and used
 * percentage.
 */
using Common;
using Dao;
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class TableSpace : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public string RenderTableSpaceTable()
    {
        using (GwUtilityDao gwUtility = new GwUtilityDao())
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = gwUtility.GetTableSpaceStatis();
            sb.AppendFormat("<tr><td> 表空间</td><td>总大小</td><td>已使用</td><td>已使用百分比</td></tr>");
            foreach (DataRow row in dt.Rows)
            {
                DataRowReader dr = new DataRowReader(row);
                string tableSpaceName = dr.GetString("tablespace_name");
                // SMGWDAT and SMGWLOG are wrapped in a primary label span so they stand out from
                // the other tablespaces.
                if (tableSpaceName == "SMGWDAT" || tableSpaceName == "SMGWLOG")
                {
                    tableSpaceName = "<span class=\"label label-primary\">" + tableSpaceName + "</span>";
                }
                // For example, total_mb 1024, used_mb 512 and used_pct 50 render as 1024MB, 512MB
                // and 50%.
                sb.AppendFormat("<tr><td>{0}</td><td>{1}MB</td><td>{2}MB</td><td>{3}%</td></tr>",
                tableSpaceName, dr.GetInt("total_mb"), dr.GetString("used_mb"), dr.GetDecimal("used_pct"));
            }
            return sb.ToString();
        }
    }
}

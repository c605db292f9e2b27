/*
 * Handles one posted pool operation and answers with a script that alerts the outcome and returns
 * to GwBlackPool.aspx. Export is the exception and answers with the pool's numbers as a text
 * attachment. Add is checked first, so it needs no pool; every other action needs a poolId that
 * parses as an integer, and an unlisted action writes nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Common;
using Dao;
using Model;

/// <summary>
/// Carries out the operations of GwBlackPool.aspx's form importPool: action (add, rename, import,
/// export, delete), poolId, uint (the new name or the numbers) and, for a file import, the file.
/// </summary>
public partial class BlackUsers : PageBase<SysUser>, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string action = Request["action"];
        string text = (Request["uint"] ?? "").Trim();
        if (Request.Files.Count > 0)
        {
            // Any uploaded file replaces the typed text, and its content is not trimmed; the split
            // below drops the empty entries that trailing line breaks leave.
            text = new StreamReader(Request.Files[0].InputStream).ReadToEnd();
        }
        int poolId;
        using (GwBlackPoolDao dao = new GwBlackPoolDao())
        {
            if (action == "add" && text == "")
            {
                Alert("请输入要添加的黑名单池名称！");
            }
            else if (action == "add")
            {
                dao.Add(text);
                Alert("添加成功");
            }
            else if (!int.TryParse(Request["poolId"], out poolId))
            {
                Alert("请选择黑名单池！");
            }
            else if (action == "rename")
            {
                // Rename affects 0 rows when no pool has the id, which is reported as a missing
                // pool.
                Alert(text == "" ? "请输入新的黑名单池名称！" : dao.Rename(poolId, text) > 0 ? "重命名成功" : "黑名单池不存在");
            }
            else if (action == "import")
            {
                // Runs of commas and whitespace count as one separator, and a leading or trailing
                // one leaves an empty entry that Where removes; for example "a, b\n\nc" gives a, b
                // and c.
                string[] mobiles = Regex.Split(text, "[,\\s]+").Where(m => m != "").ToArray();
                Alert(mobiles.Length == 0 ? "请输入要导入的手机号！" : "成功导入 " + dao.ImportMobiles(poolId, mobiles) + " 个号码");
            }
            else if (action == "export")
            {
                Response.ContentType = "text/plain";
                Response.AddHeader("Content-Disposition", "attachment; filename=blackpool_" + poolId + ".txt");
                foreach (string mobile in dao.LoadMobiles(poolId))
                {
                    Response.Write(mobile + "\r\n");
                }
            }
            else if (action == "delete")
            {
                Alert(dao.Delete(poolId) > 0 ? "删除成功" : "黑名单池不存在");
            }
        }
    }

    /// <summary>
    /// Tells the result in an alert, then returns to the pool page.
    /// </summary>
    private void Alert(string message)
    {
        // JavaScriptStringEncode escapes the message so it fits inside the single-quoted script
        // literal.
        Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(message)
            + "');location.href='GwBlackPool.aspx';</script>");
    }
}

<%-- Stand-in for the larger program's sign-in, which is not in this code; scripts/start copies it
     into src/. It checks the login name and password against sys_user and puts the SysUser into
     the session where PageBase reads it. --%>
<%@ Page Language="C#" MasterPageFile="~/Main.master" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Common" %>
<%@ Import Namespace="Dao" %>
<%@ Import Namespace="Model" %>
<script runat="server">
    protected string Message = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod != "POST")
        {
            return;
        }
        DataTable dt;
        using (BaseDao db = new BaseDao())
        {
            dt = db.Query("SELECT user_id, login_name, rights FROM sys_user WHERE login_name = @p0 AND password = @p1",
                Request["loginName"] ?? "", Request["password"] ?? "");
        }
        if (dt.Rows.Count == 0)
        {
            Message = "登录名或密码错误";
            return;
        }
        DataRowReader dr = new DataRowReader(dt.Rows[0]);
        Session[PageBase<SysUser>.SessionKey] = new SysUser { UserId = dr.GetInt("user_id"), LoginName = dr.GetString("login_name"), Rights = dr.GetString("rights") };
        Response.Redirect("GwStrategy.aspx");
    }
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="content" runat="Server">
    <form method="post" action="Login.aspx" class="form-inline container-fluid">
        <input type="text" name="loginName" class="form-control" placeholder="登录名" />
        <input type="password" name="password" class="form-control" placeholder="密码" />
        <input type="submit" class="btn btn-primary" value="登录" />
        <span class="text-danger"><%=Message %></span>
    </form>
</asp:Content>

using System;
using System.Web.UI;
using Model;

namespace Common
{
    /// <summary>
    /// 权限检查失败时的处理方式
    /// </summary>
    public enum FailedOperation
    {
        /// <summary>
        /// Ends the response with status 403 and a short message.
        /// </summary>
        Abort
    }

    /// <summary>
    /// Base of the site's pages: the signed-in user is kept in the session under SessionKey.
    /// </summary>
    public class PageBase<T> : Page where T : SysUser
    {
        public const string SessionKey = "LoginUser";

        /// <summary>
        /// 当前登录用户，未登录时为 null
        /// </summary>
        public T LoginUser
        {
            get { return Session[SessionKey] as T; }
        }

        /// <summary>
        /// Mono leaves the charset out of Content-Type unless it is set.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            Response.Charset = "utf-8";
            base.OnPreInit(e);
        }

        /// <summary>
        /// Lets the request go on only when the signed-in user holds the right; rights are a
        /// comma-separated list of right codes.
        /// </summary>
        protected void CheckRight(string right, FailedOperation operation)
        {
            if (LoginUser != null && Array.IndexOf(LoginUser.Rights.Split(','), right) >= 0)
            {
                return;
            }
            Response.Clear();
            Response.StatusCode = 403;
            Response.ContentType = "text/plain";
            Response.Write(LoginUser == null ? "请先登录" : "没有权限: " + right);
            Response.End();
        }
    }
}

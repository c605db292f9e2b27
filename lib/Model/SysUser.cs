namespace Model
{
    /// <summary>
    /// 系统用户
    /// </summary>
    public class SysUser
    {
        public int UserId { get; set; }
        public string LoginName { get; set; }
        /// <summary>
        /// 权限代码，逗号分隔
        /// </summary>
        public string Rights { get; set; }
    }
}

/*
 * Holds one blacklist pool's id and name as read from gw_black_pool.
 */
namespace Model
{
    /// <summary>
    /// 黑名单池
    /// </summary>
    public class GwBlackPool
    {
        public int PoolID { get; set; }
        public string PoolName { get; set; }
    }
}

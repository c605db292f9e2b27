using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    /// <summary>
    /// 黑名单池: gw_black_pool and its numbers in gw_black_user.
    /// </summary>
    public class GwBlackPoolDao : BaseDao
    {
        public List<GwBlackPool> LoadInfoList()
        {
            List<GwBlackPool> list = new List<GwBlackPool>();
            foreach (DataRow row in Query("SELECT pool_id, pool_name FROM gw_black_pool ORDER BY pool_id").Rows)
            {
                DataRowReader dr = new DataRowReader(row);
                list.Add(new GwBlackPool { PoolID = dr.GetInt("pool_id"), PoolName = dr.GetString("pool_name") });
            }
            return list;
        }
    }
}

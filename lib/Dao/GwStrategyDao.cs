using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    /// <summary>
    /// 计费方式: gw_strategy. Each call opens and closes its own connection.
    /// </summary>
    public class GwStrategyDao
    {
        /// <summary>
        /// One page of strategies, by id; an empty id or name filters nothing, the name matches
        /// any part.
        /// </summary>
        public List<GwStrategy> LoadInfoList(string strategyId, string strategyName,
            out int totalCount, int pageSize, int pageIndex)
        {
            List<GwStrategy> list = new List<GwStrategy>();
            totalCount = 0;
            using (BaseDao db = new BaseDao())
            {
                DataTable dt = db.Query("SELECT strategy_id, strategy_name, count(*) OVER () AS total_count FROM gw_strategy"
                    + " WHERE (@p0 = '' OR strategy_id::text = @p0) AND strpos(strategy_name, @p1) > 0"
                    + " ORDER BY strategy_id LIMIT @p2 OFFSET @p3",
                    strategyId ?? "", strategyName ?? "", pageSize, (pageIndex - 1) * pageSize);
                foreach (DataRow row in dt.Rows)
                {
                    DataRowReader dr = new DataRowReader(row);
                    totalCount = dr.GetInt("total_count");
                    list.Add(new GwStrategy { StrategyId = dr.GetInt("strategy_id"), StrategyName = dr.GetString("strategy_name") });
                }
            }
            return list;
        }
    }
}

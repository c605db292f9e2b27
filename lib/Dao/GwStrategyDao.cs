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
    
        /// <summary>
        /// Inserts a new strategy when the id is empty, else renames that one.
        /// </summary>
        public int Save(string strategyId, string strategyName)
        {
            using (BaseDao db = new BaseDao())
            {
                return strategyId == ""
                    ? db.Execute("INSERT INTO gw_strategy (strategy_name) VALUES (@p0)", strategyName)
                    : db.Execute("UPDATE gw_strategy SET strategy_name = @p0 WHERE strategy_id::text = @p1", strategyName, strategyId);
            }
        }

        /// <summary>
        /// Deletes the strategies whose ids the comma-separated list holds.
        /// </summary>
        public int Delete(string strategyIds)
        {
            using (BaseDao db = new BaseDao())
            {
                return db.Execute("DELETE FROM gw_strategy WHERE strategy_id::text = ANY (@p0)", (object)(strategyIds ?? "").Split(','));
            }
        }
    }
}

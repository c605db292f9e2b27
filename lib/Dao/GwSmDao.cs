using System;
using System.Data;

namespace Dao
{
    /// <summary>
    /// 短信统计 over the SMS log gw_sm_log.
    /// </summary>
    public class GwSmDao : BaseDao
    {
        /// <summary>
        /// The levels that the records hold.
        /// </summary>
        public DataTable LoadLevels()
        {
            return Query("SELECT DISTINCT sm_level FROM gw_sm_log ORDER BY sm_level");
        }

        /// <summary>
        /// The records submitted from begin up to end, counted by type, class and channel: requested
        /// (all), allocated, sent, reported, replied and billed. A type, class or level of 0 or empty
        /// and an empty signature list narrow nothing; records whose status is one of the excluded
        /// ones, or whose number is in one of the pools, are left out.
        /// </summary>
        public DataTable QueryStatis(DateTime begin, DateTime end, int smType, int smClass, string level,
            string[] signatures, string[] excludedStatuses, int[] poolIds)
        {
            return Query(@"SELECT sm_type, sm_class, channel, count(*) AS requested,
    count(*) FILTER (WHERE allocated) AS allocated, count(*) FILTER (WHERE sent) AS sent,
    count(*) FILTER (WHERE reported) AS reported, count(*) FILTER (WHERE replied) AS replied,
    count(*) FILTER (WHERE billed) AS billed
FROM gw_sm_log l
WHERE submit_time >= @p0 AND submit_time < @p1
    AND (@p2 = 0 OR sm_type = @p2) AND (@p3 = 0 OR sm_class = @p3) AND (@p4 = '' OR sm_level::text = @p4)
    AND (cardinality(@p5) = 0 OR signature = ANY (@p5)) AND status <> ALL (@p6)
    AND NOT EXISTS (SELECT FROM gw_black_user b WHERE b.mobile = l.mobile AND b.pool_id = ANY (@p7))
GROUP BY sm_type, sm_class, channel
ORDER BY sm_type, sm_class, channel",
                begin, end, smType, smClass, level, signatures, excludedStatuses, poolIds);
        }
    }
}

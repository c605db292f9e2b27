using System.Data;

namespace Dao
{
    public class GwUtilityDao : BaseDao
    {
        /// <summary>
        /// One row per tablespace: its size on disk in whole MB, what this database's tables with
        /// their indexes and TOAST take in it, and that share in percent (0 for an empty one).
        /// </summary>
        public DataTable GetTableSpaceStatis()
        {
            return Query(@"SELECT t.spcname AS tablespace_name, s.total / 1048576 AS total_mb,
    round(s.used / 1048576.0, 2) AS used_mb, round(coalesce(s.used * 100.0 / nullif(s.total, 0), 0), 2) AS used_pct
FROM pg_tablespace t
CROSS JOIN LATERAL (SELECT pg_tablespace_size(t.oid) AS total, coalesce(sum(pg_total_relation_size(c.oid)), 0) AS used
    FROM pg_class c
    WHERE c.relkind IN ('r', 'm') AND t.oid = CASE c.reltablespace WHEN 0
        THEN (SELECT dattablespace FROM pg_database WHERE datname = current_database()) ELSE c.reltablespace END) s
ORDER BY t.spcname");
        }
    }
}

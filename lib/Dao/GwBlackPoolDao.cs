/*
 * Reads and changes blacklist pools and their numbers through the one connection inherited from
 * BaseDao, so a caller disposes the DAO once after any number of calls. The write methods return
 * the rows affected, which callers use to tell an existing pool from a missing one.
 */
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

        public int Add(string poolName)
        {
            return Execute("INSERT INTO gw_black_pool (pool_name) VALUES (@p0)", poolName);
        }

        public int Rename(int poolId, string poolName)
        {
            // Parameters are numbered by position, so the id is @p0 although the name appears
            // first in the SQL; 0 rows means no pool has that id.
            return Execute("UPDATE gw_black_pool SET pool_name = @p1 WHERE pool_id = @p0", poolId, poolName);
        }

        /// <summary>
        /// Its numbers go with the pool.
        /// </summary>
        public int Delete(int poolId)
        {
            return Execute("DELETE FROM gw_black_pool WHERE pool_id = @p0", poolId);
        }

        /// <summary>
        /// Adds the numbers not yet in the pool, each once; returns how many were added.
        /// </summary>
        public int ImportMobiles(int poolId, string[] mobiles)
        {
            // Selecting from gw_black_pool means a missing pool yields no rows, so nothing is
            // inserted and 0 is returned; unnest turns the number array into one row per number.
            return Execute("INSERT INTO gw_black_user (pool_id, mobile) SELECT pool_id, unnest(@p1) FROM gw_black_pool"
                + " WHERE pool_id = @p0 ON CONFLICT DO NOTHING", poolId, mobiles);
        }

        public List<string> LoadMobiles(int poolId)
        {
            List<string> list = new List<string>();
            foreach (DataRow row in Query("SELECT mobile FROM gw_black_user WHERE pool_id = @p0 ORDER BY mobile", poolId).Rows)
            {
                list.Add(new DataRowReader(row).GetString("mobile"));
            }
            return list;
        }
    }
}

using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// Reads typed values from a DataRow by column name; a NULL reads as empty or zero.
    /// </summary>
    public class DataRowReader
    {
        private DataRow row;

        public DataRowReader(DataRow row)
        {
            this.row = row;
        }

        public string GetString(string name)
        {
            return Convert.ToString(row[name]);
        }

        public int GetInt(string name)
        {
            return row.IsNull(name) ? 0 : Convert.ToInt32(row[name]);
        }

        public decimal GetDecimal(string name)
        {
            return row.IsNull(name) ? 0 : Convert.ToDecimal(row[name]);
        }
    }
}

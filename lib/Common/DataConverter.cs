namespace Common
{
    public static class DataConverter
    {
        /// <summary>
        /// Reads a page number: missing, not a number or below 1 gives the default.
        /// </summary>
        public static int StrToPageInt(string value, int defaultValue)
        {
            int page;
            return int.TryParse(value, out page) && page >= 1 ? page : defaultValue;
        }
    }
}

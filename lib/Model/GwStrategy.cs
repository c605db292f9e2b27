/*
 * Holds one billing strategy's id and name as read from gw_strategy.
 */
namespace Model
{
    /// <summary>
    /// 计费方式
    /// </summary>
    public class GwStrategy
    {
        public int StrategyId { get; set; }
        public string StrategyName { get; set; }
    }
}

/*
 * Stand-in for DevExpress.Data.CurrencyDataController: the switch that turns off the grid's
 * cross-thread checks. The stand-in grid makes none, so the switch is only kept.
 */
namespace DevExpress.Data
{
    /// <summary>The data controller's global settings.</summary>
    public static class CurrencyDataController
    {
        /// <summary>True when bound lists may be changed from another thread without a warning.</summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

/*
 * Names how the daily sale state is set; Manual is zero.
 */
namespace DrabeRix
{
    public enum DailySaleStatus
    {
        Manual = 0,
        ByRTC,
        /// <summary>
        /// Numbered 2, so it is not a bitwise mix of Manual and ByRTC.
        /// </summary>
        ManualAndRTC
    }
}

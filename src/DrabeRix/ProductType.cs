/*
 * Names product kinds, counted by weight or by number.
 */
namespace DrabeRix
{
    public enum ProductType
    {
        /// <summary>
        /// Zero, so an unset field reads as Weight.
        /// </summary>
        Weight = 0,
        Number,
        Enums
    }
}

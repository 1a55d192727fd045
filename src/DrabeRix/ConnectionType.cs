/*
 * Names the ways a connection can be made.
 */
namespace DrabeRix
{
    public enum ConnectionType
    {
        /// <summary>
        /// Numbering starts at one, so zero matches no member.
        /// </summary>
        Wireless = 1,
        Com,
        wire
    }
}

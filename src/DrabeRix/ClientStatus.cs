/*
 * Names the two modes a client can be in.
 */
namespace DrabeRix
{
    public enum ClientStatus
    {
        Live = 1,
        /// <summary>
        /// Takes 2, one past Live.
        /// </summary>
        Config
    }
}

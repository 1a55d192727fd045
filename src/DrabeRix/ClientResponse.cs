/*
 * Lists the command codes exchanged with a scale, each set to an explicit value that fits in one
 * byte, so the codes are not in numeric order.
 */
namespace DrabeRix
{
    public enum ClientResponse
    {
        ExitConfugMode = 0xfc,
        AcceptConfigMode = 0xfe,
        /// <summary>
        /// 0xff is the largest value a single byte can hold; casting any unlisted byte still gives
        /// a ClientResponse, just an unnamed one.
        /// </summary>
        DeliveredPtoduct = 0xff,
        GetFactorFromScale = 0xfd,
        SendAckFactorToScale = 0xcc,
        GetDisplay = 0x64,
        GetDateTime = 0x65,
        CofigPassword = 0x66,
        GetScaleSerialNumber = 0x67,
        GetHeaderAndFooter = 0x68,
        SetHeaderAndFooter = 0x69,
        SetDailySaleState = 0x6b,
        GetOneProductFromScale = 0x08,
        GetProductListFromScale = 0x09,
        ClearProductFromScaleByMemoryNumber = 0x0a,
        FindFirstBlankMemoryNumber = 0x0b,
        ClearAllProductFromMemory = 0x0c,
        SetRealTimeClock = 0x63
    }
}

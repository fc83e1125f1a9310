/*
 * Process-wide static state: firmware image, plus connection and load flags.
 */
namespace Globals
{
    public class GlobalClass
    {
        public static byte[] memoryData;
        public static bool Connected;
        public static bool haveLoadedFirmware;
    }
}

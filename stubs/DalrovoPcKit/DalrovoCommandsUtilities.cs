// Stand-in for the tester's device kit (DalrovoPcKit): the command codes the screens send.
namespace DalrovoPcKit
{
    public static class DalrovoCommandsUtilities
    {
        public const byte PSIB_CMD_MEASURE_PERFORM_TDR = 0x31;
        public const byte PSIB_CMD_RESET_PROBE = 0x40;
    }
}

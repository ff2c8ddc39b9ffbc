/*
 * Device communication states; value 3 is not assigned to any member.
 */
namespace RALLARIO.SDK
{
    public enum CommunicationStatus
    {
        Online = 0,
        Offline = 1,
        Bypassed = 2,
        Bootloader = 4,
        UpgradingFirmware = 5,
        Online_PoorCommunication = 6,
    }
}

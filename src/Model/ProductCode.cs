/*
 * Lists product editions as integer codes from zero, with PCNone at -1 below them.
 */
namespace FileServerFrontEnd.Model
{
    public enum ProductCode
    {
        PCNone = -1,
        PCNXPowerLiteDesktop = 0,
        PCNXPowerLiteFileServerSMB = 1,
        PCNXPowerLiteFileServerEnterprise = 2,
        PCNXPowerLiteBusinessEvaluation = 3,
        PCNXPowerLitePowerPointMac = 4
    }
}

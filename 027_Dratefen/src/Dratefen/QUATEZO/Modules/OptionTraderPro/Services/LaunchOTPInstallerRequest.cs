/*
 * Holds one file path in a request object; the path stays settable later.
 */
namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    public class LaunchOTPInstallerRequest
    {
        public LaunchOTPInstallerRequest(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; set; }
    }
}

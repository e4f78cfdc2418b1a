namespace Dratefen.QUATEZO.Modules.WealthLabPro.Services
{
    /// <summary>
    /// Starts WealthLab Pro for the signed-in user.
    /// </summary>
    public interface IWealthLabProService
    {
        void LaunchApplication();
    }
}

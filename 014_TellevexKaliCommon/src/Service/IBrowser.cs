/*
 * Contract for a browser surface that loads a given URL string.
 */
namespace Tellevex.Kali.Common.Service
{
    public interface IBrowser
    {
        void loadUri(string url);
    }
}

/*
 * Starts a UI link or dynamic UI link lookup by key and delivers the string result through a
 * callback.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IUrlProvider
    {
        void InvokeDynamicUILinkService(string urlKey, DynamicLinkInvokeCompleted OnDynamicLinkInvokeComplete);
        void InvokeUILinkService(string urlKey, UILinkInvokeCompleted OnUILinkInvokeComplete);
    }
}

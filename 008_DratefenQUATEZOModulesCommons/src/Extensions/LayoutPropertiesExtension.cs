/*
 * Saves a layout through a storage service after clearing stale linking seeds from every window
 * entry in it. With a null service it returns before touching any entry.
 */
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Services;
namespace Dratefen.QUATEZO.Modules.Commons.Extensions
{
    public static class LayoutPropertiesExtension
    {
        public static void FlushLayoutPropertiesEx(this LayoutProperties layoutProps, ILayoutStorageService storageService)
        {
            if (storageService == null)
            {
                return;
            }

            foreach (IControlProperties ctrlProp in layoutProps.Contents)
            {
                if (ctrlProp is WindowPropertyElement)
                {
                    WindowPropertyElement winProp = ctrlProp as WindowPropertyElement;
                    winProp.SanitizeLinkedContext();
                }
            }

            Request<LayoutProperties, bool> saveRequest = new Request<LayoutProperties, bool>(layoutProps);
            // The service must implement IService<LayoutProperties, bool>, or this cast throws;
            // the bool result is not read.
            saveRequest.Invoke((IService<LayoutProperties, bool>)storageService);
        }
    }
}

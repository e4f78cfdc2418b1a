/*
 * Shared composition export that hands out the imported ILayoutService, so code without imports of
 * its own, such as ViewCloser, can reach it through ClassFactory.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Services;
using Tellevex.Kali.Common.Service;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Tellevex.Kali.Common.Util
{
    [Export(typeof(LayoutServiceFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LayoutServiceFactory
    {
        [Import]
        public ILayoutService LayoutService;
    }
}

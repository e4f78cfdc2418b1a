using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.WealthLabPro.Services
{
    /// <summary>
    /// Opens the WealthLab Pro link the configuration service loads after login
    /// (UserConfiguration.WealthLabProInfoUrl) with the system's handler, for a user the
    /// configuration entitles to WealthLab Pro.
    /// </summary>
    [Export(typeof(IWealthLabProService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WealthLabProService : IWealthLabProService
    {
        private readonly UserConfiguration _appConfigModel;
        private readonly ILogger _logger;

        [ImportingConstructor]
        public WealthLabProService(UserConfiguration appConfigModel, ILogger logger)
        {
            _appConfigModel = appConfigModel;
            _logger = logger;
        }

        /// <summary>
        /// Nothing opens for a user without the entitlement or when no link is configured; a link
        /// that cannot be opened is logged.
        /// </summary>
        public void LaunchApplication()
        {
            if (!_appConfigModel.WealthLabProEntitled)
            {
                _logger.Info(MethodBase.GetCurrentMethod(), "The user is not entitled to WealthLab Pro");
                return;
            }
            if (string.IsNullOrEmpty(_appConfigModel.WealthLabProInfoUrl))
            {
                _logger.Error(MethodBase.GetCurrentMethod(), "No WealthLab Pro link is configured");
                return;
            }

            try
            {
                Process.Start(_appConfigModel.WealthLabProInfoUrl);
            }
            catch (Exception ex)
            {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }
    }
}

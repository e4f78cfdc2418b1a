/*
 * Reads and applies the trace configuration of the application container's FTrace object as a
 * shared MEF ILoggerService. GetLoggerFlags builds a LoggerFlags snapshot with one flag per
 * TraceMask member other than ALL and NONE, plus the debug-window and file options and the file
 * name. StartLogger takes such a snapshot back, sets the file name, restarts tracing with the
 * chosen options and replaces the mask with the OR of the enabled flags. Trace and FTrace are
 * cached from AppContainer on first use, so AppContainer must be imported before any call.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Logger.BusinessObjects;
using Interop.SelbeVex;

namespace Dratefen.QUATEZO.Modules.Logger.Services
{
    [Export(typeof (ILoggerService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LoggerService : ILoggerService, IDisposable
    {
        #region Construction and Destructor

        private bool disposed;

        [ImportingConstructor]
        public LoggerService()
        {
        }

        #endregion

        #region Outgoing Dependencies

        ///<summary>
        /// application container for logger
        ///</summary>
        [Import]
        private IAppContainer AppContainer { get; set; }

        ///<summary>
        /// An ILogger implementation
        ///</summary>
        [Import]
        private Lazy<Commons.Abstractions.ILogger> Logger { get; set; }

        #endregion

        #region Private Methods & Properties

        /// <summary>
        /// StartLogger ORs these together and casts the result straight to LogOptions, so they act
        /// as LogOptions bit values.
        /// </summary>
        private const int DISABLELOG = 0;
        private const int DBWINDOW = 2;
        private const int FILELOG = 4;

        private IPxCTrace _trace;
        private IPxTrace _fTrace;

        /// <summary>
        /// Cached on first read; later changes to AppContainer.Trace are not seen until Dispose
        /// clears the cache.
        /// </summary>
        private IPxCTrace Trace
        {
            get
            {
                if (_trace == null)
                {
                    _trace = AppContainer.Trace;
                }
                return _trace;
            }
        }

        private IPxTrace FTrace
        {
            get
            {
                if (_fTrace == null)
                {
                    _fTrace = AppContainer.FTrace;
                }
                return _fTrace;
            }
        }

        #endregion

        #region Implementation ILoggerService

        /// <summary>
        /// Clears the enabled masks first, then turns the trace off.
        /// </summary>
        public void StopLogging()
        {
            FTrace.DISABLEMASK();
            FTrace.DisableTrace();
        }

        public LoggerFlags GetLoggerFlags()
        {
            var lFlags = new LoggerFlags();

            try
            {
                // The mask is an integer bitmask, and a flag counts as enabled when its bits
                // overlap it; with mask 5, a member valued 4 gives 4 & 5 = 4 and is enabled, while
                // a member valued 2 gives 0 and is not.
                var mask = FTrace.GetMasksEnabled();
                var maskTypes = typeof (TraceMask);
                foreach (var m in Enum.GetValues(maskTypes))
                {
                    var trace = (TraceMask) m;
                    // Skipping ALL and NONE keeps the list to one entry per individual mask rather
                    // than the combined values.
                    if (trace == TraceMask.ALL || trace == TraceMask.NONE) continue;
                    var name = Enum.GetName(maskTypes, trace);
                    var flag = new LoggerFlag(name, (int) trace, (((int) trace & mask) > 0));
                    flag.Tip = "a tip for " + name;
                    lFlags.Flags.Add(flag);
                }

                var lOption = FTrace.GetLogOptionsEnabled();
                lFlags.IsDbWindowEnabled = (DBWINDOW & lOption) > 0;
                lFlags.IsFileEnabled = (FILELOG & lOption) > 0;
                lFlags.FileName = FTrace.GetFileName();
            }
            catch (Exception e)
            {
                // Logs the failure and returns whatever flags were filled in before the exception.
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }

            return lFlags;
        }

        public bool StartLogger(LoggerFlags lFlags)
        {
            // With the debug window on and the file off, lFlg becomes 0 | 2 | 0 = 2, which is cast
            // to LogOptions.
            FTrace.SetFileName(lFlags.FileName);
            var lOption = LogOptions.DISABLELOG;
            int lFlg = DISABLELOG;
            lFlg |= lFlags.IsDbWindowEnabled ? DBWINDOW : 0;
            lFlg |= lFlags.IsFileEnabled ? FILELOG : 0;
            lOption = (LogOptions) lFlg;

            // Disabling before enabling makes the new options replace the old ones.
            FTrace.DisableTrace();
            FTrace.EnableTrace(lOption);

            int mask = 0;
            foreach (LoggerFlag fl in lFlags.Flags)
            {
                // Matches the entries GetLoggerFlags leaves out, so ALL and NONE cannot slip into
                // the combined mask.
                if (fl.Mask == (int) TraceMask.ALL || fl.Mask == (int) TraceMask.NONE)
                    continue;
                mask |= (fl.IsEnabled) ? fl.Mask : 0;
            }
            // DISABLEMASK runs before ENABLEMASK, so the applied mask is the one built from lFlags
            // rather than being added to earlier settings.
            FTrace.DISABLEMASK();
            FTrace.ENABLEMASK((MaskFlags) mask);

            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After this, AppContainer is null, so the next Trace or FTrace access throws
        /// NullReferenceException.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {

            }
            AppContainer = null;
            _fTrace = null;
            _trace = null;
            disposed = true;
        }

        #endregion
    }
}

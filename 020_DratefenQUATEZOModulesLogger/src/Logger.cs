/*
 * Exposes a shared MEF ILogger that writes messages to the trace object of the imported
 * application container. Every severity method funnels into Log. Log first checks that the mask is
 * enabled, then prefixes the message with the calling type and method names, then prints it. When
 * the container has not been imported, Trace is null and nothing is written. ConvertMask casts by
 * numeric value, so TraceMask and MaskFlags must keep matching numbers.
 */
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Interop.SelbeVex;

namespace Dratefen.QUATEZO.Modules.Logger
{
    /// <summary>
    /// CreationPolicy.Shared gives every importer of ILogger the same instance within a container.
    /// </summary>
    [Export(typeof (ILogger))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class Logger : ILogger, IDisposable
    {
        #region Construction/Share for Reports Only

        private bool disposed;

        [ImportingConstructor]
        public Logger()
        {
        }

        ///<summary>
        /// Application container for logger
        ///</summary>
        [Import]
        private IAppContainer AppContainer { get; set; }

        #endregion

        #region Private Methods & Properties

        /// <summary>
        /// Reads AppContainer.Trace on each access without caching, and yields null while
        /// AppContainer is unset; IsMaskEnabled and Log treat null as logging being off.
        /// </summary>
        private IPxCTrace Trace
        {
            get { return AppContainer == null ? null : AppContainer.Trace; }
        }

        /// <summary>
        /// A plain numeric cast, so a TraceMask value becomes whichever MaskFlags member has the
        /// same underlying number.
        /// </summary>
        private MaskFlags ConvertMask(TraceMask mask)
        {
            return (MaskFlags) mask;
        }

        #endregion Private Methods & Properties

        #region ILogger Implementation

        public int SetTraceMask(TraceMask level)
        {
            return -1;
        }

        public int GetTraceMask()
        {
            return -1;
        }

        /// <summary>
        /// The interop call reports enablement as an integer where any nonzero value means enabled.
        /// </summary>
        public bool IsMaskEnabled(TraceMask mask)
        {
            MaskFlags lMask = ConvertMask(mask);
            return Trace != null && Trace.IsMaskEnabled(lMask) != 0;
        }

        public void Debug(MethodBase info, string message)
        {
            Log(TraceMask.Dbg, info, message);
        }

        public void Info(MethodBase info, string message)
        {
            Log(TraceMask.Info, info, message);
        }

        public void Warn(MethodBase info, string message)
        {
            Log(TraceMask.Err, info, message);
        }

        public void Error(MethodBase info, string message)
        {
            Log(TraceMask.Err, info, message);
        }

        /// <summary>
        /// Prefers a non-empty inner exception message, but the stack trace appended is the outer
        /// exception's; an outer "Wrapper" around an inner "File missing" logs "File missing", a
        /// CRLF, then the outer stack.
        /// </summary>
        public void Error(MethodBase info, Exception exception)
        {
            string mess = exception.Message;
            if (exception.InnerException != null && !string.IsNullOrEmpty(exception.InnerException.Message))
            {
                mess = exception.InnerException.Message;
            }

            Log(TraceMask.Err, info, string.Format("{0}\r\n{1}", mess, exception.StackTrace));
        }

        public void Fatal(MethodBase info, string message)
        {
            Log(TraceMask.Err, info, message);
        }

        public void Fatal(MethodBase info, Exception exception)
        {
            string mess = exception.Message;
            if (exception.InnerException != null && !string.IsNullOrEmpty(exception.InnerException.Message))
            {
                mess = exception.InnerException.Message;
            }

            Log(TraceMask.Err, info, string.Format("{0}\r\n{1}", mess, exception.StackTrace));
        }

        /// <summary>
        /// The mask check runs before any formatting, so disabled levels build no strings. With
        /// info for method Foo on class Bar and message "x", the text becomes "Bar.Foo() - x". An
        /// empty message gives "Bar.Foo()" followed by two spaces. A null info leaves the message
        /// unchanged.
        /// </summary>
        public void Log(TraceMask mask, MethodBase info, string message)
        {
            MaskFlags lMask = ConvertMask(mask);
            if (Trace != null && Trace.IsMaskEnabled(lMask) != 0)
            {
                if (info != null)
                {
                    message = String.Format("{0}{1}() {2} {3}",
                                            info.DeclaringType != null ? info.DeclaringType.Name + "." : "",
                                            info.Name, !String.IsNullOrEmpty(message) ? "-" : "", message);
                }
                Trace.PrintCMask(lMask, message);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the disposed flag; the trace object is reached through the container and is
        /// not released here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if(!disposed)
            {
                
            }
            disposed = true;
        }

        #endregion
    }
}

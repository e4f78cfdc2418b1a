/*
 * Captures one Dispatcher and runs actions on its thread: inline when already on that thread,
 * otherwise queued without waiting.
 */
using System;
using System.Windows.Threading;

namespace Tellevex.Kali.Common.Util
{
    public static class DispatcherHelper
    {
        public static Dispatcher UIDispatcher { get; private set; }

        public static void CheckBeginInvokeOnUI( Action action )
        {
            if ( UIDispatcher.CheckAccess( ) )
            {
                action.Invoke( );
                return;
            }

            UIDispatcher.BeginInvoke( action );
        }

        #region Initialization

        /// <summary>
        /// Call this first, on the UI thread. Dispatcher.CurrentDispatcher captures the caller's
        /// thread, and later calls keep the first capture.
        /// </summary>
        public static void Initialize( )
        {
            //Disregard reinitializations
            if ( UIDispatcher != null )
            {
                return;
            }

            UIDispatcher = Dispatcher.CurrentDispatcher;
        }

        #endregion
    }
}

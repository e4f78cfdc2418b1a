using System;

namespace Dratefen.QUATEZO.Modules.Upgrade.Services
{
    /// <summary>
    /// Shared contract between the dialogs and the download logic. DownloadCompletedEvent is a
    /// plain Action with no arguments, so handlers learn only that the download finished, not
    /// whether it succeeded. RemindMe and StoredDate are held as strings, so callers must parse and
    /// format them consistently. StartBITSTransfer's flag chooses whether the transfer runs on a
    /// background thread; when it does, DownloadCompletedEvent may be raised off the UI thread, and
    /// handlers that touch windows must marshal back to the dispatcher.
    /// </summary>
    public interface IUpgradeService
    {
        /// <summary>
        /// Gets the upgrade version collection.
        /// </summary>
        /// <value>The upgrade version collection.</value>
        UpgradeVersionCollection UpgradeVersionCollection { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is local package available.
        /// </summary>
        /// <value><c>true</c> if this instance is local package available; otherwise, <c>false</c>.</value>
        bool IsLocalPackageAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is web package available.
        /// </summary>
        /// <value><c>true</c> if this instance is web package available; otherwise, <c>false</c>.</value>
        bool IsWebPackageAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is prompt to download.
        /// </summary>
        /// <value><c>true</c> if this instance is prompt to download; otherwise, <c>false</c>.</value>
        bool IsPromptToDownload { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is show dialog information.
        /// </summary>
        /// <value><c>true</c> if this instance is show dialog information; otherwise, <c>false</c>.</value>
        bool IsShowDialogInfo { get; }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; }

        /// <summary>
        /// Gets or sets the upgrade information.
        /// </summary>
        /// <value>The upgrade information.</value>
        string UpgradeInfo { get; set; }

        /// <summary>
        /// Gets or sets the remind me.
        /// </summary>
        /// <value>The remind me.</value>
        string RemindMe { get; set; }

        /// <summary>
        /// Gets or sets the stored date.
        /// </summary>
        /// <value>The stored date.</value>
        string StoredDate { get; set; }

        /// <summary>
        /// Gets or sets the content of the QUATEZO.
        /// </summary>
        /// <value>The content of the QUATEZO.</value>
        string QuatezoContent { get; set; }

        /// <summary>
        /// Occurs when the download has completed.
        /// </summary>
        event Action DownloadCompletedEvent;

        /// <summary>
        /// Gets or sets the what's new URL.
        /// </summary>
        string WhatsNewURL { get; set; }

        /// <summary>
        /// Starts the BITS transfer.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        bool StartBITSTransfer(bool backGroundThread);

        /// <summary>
        /// Starts the installation.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        bool StartInstallation();
    }
}

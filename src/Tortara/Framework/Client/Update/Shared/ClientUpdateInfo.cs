/*
 * Carries the result of a client update check: whether an update exists, the new version, the
 * update path and the kind of check.
 */
using System;

namespace Tortara.Framework.Client.Update.Shared
{
    public class ClientUpdateInfo
    {
        public bool UpdateAvailible { get; set; }
        public Version NewClientVersion { get; set; }
        public string UpdatePath { get; set; }
        public ClientUpdateCheckType UpdateCheckType { get; set; }
    }

    public enum ClientUpdateCheckType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset value is 0 and names no member.
        /// </summary>
        splashScreen = 1,
        clientExe = 2
    }
}

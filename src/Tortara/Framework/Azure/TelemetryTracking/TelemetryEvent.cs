using System;
using System.Collections.Generic;

namespace Tortara.Framework.Azure.TelemetryTracking
{
    /// <summary>
    /// Explicit values keep the numbers stable if members are reordered.
    /// </summary>
    public enum TelemetryTrackingEventType
    {
        Event = 0,
        PageView = 1,
        Exception = 2,
        Request = 3,
        Trace = 4,
        Dependency = 5,
        DialogOpened = 6,
        // the kinds the report runs (Solsalio.Common.Forms Common) and the menu handler (Solsalio.Client MainForm) send; the code
        // gives them no number, so they follow the others
        ReportRan = 7,
        Method = 8
    }

    /// <summary>
    /// Pairs an event type with its properties; AzureTelemetryTracker takes these as separate
    /// arguments instead.
    /// </summary>
    public class TelemetryEvent
    {
        public TelemetryTrackingEventType EventType { get; set; }
        public Dictionary<string, string> EventProperties { get; set; }
    }
}

/*
 * Sends Application Insights telemetry in the background on behalf of the current caller.
 * TrackTelemetryEvent checks that the thread's principal is a RemotePrincipal with Azure Insights
 * turned on, then hands off to SendTelemetryEvent on a pool task. SendTelemetryEvent builds a
 * TelemetryClient from that principal's key and identity, adds site and server properties through
 * AddDefaultProperties, dispatches on the event kind and flushes.
 * TrackTelemetryEventKioskQueueView does the same dispatch but takes key, user and session from
 * its arguments and adds no default properties. Callers get no exception back from any of the
 * public methods.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Tortara.Framework.WebAPI.Authentication.Shared;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Tortara.Framework.Azure.TelemetryTracking
{
    public static class AzureTelemetryTracker
    {
        #region Public Methods

        /// <summary>
        /// Returns before the send happens, because the task from Task.Run is not kept, so callers
        /// cannot wait on or observe it. Does nothing when the principal is another type or has the
        /// flag off.
        /// </summary>
        public static void TrackTelemetryEvent(TelemetryTrackingEventType eventType, string NameOrMessage, Dictionary<string, string> properties = null, 
            Dictionary<string, double> metrics = null, RequestTelemetry requestTelem = null, DependencyTelemetry depTelem = null, 
            Exception ex = null)
        {
            try
            {
                // Every later cast to RemotePrincipal, here and in SendTelemetryEvent and
                // AddDefaultProperties, relies on the principal being that type when it runs.
                if (Thread.CurrentPrincipal is RemotePrincipal)
                {
                    if (((RemotePrincipal)Thread.CurrentPrincipal).UseAzureInsightsForExceptionLogging == true)
                    {
                        Task.Run(() =>
                            {
                                properties = SendTelemetryEvent(eventType, NameOrMessage, properties, metrics, requestTelem, depTelem, ex);
                                return;
                            }
                        );
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns the properties dictionary with defaults added, or null if any step fails, so a
        /// failed send never escapes to the task.
        /// </summary>
        private static Dictionary<string, string> SendTelemetryEvent(TelemetryTrackingEventType eventType, string NameOrMessage, Dictionary<string, string> properties, 
                                            Dictionary<string, double> metrics, RequestTelemetry requestTelem, DependencyTelemetry depTelem, Exception ex)
            {
            try
            {
                TelemetryClient telemetry = new TelemetryClient { InstrumentationKey = ((RemotePrincipal)Thread.CurrentPrincipal).AzureInsightsResourceKey };

                // Events that share a CentralClientIDNumber are grouped under one session id, and
                // UserIDActual identifies the user.
                telemetry.Context.User.Id = ((RemotePrincipal)Thread.CurrentPrincipal).UserIDActual.ToString();
                telemetry.Context.Session.Id = ((RemotePrincipal)Thread.CurrentPrincipal).CentralClientIDNumber;
                telemetry.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
                // This is the version of the assembly holding this class, not of the calling
                // application.
                telemetry.Context.Component.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // A caller's dictionary is changed in place and gains six keys. For example,
                // {"Screen":"Orders"} leaves with seven entries. Dictionary.Add rejects existing
                // keys, so passing a dictionary that already holds one of the six names throws.
                // The outer catch then returns null and nothing is sent.
                if (properties != null)
                {
                    AddDefaultProperties(properties);
                }
                else
                {
                    properties = new Dictionary<string, string>();
                    AddDefaultProperties(properties);
                }


                try
                {
                    // Only Event, Exception and Trace carry the properties. PageView sends just
                    // the name, while Request and Dependency send the given telemetry objects as
                    // they are. DialogOpened, ReportRan, Method and any other value reach default
                    // and send nothing, but the client is still flushed.
                    switch (eventType)
                    {
                        case TelemetryTrackingEventType.Event:
                            telemetry.TrackEvent(NameOrMessage, properties);
                            break;
                        case TelemetryTrackingEventType.PageView:
                            telemetry.TrackPageView(NameOrMessage);
                            break;
                        case TelemetryTrackingEventType.Exception:
                            telemetry.TrackException(ex, properties, metrics);
                            break;
                        case TelemetryTrackingEventType.Request:
                            telemetry.TrackRequest(requestTelem);
                            break;
                        case TelemetryTrackingEventType.Trace:
                            telemetry.TrackTrace(NameOrMessage, properties);
                            break;
                        case TelemetryTrackingEventType.Dependency:
                            telemetry.TrackDependency(depTelem);
                            break;
                        default:
                            break;
                    }

                    // Flush pushes buffered items out at once, since the client is created per
                    // call and dropped afterwards.
                    telemetry.Flush();
                }
                catch (Exception ex2)
                {
                    // The failure is reported through the same client and flushed, then rethrown
                    // so the outer catch returns null.
                    telemetry.TrackException(new ExceptionTelemetry(ex2));
                    telemetry.Flush();
                    throw;
                }
                
                return properties;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Reads no principal, so it does not depend on the thread's identity. It schedules the
        /// send on every call with no on/off check.
        /// </summary>
        public static void TrackTelemetryEventKioskQueueView(TelemetryTrackingEventType eventType, string NameOrMessage, string insightsKey, string userID, string centralClientIDNumber,
    Dictionary<string, string> properties = null,
            Dictionary<string, double> metrics = null, RequestTelemetry requestTelem = null, DependencyTelemetry depTelem = null,
            Exception ex = null)
        {
            try
            {

                Task.Run(() =>
                {
                    TelemetryClient telemetry = new TelemetryClient { InstrumentationKey = insightsKey };

                    // A null userID throws here inside the task, so nothing is sent for that call.
                    telemetry.Context.User.Id = userID.ToString();
                    telemetry.Context.Session.Id = centralClientIDNumber;
                    telemetry.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
                    telemetry.Context.Component.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                    if (properties == null)
                    {
                        // Default properties are not added in this path, so only the caller's own
                        // keys are sent.
                        properties = new Dictionary<string, string>();
                    }

                    try
                    {
                        switch (eventType)
                        {
                            case TelemetryTrackingEventType.Event:
                                telemetry.TrackEvent(NameOrMessage, properties);
                                break;
                            case TelemetryTrackingEventType.PageView:
                                telemetry.TrackPageView(NameOrMessage);
                                break;
                            case TelemetryTrackingEventType.Exception:
                                telemetry.TrackException(ex, properties, metrics);
                                break;
                            case TelemetryTrackingEventType.Request:
                                telemetry.TrackRequest(requestTelem);
                                break;
                            case TelemetryTrackingEventType.Trace:
                                telemetry.TrackTrace(NameOrMessage, properties);
                                break;
                            case TelemetryTrackingEventType.Dependency:
                                telemetry.TrackDependency(depTelem);
                                break;
                            default:
                                break;
                        }

                        telemetry.Flush();
                    }
                    catch (Exception ex2)
                    {
                        telemetry.TrackException(new ExceptionTelemetry(ex2));
                        telemetry.Flush();
                        // The rethrow ends up on the task that nobody awaits, not in the outer
                        // catch, which only covers scheduling the task.
                        throw;
                    }

                    return;
                }
                );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds five values from the current RemotePrincipal and the machine name. The cast throws
        /// InvalidCastException if the principal is another type, and any duplicate key throws
        /// ArgumentException. Both reach SendTelemetryEvent's outer catch.
        /// </summary>
        private static void AddDefaultProperties(Dictionary<string, string> properties)
        {
            try
            {
                properties.Add("SiteName", ((RemotePrincipal)Thread.CurrentPrincipal).SiteName);
                properties.Add("WorkstationName", Environment.MachineName);
                properties.Add("SolsalioUserDisplayID", ((RemotePrincipal)Thread.CurrentPrincipal).SolsalioUserDisplayID);
                properties.Add("ServerURL", ((RemotePrincipal)Thread.CurrentPrincipal).ServerURL);
                properties.Add("SqlInstanceName", ((RemotePrincipal)Thread.CurrentPrincipal).SqlInstanceName);
                properties.Add("CentralClientIDNumber", ((RemotePrincipal)Thread.CurrentPrincipal).CentralClientIDNumber);
            }
            catch (Exception)
            {
                throw;
            }

        }

        #endregion Private Methods
    }
}

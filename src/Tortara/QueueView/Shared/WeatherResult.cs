/*
 * Plain holder for a weather lookup's outcome: result, exception and status text plus cancel and
 * completion flags; nothing is computed here.
 */
using System;

namespace Tortara.QueueView.Shared
{
    public class WeatherResult
    {
        public string Result { get; set; }
        public string Exception { get; set; }
        public string Status { get; set; }
        public bool IsCanceled { get; set; }
        public bool IsCompleted { get; set; }
        public string CreationOptions { get; set; }
    }
}

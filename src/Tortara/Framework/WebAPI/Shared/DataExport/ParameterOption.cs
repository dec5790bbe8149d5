/*
 * Maps a stored Value to the Display text that DisplayValue shows.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class ParameterOption
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }
}

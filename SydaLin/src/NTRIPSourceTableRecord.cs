/*
 * Describes one row of an NTRIP source table and a CsvHelper class map that binds each of its
 * thirteen string properties to a CSV column by header name.
 */
using CsvHelper.Configuration;

namespace SydaLin
{
    /// <summary>
    /// Every value, including latitude and longitude, is kept as the raw string read from the CSV.
    /// </summary>
    public class NTRIPSourceTableRecord
    {
        public string type { get; set; }
        public string mountpoint { get; set; }
        public string identifier { get; set; }
        public string format { get; set; }
        public string format_details { get; set; }
        public string carrier { get; set; }
        public string nav_system  { get; set; }
        public string network { get; set; }
        public string country { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string nmea { get; set; }
        public string solution { get; set; }
    }

    /// <summary>
    /// Because columns are matched by header text through Name rather than by position, the CSV
    /// must have a header row with these names.
    /// </summary>
    public class NTRIPSourceTableRecordMapping : ClassMap<NTRIPSourceTableRecord>
    {
        public NTRIPSourceTableRecordMapping()
        {
            Map(m => m.type).Name("type");
            Map(m => m.mountpoint).Name("mountpoint");
            Map(m => m.identifier).Name("identifier");
            Map(m => m.format).Name("format");
            // The header contains a hyphen, which a C# identifier cannot, so the property uses an
            // underscore instead; nav_system is mapped the same way.
            Map(m => m.format_details).Name("format-details");
            Map(m => m.carrier).Name("carrier");
            Map(m => m.nav_system).Name("nav-system");
            Map(m => m.network).Name("network");
            Map(m => m.country).Name("country");
            Map(m => m.latitude).Name("latitude");
            Map(m => m.longitude).Name("longitude");
            Map(m => m.nmea).Name("nmea");
            Map(m => m.solution).Name("solution");
        }
    }
}

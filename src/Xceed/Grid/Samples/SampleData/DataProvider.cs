using System.IO;
using System.Data;
using System.Reflection;
using System.Globalization;

namespace Xceed.Grid.Samples.SampleData
{
  // DataProvider can be used to get Northwind sample in DataSet format
  public class DataProvider
  {
    /// <summary>
    /// Each call builds a new DataSet.
    /// </summary>
    public static DataSet GetNorthwindDataSet()
    {
      DataSet ds = new DataSet();
      Assembly assembly = typeof( DataProvider ).Assembly;

      // Read the schema file
      using( Stream schemaStream = assembly.GetManifestResourceStream( "Xceed.Grid.Samples.northwindSchema.xml" ) )
      {
        ds.ReadXmlSchema( schemaStream );
      }

      // Read the data file
      using( Stream fileStream = assembly.GetManifestResourceStream( "Xceed.Grid.Samples.northwind.xml" ) )
      {
        // With XmlReadMode.Auto and a schema already loaded, the rows are read into the tables the
        // schema defined.
        ds.ReadXml( fileStream, XmlReadMode.Auto );
      }

      // The locale is set after loading; it governs string comparison, sorting and filtering in
      // the tables.
      ds.Locale = new CultureInfo( "en-US" );

      return ds;
    }
  }
}

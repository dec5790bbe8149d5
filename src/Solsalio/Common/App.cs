using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Windows.Forms;

namespace Solsalio.Common
{
  /// <summary>
  /// Represents the application context for the Solsalio Client.
  /// </summary>
  public class App : Tortara.Framework.Common.App
  {
    /// <summary>
    /// All four connection values are passed unchanged to the base application context.
    /// </summary>
    public App(String server, int userID, String password, String databaseName)
      : base(server, userID, password, databaseName)
    {
    }
  }
}

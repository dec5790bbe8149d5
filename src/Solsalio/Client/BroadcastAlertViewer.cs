/*
 * Fetches broadcast alert messages while the form is being constructed and shows each one as a
 * summary control stacked down the main panel. If a first parameter is given it is read as a
 * priority and passed to GetAlertMessagesForPriority; otherwise GetLast10Alerts is called.
 * Clicking a summary control marks that message as notified for the current user. Errors are
 * wrapped in TortaraException with this class and method pushed onto its call stack. The close
 * handler shows errors instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Solsalio.Controls;

using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.BroadcastMessage;
using Message = Tortara.Framework.WebAPI.Shared.BroadcastMessage.Message;

namespace Solsalio.Client {
  public partial class BroadcastAlertViewer : Form {

    const string CLASS_NAME = "BroadcastAlertViewer";

    public MainForm MainSdiForm { get; set; }

    string[] mainParameters { get; set; }

    public BroadcastAlertViewer(MainForm mf, string[] parameters) {

      // This must be set before Initialize runs, because the service calls read
      // MainSdiForm.Server.
      MainSdiForm = mf;

      // This must run before Initialize, which adds controls to pnlMain and toggles lblNoData.
      InitializeComponent();

      mainParameters = parameters;

      Initialize(mainParameters);
    }

    void Initialize(string[] parameters) {

      const string CurrentMethodName = "InitializeComponent";

      try {

        List<Message> messageList;

        if (parameters != null && parameters.Length > 0) {

          // Result blocks the calling thread until the service call returns. A first parameter
          // that is not an integer makes Convert.ToInt32 throw, and that error ends up wrapped as
          // a TortaraException.
          messageList = Task.Run(async () => await BroadcastMessageServiceWrapper.GetAlertMessagesForPriority(MainSdiForm.Server, Convert.ToInt32(parameters[0]))).Result;
        } else {

          messageList = Task.Run(async () => await BroadcastMessageServiceWrapper.GetLast10Alerts(MainSdiForm.Server)).Result;
        }
        // X stays at 0, and Y grows by each control's height. For example, two 80-pixel views end
        // up at Top 0 and Top 80.
        Point currentPoint = new Point(0, 0);
        foreach (Message m in messageList) {

          BroadCastAlertMinView broadCastAlertMinView = new BroadCastAlertMinView(m.ID, m.ShortDesc, m.MessageDate, m.MessagePriorityID, m.MessageText, m.IsNotified);

          broadCastAlertMinView.ViewAlertClicked += new EventHandler<BroadCastAlertClickedEventArgs>(alertClicked);

          broadCastAlertMinView.Top = currentPoint.Y;
          broadCastAlertMinView.Left = currentPoint.X;
          pnlMain.Controls.Add(broadCastAlertMinView);

          currentPoint.Y += broadCastAlertMinView.Height;
        }

        if (messageList.Count == 0) {

          lblNoData.Visible = true;
        } else {

          lblNoData.Visible = false;
        }

        // Puts the scroll position back at the top after all the views have been added.
        pnlMain.VerticalScroll.Value = 0;

      } catch (TortaraException ee) {
        ee.CallStack.Push(CLASS_NAME, CurrentMethodName);
        throw ee;
      } catch (SqlException e) {
        throw new TortaraException("", CLASS_NAME, CurrentMethodName, e);
      } catch (Exception e) {
        throw new TortaraException("", CLASS_NAME, CurrentMethodName, e);
      }
    }

    void alertClicked(object sender, BroadCastAlertClickedEventArgs e) {

      const string CurrentMethodName = "alertClicked";

      try
      {

        // Blocks until the server has recorded the message as notified under the user ID from the
        // app object.
        var result = Task.Run(async () => await BroadcastMessageServiceWrapper.MarkAlertAsNotified(MainSdiForm.Server, e.MessageID, ((App)MainSdiForm.appObject).UserID)).Result;
      } catch (TortaraException ee) {
        ee.CallStack.Push(CLASS_NAME, CurrentMethodName);
        throw ee;
      } catch (SqlException exc) {
        throw new TortaraException("", CLASS_NAME, CurrentMethodName, exc);
      } catch (Exception exc) {
        throw new TortaraException("", CLASS_NAME, CurrentMethodName, exc);
      }
    }

    private void btnClose_Click(object sender, EventArgs e) {

      const string CurrentMethodName = "btnClose_Click";

      try
      {

        // Errors here are shown to the user rather than rethrown, because this is a top-level
        // button handler.
        Close();
      } catch (TortaraException ee) {
        ee.CallStack.Push(CLASS_NAME, CurrentMethodName);
        Tortara.Framework.Common.Error.Show(ee);
      } catch (SqlException exc) {
        Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CurrentMethodName, exc));
      } catch (Exception exc) {
        Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CurrentMethodName, exc));
      }
    }

    private void BroadcastAlertViewer_Load(object sender, EventArgs e) {

    }
  }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The server stand-in (stubs/Server) on a free port of 127.0.0.1, as the README starts it;
    /// closing its standard input stops it.
    /// </summary>
    public sealed class Part041ServerStandIn : IDisposable
    {
        private readonly Process process;

        public string Url { get; private set; }

        public Part041ServerStandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The XML client is one per base address: its address, as it keeps it, is the one the calls go to.
            Url = HttpClientHelper.GetHttpClientXml("http://127.0.0.1:" + port).BaseAddress.ToString().TrimEnd('/');

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Server")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));

            // Built first, then run without building: a first build inside "dotnet run" left the
            // log-on's first calls cut off.
            string project = Path.Combine(root, "stubs", "Server");
            using (var build = Process.Start(new ProcessStartInfo("dotnet", "build " + project + " -nologo -v q") { UseShellExecute = false }))
                build.WaitForExit();
            process = Process.Start(new ProcessStartInfo("dotnet",
                "run --no-build --project " + project + " -- --urls " + Url + " --stop-with-stdin")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();

            // Wait up to two minutes for it to answer.
            using (var client = new HttpClient())
            {
                DateTime until = DateTime.Now.AddMinutes(2);
                while (true)
                {
                    try
                    {
                        if (client.GetAsync(Url + "/api/Token/Negotiate").Result.IsSuccessStatusCode)
                            break;
                    }
                    catch (AggregateException) when (DateTime.Now < until)
                    {
                    }
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>The test-only route: marks one upsell (menu) item paid.</summary>
        public void SetUpsellPaid(int itemID)
        {
            using (var client = new HttpClient())
                client.PostAsync(Url + "/test/upsell-paid?itemID=" + itemID, new StringContent("")).Result.EnsureSuccessStatusCode();
        }

        /// <summary>The test-only route: an alert as Solsalio Support broadcasts it (no client sends one).</summary>
        public void SendBroadcastAlert(int id, int priorityID, string shortDesc)
        {
            string alert = "{\"ID\":" + id + ",\"MessagePriorityID\":" + priorityID + ",\"MessageUserDisplayLevelID\":1,\"ShortDesc\":\"" + shortDesc
                + "\",\"MessageText\":\"" + shortDesc + "\",\"MessageDate\":\"" + DateTime.Now.ToString("s") + "\",\"IsNotified\":false}";
            using (var client = new HttpClient())
                client.PostAsync(Url + "/test/broadcast-alert", new StringContent(alert)).Result.EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            process.WaitForExit(20000);
        }
    }

    /// <summary>
    /// The main window behind the licence check (GUIDE "The start"): built without the MainForm()
    /// constructor (the base constructors and the designer run), logged on through RemoteServices
    /// against the stand-in, then set up by the log-on's own code (LogInPopup's post-log-on work:
    /// App, principal, menus from the menu rows, toolbar, security, sites), with the side bar the
    /// constructor loads next, and its idle lock (the SignalR listeners and the notification timer
    /// are left to the tests that try them). Screens open the way MenuHandler_Click opens them.
    /// </summary>
    public sealed class Part041MainWindow : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public MainForm Form { get; private set; }

        public Part041MainWindow(string server)
        {
            Form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            // MainForm's field initializers (MainForm.cs), which run before the base constructor
            Set(Form, "currentSearchOption", MainForm.SearchOptions.enuLastName);
            Set(Form, "layoutFileName", "");
            foreach (string field in new[] { "_openBottleCollection", "_doseTypeCollection", "_inventoryUnitTypeCollection", "_drugTypeCollection",
                "_scheduleTypeCollection", "_holidayCollection", "_inventoryDispenseCollection", "_opioStatuses" })
                Set(Form, field, Activator.CreateInstance(typeof(MainForm).GetField(field, Any).FieldType));
            foreach (string field in new[] { "favPicPhoto", "webLinksPicPhoto", "messPicPhoto", "favOEMImage" })
                Set(Form, field, new Tortara.Framework.Controls.NPictureBox());
            Set(Form, "IsIAMEnabled", System.Configuration.ConfigurationManager.AppSettings[Tortara.Framework.Common.AppSettingsKey.EnableIAM] == "1");
            typeof(SdiForm).GetConstructor(Type.EmptyTypes).Invoke(Form, null);
            Call(Form, "InitializeComponent");
            // what the constructor creates next, before it logs on
            Set(Form, "gridEXLayout1", new Janus.Windows.GridEX.GridEXLayout());
            Set(Form, "dsPatients", new System.Data.DataSet());
            Set(Form, "presentLoginWorkDelegate", Delegate.CreateDelegate(typeof(MainForm).GetField("presentLoginWorkDelegate", Any).FieldType, Form, "PresentLogInWork"));

            RemotePrincipal response = Task.Run(() => RemoteServices.LoginWithActiveDirectoryCheck(server, "testuser", "Test#2026", Environment.MachineName, true)).Result;

            using (var logIn = new LogInPopup())
            {
                logIn.MainSDIForm = Form;
                Call(logIn, "SetUpMainForm", response, server);
            }

            Thread.CurrentPrincipal = Form.remotePrincipal;
            Get<Xceed.SmartUI.Controls.StatusBar.Panel>("sbpnlCurrentUserIDVal").Text = Form.appObject.UserDisplayID;
            Form.LoadDockableWindows();
            Form.ShowNavigationBars(true);
            // what the constructor sets after the licence check (MainForm.ConstructorAndLogin.cs), that screens read
            Set(Form, "_idleTimeLimit", Form.appObject.Preferences.GetIntPreference("SessionTimeout"));
            Form.ActiveDocChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "ActiveDocChangedListener");
            Form.HelpServerURL = Form.appObject.Preferences.GetPreference("HelpServerURL");
            Form.CreateControl();
            Form.SetPatient(0);
            // the idle lock the constructor starts: signed in, input watched from now, checked when idle
            Set(Form, "is_logged_in", true);
            typeof(MainForm).GetField("_lastActivityTime", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DateTime.Now);
            idle = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "Application_Idle");
            Application.Idle += idle;
            Application.AddMessageFilter(Form);
        }

        private readonly EventHandler idle;

        /// <summary>The menu items built from the menu rows (leaves: the ones MenuHandler_Click serves).</summary>
        public List<ToolStripMenuItem> MenuLeaves()
        {
            // The designer makes the menu strip the form's MainMenuStrip; LoadMenuDetails refills it.
            MenuStrip strip = Form.MainMenuStrip;
            var leaves = new List<ToolStripMenuItem>();
            var open = new Stack<ToolStripItem>(strip.Items.Cast<ToolStripItem>());
            while (open.Count > 0)
            {
                var item = open.Pop() as ToolStripMenuItem;
                if (item == null)
                    continue;
                if (item.DropDownItems.Count > 0)
                    foreach (ToolStripItem child in item.DropDownItems)
                        open.Push(child);
                else
                    leaves.Add(item);
            }
            return leaves;
        }

        /// <summary>Opens a menu item as a click on it does.</summary>
        public object Open(ToolStripMenuItem item)
        {
            Form.MenuHandler_Click(item, EventArgs.Empty);
            return Form.dwManager.ActiveDocument?.Child;
        }

        public void Dispose()
        {
            Application.Idle -= idle;
            Application.RemoveMessageFilter(Form);
            Form.Dispose();
        }

        private static void Set(object target, string field, object value)
        {
            typeof(MainForm).GetField(field, Any).SetValue(target, value);
        }

        private T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, Any).GetValue(Form);
        }

        private static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, arguments);
        }
    }

    /// <summary>
    /// Solsalio.Client the main window after log-on: menus from the stand-in's menu rows and the
    /// screen one of them opens.
    /// </summary>
    public class Part041StartTests : IDisposable
    {
        private readonly Part041ServerStandIn server = new Part041ServerStandIn();

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void MenusFromTheMenuRowsHoldTheirScreensAndOpeningOneShowsItInTheWorkspace()
        {
            // The stand-in answers every upsell item unpaid; the absent patients row (1005) is set
            // paid here, as only a test may.
            server.SetUpsellPaid(1005);

            using (var window = new Part041MainWindow(server.Url))
            {
                List<ToolStripMenuItem> leaves = window.MenuLeaves();
                Assert.NotEmpty(leaves);

                // An unpaid leaf carries "H-<help page>" and opens the upsell help; a paid one carries
                // "screen class;caption;menu ID;lockable", the screen class one of the program's.
                foreach (ToolStripMenuItem leaf in leaves)
                {
                    Assert.False(string.IsNullOrEmpty(leaf.AccessibleName));
                    string[] tag = leaf.Tag.ToString().Split(';');
                    if (tag[0].StartsWith("H-"))
                        continue;
                    Assert.True(tag.Length >= 4, leaf.AccessibleName);
                    Assert.True(typeof(MainForm).Assembly.GetType(tag[0]) != null, leaf.AccessibleName + ": " + tag[0]);
                }

                ToolStripMenuItem absentPatients = leaves.Single(l => l.AccessibleName == "mnuAbesentRecords");
                object shown = window.Open(absentPatients);

                Assert.Equal("Solsalio.Client.AbsentPatients", shown.GetType().FullName);
            }
        }
    }
}

/*
 * Wraps the Xceed FTP client for one-shot transfers to a single server. The constructor stores the
 * site and credentials, and no connection is made until a method runs. Each public method then
 * opens a fresh connection in active mode, logs in and performs one operation: listing a folder,
 * downloading, uploading, renaming or sending a raw command. It disconnects in its finally block.
 * Every error that is not already a TortaraException is wrapped in one, and an existing
 * TortaraException gets this class and method pushed onto its call stack.
 */
using System;
using System.Linq;
using Xceed.Ftp;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;


/// <summary>
/// Summary description for CFTPTransfer
/// </summary>
internal class FTPTransfer
{
    #region Private Variables
    /// <summary>
    /// Replaced at the start of every call, so it only refers to the latest connection.
    /// </summary>
    private FtpClient ftpClient;
    /// <summary>
    /// Name recorded on TortaraException call stacks for this class.
    /// </summary>
    private string CLASS_NAME = "CFTPTransfer";
    private bool mbInitialized;
    private bool mbResponseComplete;
    private bool mbResponseError;
    private int miLastState;
    private string msFTPSite;
    private int iERR_REQUEST_TIMEOUT = 12002;
    private string sCMD_CLOSE = "CLOSE";
    private string msUserId = "ftp-user";
    private string mspassword = "<FTP_PASSWORD>";
    #endregion


    /// <summary>
    /// Initializes the public FTPTransfer methods
    /// </summary>
    /// <param name="psFTPSite"></param>
    /// <param name="psFTPUserId"></param>
    /// <param name="psFTPPassword"></param>
    public FTPTransfer(string psFTPSite, string psFTPUserId, string psFTPPassword)
    {
        // The library's static license key is assigned before this class creates any FtpClient.
        Xceed.Ftp.Licenser.LicenseKey = "<XCEED_FTP_LICENSE_KEY>";

        // The constructor arguments replace the field defaults above.
        this.msFTPSite = psFTPSite;
        this.msUserId = psFTPUserId;
        this.mspassword = psFTPPassword;
    }
    /// <summary>
    /// Gets a list of files from a given remote server directory.
    /// </summary>
    /// <param name="psRemoteDirectory"></param>
    /// <returns></returns>
    public StringList GetFileList(string psRemoteDirectory)
    {
        string CURRENT_METHOD = "GetFileList";
        int iNumFiles = 0;
        StringList sl = null;

        try
        {
            ftpClient = new FtpClient();
            // PassiveTransfer false keeps data connections in active mode, set the same way in
            // every method.
            ftpClient.PassiveTransfer = false;
            ftpClient.Connect(msFTPSite);
            ftpClient.Login(msUserId, mspassword);
            // The listing is taken after changing into the requested folder on the same session. A
            // failure to change folder throws and is wrapped.
            ftpClient.ChangeCurrentFolder(psRemoteDirectory);
            sl = ftpClient.GetRawFolderContents(true);
            foreach (string file in sl)
            {
                iNumFiles++;
            }

            // The finally block disconnects before the caller receives the list.
            return sl;

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw ex;
        }
        catch (Exception ex)
        {
            throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
        }
        finally
        {
            // Connect may fail before Connected becomes true, so the method disconnects only when
            // a session exists.
            if (ftpClient != null && ftpClient.Connected)
            {
                ftpClient.Disconnect();
            }
        }
    }
    /// <summary>
    /// Gets a single file from FTP server
    /// </summary>
    /// <param name="psRemoteFileName"></param>
    /// <param name="psLocalFileName"></param>
    /// <returns></returns>
    public void GetFile(string psRemoteFileName, string psLocalFileName)
    {
        string CURRENT_METHOD = "GetFile";

        try
        {
            ftpClient = new FtpClient();
            ftpClient.PassiveTransfer = false ;
            ftpClient.Connect(msFTPSite);
            ftpClient.Login(msUserId, mspassword);
            // Downloads the remote file to the local path on the same logged-in session.
            ftpClient.ReceiveFile(psRemoteFileName, psLocalFileName);
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw ex;
        }
        catch (Exception ex)
        {
            throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
        }
        finally
        {
            if (ftpClient != null && ftpClient.Connected)
            {
                ftpClient.Disconnect();
            }
        }
    }
    /// <summary>
    /// Sends a file to the remote server.
    /// </summary>
    /// <param name="psLocalFileName"></param>
    /// <param name="psRemoteFileName"></param>
    public void PutFile(string psLocalFileName, string psRemoteFileName)
    {
        string CURRENT_METHOD = "PutFile";

        try
        {
            // Each upload uses a fresh connection. Only an FtpException from the delete below is
            // ignored; any other error from it aborts the upload.
            ftpClient = new FtpClient();
            ftpClient.PassiveTransfer = false;
            ftpClient.Connect(msFTPSite);
            ftpClient.Login(msUserId, mspassword);
            // The remote file is deleted before the upload; if it does not exist yet the upload
            // still takes place.
            try { ftpClient.DeleteFile(psRemoteFileName); }
            catch (FtpException) { }
            // The file is stored on the server under psRemoteFileName.
            ftpClient.SendFile(psLocalFileName, psRemoteFileName);
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw ex;
        }
        catch (Exception ex)
        {
            throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
        }
        finally
        {
            if (ftpClient != null && ftpClient.Connected)
            {
                ftpClient.Disconnect();
            }
        }
    }
    /// <summary>
    /// Renames a file on the remote server from one filename to another.
    /// </summary>
    /// <param name="psRemoteSourceFileName"></param>
    /// <param name="psRemoteDestFileName"></param>
    public void MoveFile(string psRemoteSourceFileName, string psRemoteDestFileName)
    {
        string CURRENT_METHOD = "MoveFile";

        try
        {
            ftpClient = new FtpClient();
            ftpClient.PassiveTransfer = false;
            ftpClient.Connect(msFTPSite);
            ftpClient.Login(msUserId, mspassword);
            // Both names are remote, so nothing is transferred.
            ftpClient.RenameFile(psRemoteSourceFileName, psRemoteDestFileName);

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw ex;
        }
        catch (Exception ex)
        {
            throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
        }
        finally
        {
            if (ftpClient != null && ftpClient.Connected)
            {
                ftpClient.Disconnect();
            }
        }
    }
    /// <summary>
    /// Executes an FTP server command.
    /// </summary>
    /// <param name="psCommandString"></param>
    public void ExecuteFTPCommand(string psCommandString)
    {
        string CURRENT_METHOD = "ExecuteFTPCommand";

        try
        {
            ftpClient = new FtpClient();
            ftpClient.PassiveTransfer = false;
            ftpClient.Connect(msFTPSite);
            // If Connect returns without a connection, the method returns silently, with no login,
            // no command and no error.
            if (!ftpClient.Connected)
            {
                return;
            }
            ftpClient.Login(msUserId, mspassword);
            // The command string is sent as given after login.
            ftpClient.SendCustomCommand(psCommandString);
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw ex;
        }
        catch (Exception ex)
        {
            throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
        }
        finally
        {
            if (ftpClient != null && ftpClient.Connected)
            {
                ftpClient.Disconnect();
            }
        }
    }

    #region Request State Accessor Methods
    /// <summary>
    /// Plain storage; no method in this class reads or sets miLastState.
    /// </summary>
    public int LastState
    {
        get { return this.miLastState; }
        set { this.miLastState = value; }
    }

    #endregion
}

#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;

#endregion

namespace Tortara.Framework.Forms
{
public class SdiChildForm : Form
{
    /// <summary>
    ///     CLASS_NAME宣言
    /// </summary>
    private string CLASS_NAME = "SdiChildForm";

    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private Container components;

    /// <summary>
    ///     fontDialog1定義
    /// </summary>
    private FontDialog fontDialog1;

    /// <summary>
    ///     isActive定義
    /// </summary>
    private bool isActive = true;

    /// <summary>
    ///     showInHistory定義
    /// </summary>
    private bool showInHistory = true;

    /// <summary>
    ///     SdiChildFormクラスのコンストラクタ
    /// </summary>
    public SdiChildForm()
    {
        InitializeComponent();

        // Windows Forms refuses to add a top-level form to a control collection, so this must be
        // cleared before the form is embedded in its host.
        TopLevel = false;
        Dock = DockStyle.Fill;
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     プロシージャ名 :Display
    ///     引数 :string[]
    ///     処理説明 :Method
    /// </summary>
    /// <param name="arguments">引数</param>
    /// <exception cref="TortaraException"></exception>
    public virtual void Display(params string[] arguments)
    {
        // The base class ignores the arguments; overrides can use them.
        var s_METHOD_NAME = "Display()";
        try
        {
            Show();
        }
        catch (TortaraException e)
        {
            // Existing TortaraExceptions are not wrapped again; each level only adds its class
            // and method to the same call stack.
            e.CallStack.Push(CLASS_NAME, s_METHOD_NAME);
            throw (e);
        }
        catch (SqlException e)
        {
            throw (new TortaraException("", CLASS_NAME, s_METHOD_NAME, e));
        }
        catch (Exception e)
        {
            throw (new TortaraException("", CLASS_NAME, s_METHOD_NAME, e));
        }
    }

    /// <summary>
    ///     プロシージャ名 :RefreshData
    ///     引数 :なし
    ///     処理説明 :Method
    /// </summary>
    public virtual void RefreshData()
    {
    }

    /// <summary>
    ///     履歴表示フラグ
    /// </summary>
    public bool ShowInHistory
    {
        get { return showInHistory; }
        set { showInHistory = value; }
    }

    /// <summary>
    ///     アクティブ状態
    /// </summary>
    public bool IsActive
    {
        get { return isActive; }
        set
        {
            // Visible always follows this flag, so false hides the form without closing or
            // disposing it.
            isActive = value;
            if (isActive)
            {
                Visible = true;
            }
            else
            {
                Visible = false;
            }
        }
    }

    /// <summary>
    ///     SdiParentプロパティ
    /// </summary>
    protected SdiForm SdiParent
    {
        // Assumes this form sits two levels inside an SdiForm; with no parent the access throws,
        // and the cast throws if the grandparent is another type.
        get { return (SdiForm)Parent.Parent; }
    }

    #region Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.fontDialog1 = new System.Windows.Forms.FontDialog();
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.Color.WhiteSmoke;
        this.ClientSize = new System.Drawing.Size(792, 521);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "SdiChildForm";
        this.ShowInTaskbar = false;
        this.Text = "SdiChildForm";
    }

    #endregion
}
}

/*
 * A sign-in screen shown as an SdiChildDoc child, with boxes for remote server, sign-in name and
 * password, a status label and a sign-in button. The constructor only lays out these controls, and
 * no handler is attached to the button in this class.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

namespace Tortara.Framework.Forms
{
    public class LoginForm : Tortara.Framework.Forms.SdiChildDoc
    {
        #region properties
        protected string CLASS_NAME = "LoginForm";
        protected System.Windows.Forms.Label labelFour;
        protected System.Windows.Forms.Label labelUserName;
        protected System.Windows.Forms.Label labelMessage;
        protected System.Windows.Forms.Label labelPassword;
        protected System.Windows.Forms.TextBox ServerName;
        protected System.Windows.Forms.Label Status;
        protected System.Windows.Forms.TextBox UserName;
        protected System.Windows.Forms.Button LoginButton;
        /// <summary>
        /// PasswordChar masks each typed character as '*'.
        /// </summary>
        protected System.Windows.Forms.TextBox Password;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors and destructors

        public LoginForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Project Specific Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates this container, so it stays null unless something
            // else assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The empty override means a refresh request leaves this form unchanged.
        /// </summary>
        public override void RefreshScreen()
        {

        }

        #endregion

        #region (Generated code)
        /// <summary>
        /// Tab indexes 11, 13, 15 and 16 move focus from the server box to the sign-in name, the
        /// password and the button. SuspendLayout defers layout until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServerName = new System.Windows.Forms.TextBox();
            this.Status = new System.Windows.Forms.Label();
            this.labelFour = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.UserName = new System.Windows.Forms.TextBox();
            this.LoginButton = new System.Windows.Forms.Button();
            this.Password = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ServerName
            // 
            this.ServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ServerName.Location = new System.Drawing.Point(233, 191);
            this.ServerName.Name = "ServerName";
            this.ServerName.Size = new System.Drawing.Size(273, 20);
            this.ServerName.TabIndex = 11;
            this.ServerName.Text = "";
            // 
            // Status
            // 
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Status.ForeColor = System.Drawing.Color.Navy;
            this.Status.Location = new System.Drawing.Point(234, 342);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(315, 139);
            this.Status.TabIndex = 17;
            this.Status.Text = "Loading data...";
            // 
            // labelFour
            // 
            this.labelFour.AutoSize = true;
            this.labelFour.BackColor = System.Drawing.Color.Transparent;
            this.labelFour.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFour.Location = new System.Drawing.Point(232, 172);
            this.labelFour.Name = "labelFour";
            this.labelFour.Size = new System.Drawing.Size(81, 14);
            this.labelFour.TabIndex = 10;
            this.labelFour.Text = "Remote server:";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(232, 225);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(74, 14);
            this.labelUserName.TabIndex = 12;
            this.labelUserName.Text = "Sign-in name:";
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.White;
            this.labelMessage.Location = new System.Drawing.Point(232, 139);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(183, 17);
            this.labelMessage.TabIndex = 9;
            this.labelMessage.Text = "Please sign in to access ...";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelPassword.Location = new System.Drawing.Point(232, 278);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(55, 14);
            this.labelPassword.TabIndex = 14;
            this.labelPassword.Text = "&Password:";
            // 
            // UserName
            // 
            this.UserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserName.Location = new System.Drawing.Point(233, 245);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(273, 20);
            this.UserName.TabIndex = 13;
            this.UserName.Text = "";
            // 
            // LoginButton
            // 
            this.LoginButton.BackColor = System.Drawing.Color.Transparent;
            this.LoginButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LoginButton.Location = new System.Drawing.Point(430, 295);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new System.Drawing.Size(75, 22);
            this.LoginButton.TabIndex = 16;
            this.LoginButton.Text = "&Sign In";
            // 
            // Password
            // 
            this.Password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Password.Location = new System.Drawing.Point(233, 296);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(189, 20);
            this.Password.TabIndex = 15;
            this.Password.Text = "";
            // 
            // LoginForm
            // 
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(733, 516);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ServerName,
                                                                          this.Status,
                                                                          this.labelFour,
                                                                          this.labelUserName,
                                                                          this.labelMessage,
                                                                          this.labelPassword,
                                                                          this.UserName,
                                                                          this.LoginButton,
                                                                          this.Password});
            this.Name = "LoginForm";
            this.Text = "LoginForm";
            this.ResumeLayout(false);

        }
        #endregion


    }
}

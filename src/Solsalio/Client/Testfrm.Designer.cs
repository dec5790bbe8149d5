namespace Solsalio.Client
{
    partial class TestFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nJanusCalendar1 = new Tortara.Framework.Controls.NJanusCalendar();
            this.nButton1 = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // nJanusCalendar1
            // 
            this.nJanusCalendar1.AssociatedLabel = null;
            this.nJanusCalendar1.BindableValue = new System.DateTime(2021, 5, 19, 0, 0, 0, 0);
            // 
            // 
            // 
            this.nJanusCalendar1.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.nJanusCalendar1.DropDownCalendar.Name = "";
            this.nJanusCalendar1.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.nJanusCalendar1.DropDownCalendar.TabIndex = 0;
            this.nJanusCalendar1.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.nJanusCalendar1.IsDirty = false;
            this.nJanusCalendar1.Location = new System.Drawing.Point(12, 24);
            this.nJanusCalendar1.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.nJanusCalendar1.Name = "nJanusCalendar1";
            this.nJanusCalendar1.Nullable = true;
            this.nJanusCalendar1.Required = false;
            this.nJanusCalendar1.Size = new System.Drawing.Size(84, 20);
            this.nJanusCalendar1.TabIndex = 0;
            // 
            // nButton1
            // 
            this.nButton1.AssociatedLabel = null;
            this.nButton1.AssociatedMenuName = null;
            this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.nButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton1.Location = new System.Drawing.Point(102, 24);
            this.nButton1.Name = "nButton1";
            this.nButton1.Required = false;
            this.nButton1.Size = new System.Drawing.Size(75, 23);
            this.nButton1.TabIndex = 1;
            this.nButton1.Text = "Close";
            this.nButton1.UseVisualStyleBackColor = true;
            this.nButton1.Click += new System.EventHandler(this.nButton1_Click);
            // 
            // TestFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 69);
            this.Controls.Add(this.nButton1);
            this.Controls.Add(this.nJanusCalendar1);
            this.Name = "TestFrm";
            this.Text = "TestFrm";
            this.ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NJanusCalendar nJanusCalendar1;
        private Tortara.Framework.Controls.NButton nButton1;
    }
}

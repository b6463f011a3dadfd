namespace EvreMex.Plugin.UploadBlog
{
    using System.Windows.Forms;

    partial class BlogForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlogForm));
            this.lblTarget = new System.Windows.Forms.Label();
            this.grpConfig = new System.Windows.Forms.GroupBox();
            this.txtPswd = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPswd = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtMaxWidth = new System.Windows.Forms.TextBox();
            this.txtBlogID = new System.Windows.Forms.TextBox();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.chkPostPicture = new System.Windows.Forms.CheckBox();
            this.chkPresentTime = new System.Windows.Forms.CheckBox();
            this.chkPostDate = new System.Windows.Forms.CheckBox();
            this.chkSavePswd = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblBlogID = new System.Windows.Forms.Label();
            this.lblHost = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPost = new System.Windows.Forms.Button();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.grpConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTarget
            // 
            resources.ApplyResources(this.lblTarget, "lblTarget");
            this.lblTarget.Name = "lblTarget";
            // 
            // grpConfig
            // 
            this.grpConfig.Controls.Add(this.txtPswd);
            this.grpConfig.Controls.Add(this.txtUser);
            this.grpConfig.Controls.Add(this.lblPswd);
            this.grpConfig.Controls.Add(this.lblUser);
            this.grpConfig.Controls.Add(this.txtMaxWidth);
            this.grpConfig.Controls.Add(this.txtBlogID);
            this.grpConfig.Controls.Add(this.txtHost);
            this.grpConfig.Controls.Add(this.btnRemove);
            this.grpConfig.Controls.Add(this.btnApply);
            this.grpConfig.Controls.Add(this.chkPostPicture);
            this.grpConfig.Controls.Add(this.chkPresentTime);
            this.grpConfig.Controls.Add(this.chkPostDate);
            this.grpConfig.Controls.Add(this.chkSavePswd);
            this.grpConfig.Controls.Add(this.label1);
            this.grpConfig.Controls.Add(this.lblBlogID);
            this.grpConfig.Controls.Add(this.lblHost);
            resources.ApplyResources(this.grpConfig, "grpConfig");
            this.grpConfig.Name = "grpConfig";
            this.grpConfig.TabStop = false;
            // 
            // txtPswd
            // 
            resources.ApplyResources(this.txtPswd, "txtPswd");
            this.txtPswd.Name = "txtPswd";
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            // 
            // lblPswd
            // 
            resources.ApplyResources(this.lblPswd, "lblPswd");
            this.lblPswd.Name = "lblPswd";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            // 
            // txtMaxWidth
            // 
            resources.ApplyResources(this.txtMaxWidth, "txtMaxWidth");
            this.txtMaxWidth.Name = "txtMaxWidth";
            // 
            // txtBlogID
            // 
            resources.ApplyResources(this.txtBlogID, "txtBlogID");
            this.txtBlogID.Name = "txtBlogID";
            // 
            // txtHost
            // 
            resources.ApplyResources(this.txtHost, "txtHost");
            this.txtHost.Name = "txtHost";
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // chkPostPicture
            // 
            resources.ApplyResources(this.chkPostPicture, "chkPostPicture");
            this.chkPostPicture.Checked = true;
            this.chkPostPicture.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPostPicture.Name = "chkPostPicture";
            this.chkPostPicture.UseVisualStyleBackColor = true;
            // 
            // chkPresentTime
            // 
            resources.ApplyResources(this.chkPresentTime, "chkPresentTime");
            this.chkPresentTime.Name = "chkPresentTime";
            this.chkPresentTime.UseVisualStyleBackColor = true;
            // 
            // chkPostDate
            // 
            resources.ApplyResources(this.chkPostDate, "chkPostDate");
            this.chkPostDate.Name = "chkPostDate";
            this.chkPostDate.UseVisualStyleBackColor = true;
            // 
            // chkSavePswd
            // 
            resources.ApplyResources(this.chkSavePswd, "chkSavePswd");
            this.chkSavePswd.Name = "chkSavePswd";
            this.chkSavePswd.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblBlogID
            // 
            resources.ApplyResources(this.lblBlogID, "lblBlogID");
            this.lblBlogID.Name = "lblBlogID";
            // 
            // lblHost
            // 
            resources.ApplyResources(this.lblHost, "lblHost");
            this.lblHost.Name = "lblHost";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPost
            // 
            resources.ApplyResources(this.btnPost, "btnPost");
            this.btnPost.Name = "btnPost";
            this.btnPost.UseVisualStyleBackColor = true;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // cmbTarget
            // 
            this.cmbTarget.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTarget, "cmbTarget");
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.SelectedIndexChanged += new System.EventHandler(this.cmbTarget_SelectedIndexChanged);
            // 
            // BlogForm
            // 
            this.AcceptButton = this.btnPost;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cmbTarget);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPost);
            this.Controls.Add(this.grpConfig);
            this.Controls.Add(this.lblTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BlogForm";
            this.ShowInTaskbar = false;
            this.grpConfig.ResumeLayout(false);
            this.grpConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Label lblTarget;
        private GroupBox grpConfig;
        private Label lblBlogID;
        private Label lblHost;
        private TextBox txtBlogID;
        private TextBox txtHost;
        private Button btnRemove;
        private Button btnApply;
        private CheckBox chkPostPicture;
        private CheckBox chkPostDate;
        private CheckBox chkSavePswd;
        private Button btnCancel;
        private Button btnPost;
        private ComboBox cmbTarget;
        private TextBox txtMaxWidth;
        private Label label1;
        private TextBox txtPswd;
        private TextBox txtUser;
        private Label lblPswd;
        private Label lblUser;
        private CheckBox chkPresentTime;
    }
}

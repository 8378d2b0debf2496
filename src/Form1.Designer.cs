namespace Upload
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.txtLoginPassword = new System.Windows.Forms.TextBox();
            this.txtLoginUsername = new System.Windows.Forms.TextBox();
            this.lblLoginPassword = new System.Windows.Forms.Label();
            this.lblLoginUsername = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblLoggedIn = new System.Windows.Forms.Label();
            this.pnlLoggedin = new System.Windows.Forms.Panel();
            this.txtDeadline = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.btnLoggedInTarget2 = new System.Windows.Forms.Button();
            this.txtLoggedInTarget2 = new System.Windows.Forms.TextBox();
            this.btnLoggedInUpload = new System.Windows.Forms.Button();
            this.btnLoggedInTarget = new System.Windows.Forms.Button();
            this.txtLoggedInTarget = new System.Windows.Forms.TextBox();
            this.lblLoggedInTargetFolder = new System.Windows.Forms.Label();
            this.btnLoggedInSourceSelect = new System.Windows.Forms.Button();
            this.txtLoggedInSource = new System.Windows.Forms.TextBox();
            this.lblLoggedInSource = new System.Windows.Forms.Label();
            this.fbdSource = new System.Windows.Forms.FolderBrowserDialog();
            this.fbdTarget = new System.Windows.Forms.FolderBrowserDialog();
            this.btnLogout = new System.Windows.Forms.Button();
            this.fbdTarget2 = new System.Windows.Forms.FolderBrowserDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblStop = new System.Windows.Forms.Label();
            this.pnlLogin.SuspendLayout();
            this.pnlLoggedin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlLogin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLogin.Controls.Add(this.btnLogin);
            this.pnlLogin.Controls.Add(this.txtLoginPassword);
            this.pnlLogin.Controls.Add(this.txtLoginUsername);
            this.pnlLogin.Controls.Add(this.lblLoginPassword);
            this.pnlLogin.Controls.Add(this.lblLoginUsername);
            this.pnlLogin.Controls.Add(this.lblLogin);
            this.pnlLogin.Location = new System.Drawing.Point(165, 106);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(280, 177);
            this.pnlLogin.TabIndex = 0;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(89, 135);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(107, 23);
            this.btnLogin.TabIndex = 5;
            this.btnLogin.Text = "Log In";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.Location = new System.Drawing.Point(114, 97);
            this.txtLoginPassword.Name = "txtLoginPassword";
            this.txtLoginPassword.PasswordChar = '*';
            this.txtLoginPassword.Size = new System.Drawing.Size(125, 20);
            this.txtLoginPassword.TabIndex = 4;
            // 
            // txtLoginUsername
            // 
            this.txtLoginUsername.Location = new System.Drawing.Point(114, 61);
            this.txtLoginUsername.Name = "txtLoginUsername";
            this.txtLoginUsername.Size = new System.Drawing.Size(125, 20);
            this.txtLoginUsername.TabIndex = 3;
            // 
            // lblLoginPassword
            // 
            this.lblLoginPassword.AutoSize = true;
            this.lblLoginPassword.Location = new System.Drawing.Point(40, 100);
            this.lblLoginPassword.Name = "lblLoginPassword";
            this.lblLoginPassword.Size = new System.Drawing.Size(56, 13);
            this.lblLoginPassword.TabIndex = 2;
            this.lblLoginPassword.Text = "Password:";
            // 
            // lblLoginUsername
            // 
            this.lblLoginUsername.AutoSize = true;
            this.lblLoginUsername.Location = new System.Drawing.Point(40, 64);
            this.lblLoginUsername.Name = "lblLoginUsername";
            this.lblLoginUsername.Size = new System.Drawing.Size(58, 13);
            this.lblLoginUsername.TabIndex = 1;
            this.lblLoginUsername.Text = "Username:";
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogin.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblLogin.Location = new System.Drawing.Point(85, 22);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(111, 20);
            this.lblLogin.TabIndex = 0;
            this.lblLogin.Text = "Please Log In";
            // 
            // lblLoggedIn
            // 
            this.lblLoggedIn.AutoSize = true;
            this.lblLoggedIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoggedIn.ForeColor = System.Drawing.Color.Tomato;
            this.lblLoggedIn.Location = new System.Drawing.Point(206, 26);
            this.lblLoggedIn.Name = "lblLoggedIn";
            this.lblLoggedIn.Size = new System.Drawing.Size(0, 20);
            this.lblLoggedIn.TabIndex = 1;
            // 
            // pnlLoggedin
            // 
            this.pnlLoggedin.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlLoggedin.Controls.Add(this.txtDeadline);
            this.pnlLoggedin.Controls.Add(this.label2);
            this.pnlLoggedin.Controls.Add(this.label1);
            this.pnlLoggedin.Controls.Add(this.pbStatus);
            this.pnlLoggedin.Controls.Add(this.btnLoggedInTarget2);
            this.pnlLoggedin.Controls.Add(this.txtLoggedInTarget2);
            this.pnlLoggedin.Controls.Add(this.btnLoggedInUpload);
            this.pnlLoggedin.Controls.Add(this.btnLoggedInTarget);
            this.pnlLoggedin.Controls.Add(this.txtLoggedInTarget);
            this.pnlLoggedin.Controls.Add(this.lblLoggedInTargetFolder);
            this.pnlLoggedin.Controls.Add(this.btnLoggedInSourceSelect);
            this.pnlLoggedin.Controls.Add(this.txtLoggedInSource);
            this.pnlLoggedin.Controls.Add(this.lblLoggedInSource);
            this.pnlLoggedin.Location = new System.Drawing.Point(12, 74);
            this.pnlLoggedin.Name = "pnlLoggedin";
            this.pnlLoggedin.Size = new System.Drawing.Size(588, 306);
            this.pnlLoggedin.TabIndex = 2;
            this.pnlLoggedin.Visible = false;
            // 
            // txtDeadline
            // 
            this.txtDeadline.Location = new System.Drawing.Point(453, 19);
            this.txtDeadline.Name = "txtDeadline";
            this.txtDeadline.Size = new System.Drawing.Size(105, 20);
            this.txtDeadline.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Deadline (yyyy-mm-dd):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(79, 265);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Uploading files:";
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(198, 260);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(184, 23);
            this.pbStatus.TabIndex = 0;
            // 
            // btnLoggedInTarget2
            // 
            this.btnLoggedInTarget2.Location = new System.Drawing.Point(453, 201);
            this.btnLoggedInTarget2.Name = "btnLoggedInTarget2";
            this.btnLoggedInTarget2.Size = new System.Drawing.Size(105, 23);
            this.btnLoggedInTarget2.TabIndex = 8;
            this.btnLoggedInTarget2.Text = "Select folder ...";
            this.btnLoggedInTarget2.UseVisualStyleBackColor = true;
            this.btnLoggedInTarget2.Click += new System.EventHandler(this.btnLoggedInTarget2_Click);
            // 
            // txtLoggedInTarget2
            // 
            this.txtLoggedInTarget2.Location = new System.Drawing.Point(33, 203);
            this.txtLoggedInTarget2.Name = "txtLoggedInTarget2";
            this.txtLoggedInTarget2.Size = new System.Drawing.Size(395, 20);
            this.txtLoggedInTarget2.TabIndex = 7;
            // 
            // btnLoggedInUpload
            // 
            this.btnLoggedInUpload.BackColor = System.Drawing.SystemColors.Menu;
            this.btnLoggedInUpload.Location = new System.Drawing.Point(453, 260);
            this.btnLoggedInUpload.Name = "btnLoggedInUpload";
            this.btnLoggedInUpload.Size = new System.Drawing.Size(105, 23);
            this.btnLoggedInUpload.TabIndex = 6;
            this.btnLoggedInUpload.Text = "Upload Files";
            this.btnLoggedInUpload.UseVisualStyleBackColor = false;
            this.btnLoggedInUpload.Click += new System.EventHandler(this.btnLoggedInUpload_Click);
            // 
            // btnLoggedInTarget
            // 
            this.btnLoggedInTarget.Location = new System.Drawing.Point(453, 169);
            this.btnLoggedInTarget.Name = "btnLoggedInTarget";
            this.btnLoggedInTarget.Size = new System.Drawing.Size(105, 23);
            this.btnLoggedInTarget.TabIndex = 5;
            this.btnLoggedInTarget.Text = "Select folder ...";
            this.btnLoggedInTarget.UseVisualStyleBackColor = true;
            this.btnLoggedInTarget.Click += new System.EventHandler(this.btnLoggedInTarget_Click);
            // 
            // txtLoggedInTarget
            // 
            this.txtLoggedInTarget.Location = new System.Drawing.Point(33, 171);
            this.txtLoggedInTarget.Name = "txtLoggedInTarget";
            this.txtLoggedInTarget.Size = new System.Drawing.Size(395, 20);
            this.txtLoggedInTarget.TabIndex = 4;
            // 
            // lblLoggedInTargetFolder
            // 
            this.lblLoggedInTargetFolder.AutoSize = true;
            this.lblLoggedInTargetFolder.Location = new System.Drawing.Point(33, 134);
            this.lblLoggedInTargetFolder.Name = "lblLoggedInTargetFolder";
            this.lblLoggedInTargetFolder.Size = new System.Drawing.Size(322, 13);
            this.lblLoggedInTargetFolder.TabIndex = 3;
            this.lblLoggedInTargetFolder.Text = "Select the folder where you want to move the file on you harddrive:";
            // 
            // btnLoggedInSourceSelect
            // 
            this.btnLoggedInSourceSelect.Location = new System.Drawing.Point(453, 82);
            this.btnLoggedInSourceSelect.Name = "btnLoggedInSourceSelect";
            this.btnLoggedInSourceSelect.Size = new System.Drawing.Size(105, 23);
            this.btnLoggedInSourceSelect.TabIndex = 2;
            this.btnLoggedInSourceSelect.Text = "Select folder ...";
            this.btnLoggedInSourceSelect.UseVisualStyleBackColor = true;
            this.btnLoggedInSourceSelect.Click += new System.EventHandler(this.btnLoggedInSourceSelect_Click);
            // 
            // txtLoggedInSource
            // 
            this.txtLoggedInSource.Location = new System.Drawing.Point(33, 84);
            this.txtLoggedInSource.Name = "txtLoggedInSource";
            this.txtLoggedInSource.Size = new System.Drawing.Size(395, 20);
            this.txtLoggedInSource.TabIndex = 1;
            // 
            // lblLoggedInSource
            // 
            this.lblLoggedInSource.AutoSize = true;
            this.lblLoggedInSource.Location = new System.Drawing.Point(30, 47);
            this.lblLoggedInSource.Name = "lblLoggedInSource";
            this.lblLoggedInSource.Size = new System.Drawing.Size(167, 13);
            this.lblLoggedInSource.TabIndex = 0;
            this.lblLoggedInSource.Text = "Select the batch folder for upload:";
            // 
            // btnLogout
            // 
            this.btnLogout.BackColor = System.Drawing.SystemColors.Menu;
            this.btnLogout.Location = new System.Drawing.Point(465, 23);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(105, 23);
            this.btnLogout.TabIndex = 3;
            this.btnLogout.Text = "Logout";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Visible = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Upload.Properties.Resources.logo;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(177, 50);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStop.ForeColor = System.Drawing.Color.Red;
            this.lblStop.Location = new System.Drawing.Point(406, 42);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(0, 20);
            this.lblStop.TabIndex = 14;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(612, 395);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.pnlLoggedin);
            this.Controls.Add(this.lblLoggedIn);
            this.Controls.Add(this.pnlLogin);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Document Portal: Upload Files";
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlLoggedin.ResumeLayout(false);
            this.pnlLoggedin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion







    }
}

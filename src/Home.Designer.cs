namespace RALVOTRO
{
    partial class Home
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
            this.feedLabel = new System.Windows.Forms.Label();
            this.feedComboBox = new System.Windows.Forms.ComboBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.reportLabel = new System.Windows.Forms.Label();
            this.reportTextBox = new System.Windows.Forms.TextBox();
            this.crossListLabel = new System.Windows.Forms.Label();
            this.crossListTextBox = new System.Windows.Forms.TextBox();
            this.oldReportLabel = new System.Windows.Forms.Label();
            this.oldReportTextBox = new System.Windows.Forms.TextBox();
            this.usersOrCoursesLabel = new System.Windows.Forms.Label();
            this.usersOrCoursesTextBox = new System.Windows.Forms.TextBox();
            this.enrollmentsLabel = new System.Windows.Forms.Label();
            this.enrollmentsTextBox = new System.Windows.Forms.TextBox();
            this.generateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // feedLabel
            // 
            this.feedLabel.AutoSize = true;
            this.feedLabel.Location = new System.Drawing.Point(12, 18);
            this.feedLabel.Name = "feedLabel";
            this.feedLabel.Size = new System.Drawing.Size(130, 13);
            this.feedLabel.TabIndex = 0;
            this.feedLabel.Text = "Feed";
            // 
            // feedComboBox
            // 
            this.feedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.feedComboBox.FormattingEnabled = true;
            this.feedComboBox.Items.AddRange(new object[] {
            "Courses",
            "Faculty",
            "Students",
            "Non-academic faculty",
            "Non-academic students",
            "Incomplete"});
            this.feedComboBox.Location = new System.Drawing.Point(150, 15);
            this.feedComboBox.Name = "feedComboBox";
            this.feedComboBox.Size = new System.Drawing.Size(400, 20);
            this.feedComboBox.TabIndex = 1;
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new System.Drawing.Point(12, 48);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(130, 13);
            this.keyLabel.TabIndex = 2;
            this.keyLabel.Text = "Data source key";
            // 
            // keyTextBox
            // 
            this.keyTextBox.Location = new System.Drawing.Point(150, 45);
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(400, 20);
            this.keyTextBox.TabIndex = 3;
            // 
            // reportLabel
            // 
            this.reportLabel.AutoSize = true;
            this.reportLabel.Location = new System.Drawing.Point(12, 78);
            this.reportLabel.Name = "reportLabel";
            this.reportLabel.Size = new System.Drawing.Size(130, 13);
            this.reportLabel.TabIndex = 4;
            this.reportLabel.Text = "Report";
            // 
            // reportTextBox
            // 
            this.reportTextBox.Location = new System.Drawing.Point(150, 75);
            this.reportTextBox.Name = "reportTextBox";
            this.reportTextBox.Size = new System.Drawing.Size(400, 20);
            this.reportTextBox.TabIndex = 5;
            // 
            // crossListLabel
            // 
            this.crossListLabel.AutoSize = true;
            this.crossListLabel.Location = new System.Drawing.Point(12, 108);
            this.crossListLabel.Name = "crossListLabel";
            this.crossListLabel.Size = new System.Drawing.Size(130, 13);
            this.crossListLabel.TabIndex = 6;
            this.crossListLabel.Text = "Cross-list file";
            // 
            // crossListTextBox
            // 
            this.crossListTextBox.Location = new System.Drawing.Point(150, 105);
            this.crossListTextBox.Name = "crossListTextBox";
            this.crossListTextBox.Size = new System.Drawing.Size(400, 20);
            this.crossListTextBox.TabIndex = 7;
            // 
            // oldReportLabel
            // 
            this.oldReportLabel.AutoSize = true;
            this.oldReportLabel.Location = new System.Drawing.Point(12, 138);
            this.oldReportLabel.Name = "oldReportLabel";
            this.oldReportLabel.Size = new System.Drawing.Size(130, 13);
            this.oldReportLabel.TabIndex = 8;
            this.oldReportLabel.Text = "Old report";
            // 
            // oldReportTextBox
            // 
            this.oldReportTextBox.Location = new System.Drawing.Point(150, 135);
            this.oldReportTextBox.Name = "oldReportTextBox";
            this.oldReportTextBox.Size = new System.Drawing.Size(400, 20);
            this.oldReportTextBox.TabIndex = 9;
            // 
            // usersOrCoursesLabel
            // 
            this.usersOrCoursesLabel.AutoSize = true;
            this.usersOrCoursesLabel.Location = new System.Drawing.Point(12, 168);
            this.usersOrCoursesLabel.Name = "usersOrCoursesLabel";
            this.usersOrCoursesLabel.Size = new System.Drawing.Size(130, 13);
            this.usersOrCoursesLabel.TabIndex = 10;
            this.usersOrCoursesLabel.Text = "Users / courses file";
            // 
            // usersOrCoursesTextBox
            // 
            this.usersOrCoursesTextBox.Location = new System.Drawing.Point(150, 165);
            this.usersOrCoursesTextBox.Name = "usersOrCoursesTextBox";
            this.usersOrCoursesTextBox.Size = new System.Drawing.Size(400, 20);
            this.usersOrCoursesTextBox.TabIndex = 11;
            // 
            // enrollmentsLabel
            // 
            this.enrollmentsLabel.AutoSize = true;
            this.enrollmentsLabel.Location = new System.Drawing.Point(12, 198);
            this.enrollmentsLabel.Name = "enrollmentsLabel";
            this.enrollmentsLabel.Size = new System.Drawing.Size(130, 13);
            this.enrollmentsLabel.TabIndex = 12;
            this.enrollmentsLabel.Text = "Enrollments file";
            // 
            // enrollmentsTextBox
            // 
            this.enrollmentsTextBox.Location = new System.Drawing.Point(150, 195);
            this.enrollmentsTextBox.Name = "enrollmentsTextBox";
            this.enrollmentsTextBox.Size = new System.Drawing.Size(400, 20);
            this.enrollmentsTextBox.TabIndex = 13;
            // 
            // generateButton
            // 
            this.generateButton.Location = new System.Drawing.Point(475, 225);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(75, 23);
            this.generateButton.TabIndex = 14;
            this.generateButton.Text = "Generate";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 263);
            this.Controls.Add(this.generateButton);
            this.Controls.Add(this.enrollmentsTextBox);
            this.Controls.Add(this.enrollmentsLabel);
            this.Controls.Add(this.usersOrCoursesTextBox);
            this.Controls.Add(this.usersOrCoursesLabel);
            this.Controls.Add(this.oldReportTextBox);
            this.Controls.Add(this.oldReportLabel);
            this.Controls.Add(this.crossListTextBox);
            this.Controls.Add(this.crossListLabel);
            this.Controls.Add(this.reportTextBox);
            this.Controls.Add(this.reportLabel);
            this.Controls.Add(this.keyTextBox);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.feedComboBox);
            this.Controls.Add(this.feedLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Home";
            this.Text = "Feeds";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label feedLabel;
        private System.Windows.Forms.ComboBox feedComboBox;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.TextBox keyTextBox;
        private System.Windows.Forms.Label reportLabel;
        private System.Windows.Forms.TextBox reportTextBox;
        private System.Windows.Forms.Label crossListLabel;
        private System.Windows.Forms.TextBox crossListTextBox;
        private System.Windows.Forms.Label oldReportLabel;
        private System.Windows.Forms.TextBox oldReportTextBox;
        private System.Windows.Forms.Label usersOrCoursesLabel;
        private System.Windows.Forms.TextBox usersOrCoursesTextBox;
        private System.Windows.Forms.Label enrollmentsLabel;
        private System.Windows.Forms.TextBox enrollmentsTextBox;
        private System.Windows.Forms.Button generateButton;
    }
}

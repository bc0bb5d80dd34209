namespace iDProxUSB
{
    partial class iDProxUSB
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iDProxUSB));
            this.groupBoxConfigure = new System.Windows.Forms.GroupBox();
            this.labelShiftArea = new System.Windows.Forms.Label();
            this.comboBoxShiftArea = new System.Windows.Forms.ComboBox();
            this.readConfigButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxOutputFormat = new System.Windows.Forms.ComboBox();
            this.configureButton = new System.Windows.Forms.Button();
            this.checkEnter = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxReadFormat = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.updateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxFirmwareUpdate = new System.Windows.Forms.GroupBox();
            this.buttonFirmwareUpdate = new System.Windows.Forms.Button();
            this.groupBoxConfigure.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxFirmwareUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConfigure
            // 
            this.groupBoxConfigure.Controls.Add(this.labelShiftArea);
            this.groupBoxConfigure.Controls.Add(this.comboBoxShiftArea);
            this.groupBoxConfigure.Controls.Add(this.readConfigButton);
            this.groupBoxConfigure.Controls.Add(this.label2);
            this.groupBoxConfigure.Controls.Add(this.comboBoxOutputFormat);
            this.groupBoxConfigure.Controls.Add(this.configureButton);
            this.groupBoxConfigure.Controls.Add(this.checkEnter);
            this.groupBoxConfigure.Controls.Add(this.label1);
            this.groupBoxConfigure.Controls.Add(this.comboBoxReadFormat);
            this.groupBoxConfigure.Location = new System.Drawing.Point(12, 9);
            this.groupBoxConfigure.Name = "groupBoxConfigure";
            this.groupBoxConfigure.Size = new System.Drawing.Size(328, 242);
            this.groupBoxConfigure.TabIndex = 0;
            this.groupBoxConfigure.TabStop = false;
            this.groupBoxConfigure.Text = "Configurar leitor";
            // 
            // labelShiftArea
            // 
            this.labelShiftArea.AutoSize = true;
            this.labelShiftArea.Location = new System.Drawing.Point(20, 128);
            this.labelShiftArea.Name = "labelShiftArea";
            this.labelShiftArea.Size = new System.Drawing.Size(129, 13);
            this.labelShiftArea.TabIndex = 8;
            this.labelShiftArea.Text = "Deslocar código de área: ";
            // 
            // comboBoxShiftArea
            // 
            this.comboBoxShiftArea.FormattingEnabled = true;
            this.comboBoxShiftArea.Location = new System.Drawing.Point(156, 125);
            this.comboBoxShiftArea.Name = "comboBoxShiftArea";
            this.comboBoxShiftArea.Size = new System.Drawing.Size(121, 21);
            this.comboBoxShiftArea.TabIndex = 7;
            // 
            // readConfigButton
            // 
            this.readConfigButton.Location = new System.Drawing.Point(56, 202);
            this.readConfigButton.Name = "readConfigButton";
            this.readConfigButton.Size = new System.Drawing.Size(111, 23);
            this.readConfigButton.TabIndex = 6;
            this.readConfigButton.Text = "Ler configurações";
            this.readConfigButton.UseVisualStyleBackColor = true;
            this.readConfigButton.Click += new System.EventHandler(this.readConfigsButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Formato de saída: ";
            // 
            // comboBoxOutputFormat
            // 
            this.comboBoxOutputFormat.FormattingEnabled = true;
            this.comboBoxOutputFormat.Location = new System.Drawing.Point(156, 83);
            this.comboBoxOutputFormat.Name = "comboBoxOutputFormat";
            this.comboBoxOutputFormat.Size = new System.Drawing.Size(121, 21);
            this.comboBoxOutputFormat.TabIndex = 4;
            // 
            // configureButton
            // 
            this.configureButton.Location = new System.Drawing.Point(202, 202);
            this.configureButton.Name = "configureButton";
            this.configureButton.Size = new System.Drawing.Size(75, 23);
            this.configureButton.TabIndex = 3;
            this.configureButton.Text = "Configurar";
            this.configureButton.UseVisualStyleBackColor = true;
            this.configureButton.Click += new System.EventHandler(this.configureButton_Click);
            // 
            // checkEnter
            // 
            this.checkEnter.AutoSize = true;
            this.checkEnter.Location = new System.Drawing.Point(56, 163);
            this.checkEnter.Name = "checkEnter";
            this.checkEnter.Size = new System.Drawing.Size(231, 17);
            this.checkEnter.TabIndex = 2;
            this.checkEnter.Text = "Terminar número do cartão com nova linha ";
            this.checkEnter.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Formato de leitura: ";
            // 
            // comboBoxReadFormat
            // 
            this.comboBoxReadFormat.FormattingEnabled = true;
            this.comboBoxReadFormat.Location = new System.Drawing.Point(156, 42);
            this.comboBoxReadFormat.Name = "comboBoxReadFormat";
            this.comboBoxReadFormat.Size = new System.Drawing.Size(121, 21);
            this.comboBoxReadFormat.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 334);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(352, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(118, 17);
            this.statusLabel.Text = "toolStripStatusLabel1";
            // 
            // updateFileDialog
            // 
            this.updateFileDialog.FileName = "updateFileDialog";
            // 
            // groupBoxFirmwareUpdate
            // 
            this.groupBoxFirmwareUpdate.Controls.Add(this.buttonFirmwareUpdate);
            this.groupBoxFirmwareUpdate.Location = new System.Drawing.Point(13, 262);
            this.groupBoxFirmwareUpdate.Name = "groupBoxFirmwareUpdate";
            this.groupBoxFirmwareUpdate.Size = new System.Drawing.Size(327, 56);
            this.groupBoxFirmwareUpdate.TabIndex = 2;
            this.groupBoxFirmwareUpdate.TabStop = false;
            this.groupBoxFirmwareUpdate.Text = "Atualizar";
            // 
            // buttonFirmwareUpdate
            // 
            this.buttonFirmwareUpdate.Location = new System.Drawing.Point(82, 19);
            this.buttonFirmwareUpdate.Name = "buttonFirmwareUpdate";
            this.buttonFirmwareUpdate.Size = new System.Drawing.Size(155, 23);
            this.buttonFirmwareUpdate.TabIndex = 9;
            this.buttonFirmwareUpdate.Text = "Atualizar Firmware";
            this.buttonFirmwareUpdate.UseVisualStyleBackColor = true;
            this.buttonFirmwareUpdate.Click += new System.EventHandler(this.buttonFirmwareUpdate_Click);
            // 
            // iDProxUSB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 356);
            this.Controls.Add(this.groupBoxFirmwareUpdate);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBoxConfigure);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "iDProxUSB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iDProxUSB";
            this.Load += new System.EventHandler(this.iDProxUSB_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.iDProxUSB_FormClosed);
            this.groupBoxConfigure.ResumeLayout(false);
            this.groupBoxConfigure.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxFirmwareUpdate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxConfigure;
        private System.Windows.Forms.Button configureButton;
        private System.Windows.Forms.CheckBox checkEnter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxReadFormat;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxOutputFormat;
        private System.Windows.Forms.Button readConfigButton;
        private System.Windows.Forms.Label labelShiftArea;
        private System.Windows.Forms.ComboBox comboBoxShiftArea;
        private System.Windows.Forms.OpenFileDialog updateFileDialog;
        private System.Windows.Forms.GroupBox groupBoxFirmwareUpdate;
        private System.Windows.Forms.Button buttonFirmwareUpdate;
    }
}

namespace AudioDiodeConfigApp.Views
{
    partial class CtrlAudioDioide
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.textBoxFirmware = new System.Windows.Forms.TextBox();
            this.labelInputInterface = new System.Windows.Forms.Label();
            this.textBoxInputInterface = new System.Windows.Forms.TextBox();
            this.checkBoxMicSupport = new System.Windows.Forms.CheckBox();
            this.checkBoxAudioAlwaysOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxSAO = new System.Windows.Forms.CheckBox();
            this.groupBoxAudio = new System.Windows.Forms.GroupBox();
            this.labelT = new System.Windows.Forms.Label();
            this.numericUpDownT = new System.Windows.Forms.NumericUpDown();
            this.labelQt = new System.Windows.Forms.Label();
            this.numericUpDownQt = new System.Windows.Forms.NumericUpDown();
            this.labelWt = new System.Windows.Forms.Label();
            this.numericUpDownWt = new System.Windows.Forms.NumericUpDown();
            this.labelN = new System.Windows.Forms.Label();
            this.numericUpDownN = new System.Windows.Forms.NumericUpDown();
            this.labelMST = new System.Windows.Forms.Label();
            this.comboBoxMST = new System.Windows.Forms.ComboBox();
            this.checkBoxM2S = new System.Windows.Forms.CheckBox();
            this.checkBoxSRF = new System.Windows.Forms.CheckBox();
            this.checkBoxOpModeNormal = new System.Windows.Forms.CheckBox();
            this.groupBoxMic = new System.Windows.Forms.GroupBox();
            this.labelT1 = new System.Windows.Forms.Label();
            this.numericUpDownT1 = new System.Windows.Forms.NumericUpDown();
            this.labelQt1 = new System.Windows.Forms.Label();
            this.numericUpDownQt1 = new System.Windows.Forms.NumericUpDown();
            this.labelWt1 = new System.Windows.Forms.Label();
            this.numericUpDownWt1 = new System.Windows.Forms.NumericUpDown();
            this.labelN1 = new System.Windows.Forms.Label();
            this.numericUpDownN1 = new System.Windows.Forms.NumericUpDown();
            this.groupBoxVolume = new System.Windows.Forms.GroupBox();
            this.labelSST = new System.Windows.Forms.Label();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.numericUpDownVolume = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxAudio.SuspendLayout();
            this.groupBoxMic.SuspendLayout();
            this.groupBoxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.checkBoxSAO);
            this.groupBoxSettings.Controls.Add(this.checkBoxAudioAlwaysOpen);
            this.groupBoxSettings.Controls.Add(this.checkBoxMicSupport);
            this.groupBoxSettings.Controls.Add(this.textBoxInputInterface);
            this.groupBoxSettings.Controls.Add(this.labelInputInterface);
            this.groupBoxSettings.Controls.Add(this.textBoxFirmware);
            this.groupBoxSettings.Controls.Add(this.labelFirmware);
            this.groupBoxSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSettings.Size = new System.Drawing.Size(630, 122);
            this.groupBoxSettings.TabIndex = 0;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            this.groupBoxSettings.Name = "groupBoxSettings";
            // 
            // labelFirmware
            // 
            this.labelFirmware.AutoSize = true;
            this.labelFirmware.Location = new System.Drawing.Point(12, 23);
            this.labelFirmware.TabIndex = 0;
            this.labelFirmware.Text = "Firmware";
            this.labelFirmware.Name = "labelFirmware";
            // 
            // textBoxFirmware
            // 
            this.textBoxFirmware.Location = new System.Drawing.Point(180, 20);
            this.textBoxFirmware.ReadOnly = true;
            this.textBoxFirmware.Size = new System.Drawing.Size(120, 20);
            this.textBoxFirmware.TabIndex = 1;
            this.textBoxFirmware.Name = "textBoxFirmware";
            // 
            // labelInputInterface
            // 
            this.labelInputInterface.AutoSize = true;
            this.labelInputInterface.Location = new System.Drawing.Point(12, 49);
            this.labelInputInterface.TabIndex = 2;
            this.labelInputInterface.Text = "Input interface";
            this.labelInputInterface.Name = "labelInputInterface";
            // 
            // textBoxInputInterface
            // 
            this.textBoxInputInterface.Location = new System.Drawing.Point(180, 46);
            this.textBoxInputInterface.ReadOnly = true;
            this.textBoxInputInterface.Size = new System.Drawing.Size(120, 20);
            this.textBoxInputInterface.TabIndex = 3;
            this.textBoxInputInterface.Name = "textBoxInputInterface";
            // 
            // checkBoxMicSupport
            // 
            this.checkBoxMicSupport.AutoSize = true;
            this.checkBoxMicSupport.Location = new System.Drawing.Point(15, 74);
            this.checkBoxMicSupport.TabIndex = 4;
            this.checkBoxMicSupport.Text = "Microphone support";
            this.checkBoxMicSupport.UseVisualStyleBackColor = true;
            this.checkBoxMicSupport.AutoCheck = false;
            this.checkBoxMicSupport.Name = "checkBoxMicSupport";
            // 
            // checkBoxAudioAlwaysOpen
            // 
            this.checkBoxAudioAlwaysOpen.AutoSize = true;
            this.checkBoxAudioAlwaysOpen.Location = new System.Drawing.Point(180, 74);
            this.checkBoxAudioAlwaysOpen.TabIndex = 5;
            this.checkBoxAudioAlwaysOpen.Text = "Audio always open";
            this.checkBoxAudioAlwaysOpen.UseVisualStyleBackColor = true;
            this.checkBoxAudioAlwaysOpen.AutoCheck = false;
            this.checkBoxAudioAlwaysOpen.Name = "checkBoxAudioAlwaysOpen";
            // 
            // checkBoxSAO
            // 
            this.checkBoxSAO.AutoSize = true;
            this.checkBoxSAO.Location = new System.Drawing.Point(15, 97);
            this.checkBoxSAO.TabIndex = 6;
            this.checkBoxSAO.Text = "SAO";
            this.checkBoxSAO.UseVisualStyleBackColor = true;
            this.checkBoxSAO.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            this.checkBoxSAO.Name = "checkBoxSAO";
            // 
            // groupBoxAudio
            // 
            this.groupBoxAudio.Controls.Add(this.checkBoxOpModeNormal);
            this.groupBoxAudio.Controls.Add(this.checkBoxSRF);
            this.groupBoxAudio.Controls.Add(this.checkBoxM2S);
            this.groupBoxAudio.Controls.Add(this.comboBoxMST);
            this.groupBoxAudio.Controls.Add(this.labelMST);
            this.groupBoxAudio.Controls.Add(this.numericUpDownN);
            this.groupBoxAudio.Controls.Add(this.labelN);
            this.groupBoxAudio.Controls.Add(this.numericUpDownWt);
            this.groupBoxAudio.Controls.Add(this.labelWt);
            this.groupBoxAudio.Controls.Add(this.numericUpDownQt);
            this.groupBoxAudio.Controls.Add(this.labelQt);
            this.groupBoxAudio.Controls.Add(this.numericUpDownT);
            this.groupBoxAudio.Controls.Add(this.labelT);
            this.groupBoxAudio.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxAudio.Size = new System.Drawing.Size(630, 180);
            this.groupBoxAudio.TabIndex = 1;
            this.groupBoxAudio.TabStop = false;
            this.groupBoxAudio.Text = "Audio diode settings";
            this.groupBoxAudio.Name = "groupBoxAudio";
            // 
            // labelT
            // 
            this.labelT.AutoSize = true;
            this.labelT.Location = new System.Drawing.Point(12, 23);
            this.labelT.TabIndex = 0;
            this.labelT.Text = "Open time (T)";
            this.labelT.Name = "labelT";
            // 
            // numericUpDownT
            // 
            this.numericUpDownT.Location = new System.Drawing.Point(180, 20);
            this.numericUpDownT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownT.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownT.TabIndex = 1;
            this.numericUpDownT.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownT.Name = "numericUpDownT";
            // 
            // labelQt
            // 
            this.labelQt.AutoSize = true;
            this.labelQt.Location = new System.Drawing.Point(12, 49);
            this.labelQt.TabIndex = 2;
            this.labelQt.Text = "Quiet time (Qt)";
            this.labelQt.Name = "labelQt";
            // 
            // numericUpDownQt
            // 
            this.numericUpDownQt.Location = new System.Drawing.Point(180, 46);
            this.numericUpDownQt.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownQt.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownQt.TabIndex = 3;
            this.numericUpDownQt.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownQt.Name = "numericUpDownQt";
            // 
            // labelWt
            // 
            this.labelWt.AutoSize = true;
            this.labelWt.Location = new System.Drawing.Point(12, 75);
            this.labelWt.TabIndex = 4;
            this.labelWt.Text = "Warning time (Wt)";
            this.labelWt.Name = "labelWt";
            // 
            // numericUpDownWt
            // 
            this.numericUpDownWt.Location = new System.Drawing.Point(180, 72);
            this.numericUpDownWt.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownWt.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownWt.TabIndex = 5;
            this.numericUpDownWt.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownWt.Name = "numericUpDownWt";
            // 
            // labelN
            // 
            this.labelN.AutoSize = true;
            this.labelN.Location = new System.Drawing.Point(12, 101);
            this.labelN.TabIndex = 6;
            this.labelN.Text = "N";
            this.labelN.Name = "labelN";
            // 
            // numericUpDownN
            // 
            this.numericUpDownN.Location = new System.Drawing.Point(180, 98);
            this.numericUpDownN.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownN.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownN.TabIndex = 7;
            this.numericUpDownN.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownN.Name = "numericUpDownN";
            // 
            // labelMST
            // 
            this.labelMST.AutoSize = true;
            this.labelMST.Location = new System.Drawing.Point(12, 127);
            this.labelMST.TabIndex = 8;
            this.labelMST.Text = "MST";
            this.labelMST.Name = "labelMST";
            // 
            // comboBoxMST
            // 
            this.comboBoxMST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMST.FormattingEnabled = true;
            this.comboBoxMST.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.comboBoxMST.Location = new System.Drawing.Point(180, 124);
            this.comboBoxMST.Size = new System.Drawing.Size(80, 21);
            this.comboBoxMST.TabIndex = 9;
            this.comboBoxMST.SelectedIndexChanged += new System.EventHandler(this.OnSettingChanged);
            this.comboBoxMST.Name = "comboBoxMST";
            // 
            // checkBoxM2S
            // 
            this.checkBoxM2S.AutoSize = true;
            this.checkBoxM2S.Location = new System.Drawing.Point(15, 153);
            this.checkBoxM2S.TabIndex = 10;
            this.checkBoxM2S.Text = "M2S";
            this.checkBoxM2S.UseVisualStyleBackColor = true;
            this.checkBoxM2S.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            this.checkBoxM2S.Name = "checkBoxM2S";
            // 
            // checkBoxSRF
            // 
            this.checkBoxSRF.AutoSize = true;
            this.checkBoxSRF.Location = new System.Drawing.Point(180, 153);
            this.checkBoxSRF.TabIndex = 11;
            this.checkBoxSRF.Text = "SRF";
            this.checkBoxSRF.UseVisualStyleBackColor = true;
            this.checkBoxSRF.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            this.checkBoxSRF.Name = "checkBoxSRF";
            // 
            // checkBoxOpModeNormal
            // 
            this.checkBoxOpModeNormal.AutoSize = true;
            this.checkBoxOpModeNormal.Location = new System.Drawing.Point(300, 153);
            this.checkBoxOpModeNormal.TabIndex = 12;
            this.checkBoxOpModeNormal.Text = "Normal mode with ghosting";
            this.checkBoxOpModeNormal.UseVisualStyleBackColor = true;
            this.checkBoxOpModeNormal.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            this.checkBoxOpModeNormal.Name = "checkBoxOpModeNormal";
            // 
            // groupBoxMic
            // 
            this.groupBoxMic.Controls.Add(this.numericUpDownN1);
            this.groupBoxMic.Controls.Add(this.labelN1);
            this.groupBoxMic.Controls.Add(this.numericUpDownWt1);
            this.groupBoxMic.Controls.Add(this.labelWt1);
            this.groupBoxMic.Controls.Add(this.numericUpDownQt1);
            this.groupBoxMic.Controls.Add(this.labelQt1);
            this.groupBoxMic.Controls.Add(this.numericUpDownT1);
            this.groupBoxMic.Controls.Add(this.labelT1);
            this.groupBoxMic.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMic.Size = new System.Drawing.Size(630, 128);
            this.groupBoxMic.TabIndex = 2;
            this.groupBoxMic.TabStop = false;
            this.groupBoxMic.Text = "Microphone settings";
            this.groupBoxMic.Name = "groupBoxMic";
            // 
            // labelT1
            // 
            this.labelT1.AutoSize = true;
            this.labelT1.Location = new System.Drawing.Point(12, 23);
            this.labelT1.TabIndex = 0;
            this.labelT1.Text = "Mic open time (T1)";
            this.labelT1.Name = "labelT1";
            // 
            // numericUpDownT1
            // 
            this.numericUpDownT1.Location = new System.Drawing.Point(180, 20);
            this.numericUpDownT1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownT1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownT1.TabIndex = 1;
            this.numericUpDownT1.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownT1.Name = "numericUpDownT1";
            // 
            // labelQt1
            // 
            this.labelQt1.AutoSize = true;
            this.labelQt1.Location = new System.Drawing.Point(12, 49);
            this.labelQt1.TabIndex = 2;
            this.labelQt1.Text = "Mic quiet time (Qt1)";
            this.labelQt1.Name = "labelQt1";
            // 
            // numericUpDownQt1
            // 
            this.numericUpDownQt1.Location = new System.Drawing.Point(180, 46);
            this.numericUpDownQt1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownQt1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownQt1.TabIndex = 3;
            this.numericUpDownQt1.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownQt1.Name = "numericUpDownQt1";
            // 
            // labelWt1
            // 
            this.labelWt1.AutoSize = true;
            this.labelWt1.Location = new System.Drawing.Point(12, 75);
            this.labelWt1.TabIndex = 4;
            this.labelWt1.Text = "Mic warning time (Wt1)";
            this.labelWt1.Name = "labelWt1";
            // 
            // numericUpDownWt1
            // 
            this.numericUpDownWt1.Location = new System.Drawing.Point(180, 72);
            this.numericUpDownWt1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownWt1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownWt1.TabIndex = 5;
            this.numericUpDownWt1.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownWt1.Name = "numericUpDownWt1";
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Location = new System.Drawing.Point(12, 101);
            this.labelN1.TabIndex = 6;
            this.labelN1.Text = "N1";
            this.labelN1.Name = "labelN1";
            // 
            // numericUpDownN1
            // 
            this.numericUpDownN1.Location = new System.Drawing.Point(180, 98);
            this.numericUpDownN1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownN1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownN1.TabIndex = 7;
            this.numericUpDownN1.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownN1.Name = "numericUpDownN1";
            // 
            // groupBoxVolume
            // 
            this.groupBoxVolume.Controls.Add(this.numericUpDownVolume);
            this.groupBoxVolume.Controls.Add(this.labelVolume);
            this.groupBoxVolume.Controls.Add(this.comboBoxSST);
            this.groupBoxVolume.Controls.Add(this.labelSST);
            this.groupBoxVolume.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxVolume.Size = new System.Drawing.Size(630, 76);
            this.groupBoxVolume.TabIndex = 3;
            this.groupBoxVolume.TabStop = false;
            this.groupBoxVolume.Text = "Primary/secondary";
            this.groupBoxVolume.Name = "groupBoxVolume";
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Location = new System.Drawing.Point(12, 23);
            this.labelSST.TabIndex = 0;
            this.labelSST.Text = "SST";
            this.labelSST.Name = "labelSST";
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.comboBoxSST.Location = new System.Drawing.Point(180, 20);
            this.comboBoxSST.Size = new System.Drawing.Size(80, 21);
            this.comboBoxSST.TabIndex = 1;
            this.comboBoxSST.SelectedIndexChanged += new System.EventHandler(this.OnSettingChanged);
            this.comboBoxSST.Name = "comboBoxSST";
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Location = new System.Drawing.Point(12, 49);
            this.labelVolume.TabIndex = 2;
            this.labelVolume.Text = "Volume";
            this.labelVolume.Name = "labelVolume";
            // 
            // numericUpDownVolume
            // 
            this.numericUpDownVolume.Location = new System.Drawing.Point(180, 46);
            this.numericUpDownVolume.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownVolume.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownVolume.TabIndex = 3;
            this.numericUpDownVolume.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            this.numericUpDownVolume.Name = "numericUpDownVolume";
            // 
            // CtrlAudioDioide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(630, 646);
            this.Controls.Add(this.groupBoxVolume);
            this.Controls.Add(this.groupBoxMic);
            this.Controls.Add(this.groupBoxAudio);
            this.Controls.Add(this.groupBoxSettings);
            this.Name = "CtrlAudioDioide";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVolume)).EndInit();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.groupBoxAudio.ResumeLayout(false);
            this.groupBoxAudio.PerformLayout();
            this.groupBoxMic.ResumeLayout(false);
            this.groupBoxMic.PerformLayout();
            this.groupBoxVolume.ResumeLayout(false);
            this.groupBoxVolume.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.TextBox textBoxFirmware;
        private System.Windows.Forms.Label labelInputInterface;
        private System.Windows.Forms.TextBox textBoxInputInterface;
        private System.Windows.Forms.CheckBox checkBoxMicSupport;
        private System.Windows.Forms.CheckBox checkBoxAudioAlwaysOpen;
        private System.Windows.Forms.CheckBox checkBoxSAO;
        private System.Windows.Forms.GroupBox groupBoxAudio;
        private System.Windows.Forms.Label labelT;
        private System.Windows.Forms.NumericUpDown numericUpDownT;
        private System.Windows.Forms.Label labelQt;
        private System.Windows.Forms.NumericUpDown numericUpDownQt;
        private System.Windows.Forms.Label labelWt;
        private System.Windows.Forms.NumericUpDown numericUpDownWt;
        private System.Windows.Forms.Label labelN;
        private System.Windows.Forms.NumericUpDown numericUpDownN;
        private System.Windows.Forms.Label labelMST;
        private System.Windows.Forms.ComboBox comboBoxMST;
        private System.Windows.Forms.CheckBox checkBoxM2S;
        private System.Windows.Forms.CheckBox checkBoxSRF;
        private System.Windows.Forms.CheckBox checkBoxOpModeNormal;
        private System.Windows.Forms.GroupBox groupBoxMic;
        private System.Windows.Forms.Label labelT1;
        private System.Windows.Forms.NumericUpDown numericUpDownT1;
        private System.Windows.Forms.Label labelQt1;
        private System.Windows.Forms.NumericUpDown numericUpDownQt1;
        private System.Windows.Forms.Label labelWt1;
        private System.Windows.Forms.NumericUpDown numericUpDownWt1;
        private System.Windows.Forms.Label labelN1;
        private System.Windows.Forms.NumericUpDown numericUpDownN1;
        private System.Windows.Forms.GroupBox groupBoxVolume;
        private System.Windows.Forms.Label labelSST;
        private System.Windows.Forms.ComboBox comboBoxSST;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.NumericUpDown numericUpDownVolume;
    }
}

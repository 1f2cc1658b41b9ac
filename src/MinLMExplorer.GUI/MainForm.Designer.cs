namespace MinLMExplorer
{
    partial class MainForm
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.CuttedPointsMaxCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.Y0MaxTextBox = new System.Windows.Forms.TextBox();
            this.Y0MinTextBox = new System.Windows.Forms.TextBox();
            this.X0MaxTextBox = new System.Windows.Forms.TextBox();
            this.X0MinTextBox = new System.Windows.Forms.TextBox();
            this.CMaxTextBox = new System.Windows.Forms.TextBox();
            this.CMinTextBox = new System.Windows.Forms.TextBox();
            this.BMaxTextBox = new System.Windows.Forms.TextBox();
            this.BMinTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.AMaxTextBox = new System.Windows.Forms.TextBox();
            this.AMinTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.DrawButton = new System.Windows.Forms.Button();
            this.CalculateButton = new System.Windows.Forms.Button();
            this.DTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.X0InitTextBox = new System.Windows.Forms.TextBox();
            this.DataListBox = new System.Windows.Forms.ListBox();
            this.AInitTextBox = new System.Windows.Forms.TextBox();
            this.CInitTextBox = new System.Windows.Forms.TextBox();
            this.MethodComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.BInitTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.X0TextBox = new System.Windows.Forms.TextBox();
            this.Y0InitTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.BTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ATextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Y0TextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CtTextBox = new System.Windows.Forms.TextBox();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.MaxYLabel = new System.Windows.Forms.Label();
            this.MinYLabel = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.SourceColorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SourceToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CalculatedColorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CalculatedToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PlateColorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PlateToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RotorColorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RotorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.MinXLabel = new System.Windows.Forms.Label();
            this.MaxXLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.FiltrationParametersButton = new System.Windows.Forms.Button();
            this.OverallFlagDescriptionLabel = new System.Windows.Forms.Label();
            this.CalculateAllButton = new System.Windows.Forms.Button();
            this.OverallFlagLabel = new System.Windows.Forms.Label();
            this.CtCorrectionColorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CtCorrectionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.ResultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CuttedPointsMaxCountNumericUpDown)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(650, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "MainMenuStrip";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenToolStripMenuItem,
            this.toolStripSeparator1,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.FileToolStripMenuItem.Text = "Файл";
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.OpenToolStripMenuItem.Text = "Открыть...";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(129, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.ExitToolStripMenuItem.Text = "Выход";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // ResultsGroupBox
            // 
            this.ResultsGroupBox.Controls.Add(this.CuttedPointsMaxCountNumericUpDown);
            this.ResultsGroupBox.Controls.Add(this.label15);
            this.ResultsGroupBox.Controls.Add(this.Y0MaxTextBox);
            this.ResultsGroupBox.Controls.Add(this.Y0MinTextBox);
            this.ResultsGroupBox.Controls.Add(this.X0MaxTextBox);
            this.ResultsGroupBox.Controls.Add(this.X0MinTextBox);
            this.ResultsGroupBox.Controls.Add(this.CMaxTextBox);
            this.ResultsGroupBox.Controls.Add(this.CMinTextBox);
            this.ResultsGroupBox.Controls.Add(this.BMaxTextBox);
            this.ResultsGroupBox.Controls.Add(this.BMinTextBox);
            this.ResultsGroupBox.Controls.Add(this.label14);
            this.ResultsGroupBox.Controls.Add(this.AMaxTextBox);
            this.ResultsGroupBox.Controls.Add(this.AMinTextBox);
            this.ResultsGroupBox.Controls.Add(this.label13);
            this.ResultsGroupBox.Controls.Add(this.DrawButton);
            this.ResultsGroupBox.Controls.Add(this.CalculateButton);
            this.ResultsGroupBox.Controls.Add(this.DTextBox);
            this.ResultsGroupBox.Controls.Add(this.label12);
            this.ResultsGroupBox.Controls.Add(this.label11);
            this.ResultsGroupBox.Controls.Add(this.label10);
            this.ResultsGroupBox.Controls.Add(this.X0InitTextBox);
            this.ResultsGroupBox.Controls.Add(this.DataListBox);
            this.ResultsGroupBox.Controls.Add(this.AInitTextBox);
            this.ResultsGroupBox.Controls.Add(this.CInitTextBox);
            this.ResultsGroupBox.Controls.Add(this.MethodComboBox);
            this.ResultsGroupBox.Controls.Add(this.label9);
            this.ResultsGroupBox.Controls.Add(this.BInitTextBox);
            this.ResultsGroupBox.Controls.Add(this.label8);
            this.ResultsGroupBox.Controls.Add(this.label7);
            this.ResultsGroupBox.Controls.Add(this.X0TextBox);
            this.ResultsGroupBox.Controls.Add(this.Y0InitTextBox);
            this.ResultsGroupBox.Controls.Add(this.label6);
            this.ResultsGroupBox.Controls.Add(this.BTextBox);
            this.ResultsGroupBox.Controls.Add(this.label5);
            this.ResultsGroupBox.Controls.Add(this.ATextBox);
            this.ResultsGroupBox.Controls.Add(this.label4);
            this.ResultsGroupBox.Controls.Add(this.CTextBox);
            this.ResultsGroupBox.Controls.Add(this.label3);
            this.ResultsGroupBox.Controls.Add(this.Y0TextBox);
            this.ResultsGroupBox.Controls.Add(this.label2);
            this.ResultsGroupBox.Controls.Add(this.RTextBox);
            this.ResultsGroupBox.Controls.Add(this.label1);
            this.ResultsGroupBox.Controls.Add(this.CtTextBox);
            this.ResultsGroupBox.Location = new System.Drawing.Point(12, 71);
            this.ResultsGroupBox.Name = "ResultsGroupBox";
            this.ResultsGroupBox.Size = new System.Drawing.Size(627, 190);
            this.ResultsGroupBox.TabIndex = 3;
            this.ResultsGroupBox.TabStop = false;
            this.ResultsGroupBox.Text = "Параметры расчета и результаты";
            // 
            // CuttedPointsMaxCountNumericUpDown
            // 
            this.CuttedPointsMaxCountNumericUpDown.Location = new System.Drawing.Point(388, 162);
            this.CuttedPointsMaxCountNumericUpDown.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.CuttedPointsMaxCountNumericUpDown.Name = "CuttedPointsMaxCountNumericUpDown";
            this.CuttedPointsMaxCountNumericUpDown.Size = new System.Drawing.Size(35, 20);
            this.CuttedPointsMaxCountNumericUpDown.TabIndex = 65;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(218, 159);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(170, 26);
            this.label15.TabIndex = 52;
            this.label15.Text = "Игнорировать первые значения\r\nубывающей функции, не более";
            // 
            // Y0MaxTextBox
            // 
            this.Y0MaxTextBox.Location = new System.Drawing.Point(429, 133);
            this.Y0MaxTextBox.Name = "Y0MaxTextBox";
            this.Y0MaxTextBox.Size = new System.Drawing.Size(90, 20);
            this.Y0MaxTextBox.TabIndex = 50;
            this.Y0MaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Y0MaxTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // Y0MinTextBox
            // 
            this.Y0MinTextBox.Location = new System.Drawing.Point(333, 133);
            this.Y0MinTextBox.Name = "Y0MinTextBox";
            this.Y0MinTextBox.Size = new System.Drawing.Size(90, 20);
            this.Y0MinTextBox.TabIndex = 48;
            this.Y0MinTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Y0MinTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // X0MaxTextBox
            // 
            this.X0MaxTextBox.Location = new System.Drawing.Point(429, 107);
            this.X0MaxTextBox.Name = "X0MaxTextBox";
            this.X0MaxTextBox.Size = new System.Drawing.Size(90, 20);
            this.X0MaxTextBox.TabIndex = 46;
            this.X0MaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.X0MaxTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // X0MinTextBox
            // 
            this.X0MinTextBox.Location = new System.Drawing.Point(333, 107);
            this.X0MinTextBox.Name = "X0MinTextBox";
            this.X0MinTextBox.Size = new System.Drawing.Size(90, 20);
            this.X0MinTextBox.TabIndex = 44;
            this.X0MinTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.X0MinTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // CMaxTextBox
            // 
            this.CMaxTextBox.Location = new System.Drawing.Point(429, 81);
            this.CMaxTextBox.Name = "CMaxTextBox";
            this.CMaxTextBox.Size = new System.Drawing.Size(90, 20);
            this.CMaxTextBox.TabIndex = 42;
            this.CMaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CMaxTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // CMinTextBox
            // 
            this.CMinTextBox.Location = new System.Drawing.Point(333, 81);
            this.CMinTextBox.Name = "CMinTextBox";
            this.CMinTextBox.Size = new System.Drawing.Size(90, 20);
            this.CMinTextBox.TabIndex = 40;
            this.CMinTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CMinTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // BMaxTextBox
            // 
            this.BMaxTextBox.Location = new System.Drawing.Point(429, 55);
            this.BMaxTextBox.Name = "BMaxTextBox";
            this.BMaxTextBox.Size = new System.Drawing.Size(90, 20);
            this.BMaxTextBox.TabIndex = 38;
            this.BMaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BMaxTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // BMinTextBox
            // 
            this.BMinTextBox.Location = new System.Drawing.Point(333, 55);
            this.BMinTextBox.Name = "BMinTextBox";
            this.BMinTextBox.Size = new System.Drawing.Size(90, 20);
            this.BMinTextBox.TabIndex = 36;
            this.BMinTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BMinTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(331, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(46, 12);
            this.label14.TabIndex = 35;
            this.label14.Text = "Минимум";
            // 
            // AMaxTextBox
            // 
            this.AMaxTextBox.Location = new System.Drawing.Point(429, 29);
            this.AMaxTextBox.Name = "AMaxTextBox";
            this.AMaxTextBox.Size = new System.Drawing.Size(90, 20);
            this.AMaxTextBox.TabIndex = 33;
            this.AMaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AMaxTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // AMinTextBox
            // 
            this.AMinTextBox.Location = new System.Drawing.Point(333, 29);
            this.AMinTextBox.Name = "AMinTextBox";
            this.AMinTextBox.Size = new System.Drawing.Size(90, 20);
            this.AMinTextBox.TabIndex = 31;
            this.AMinTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AMinTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(427, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 12);
            this.label13.TabIndex = 30;
            this.label13.Text = "Максимум";
            // 
            // DrawButton
            // 
            this.DrawButton.Location = new System.Drawing.Point(525, 159);
            this.DrawButton.Name = "DrawButton";
            this.DrawButton.Size = new System.Drawing.Size(90, 25);
            this.DrawButton.TabIndex = 29;
            this.DrawButton.Text = "Построить";
            this.DrawButton.UseVisualStyleBackColor = true;
            this.DrawButton.Click += new System.EventHandler(this.DrawButton_Click);
            // 
            // CalculateButton
            // 
            this.CalculateButton.Location = new System.Drawing.Point(429, 159);
            this.CalculateButton.Name = "CalculateButton";
            this.CalculateButton.Size = new System.Drawing.Size(90, 25);
            this.CalculateButton.TabIndex = 28;
            this.CalculateButton.Text = "Рассчитать";
            this.CalculateButton.UseVisualStyleBackColor = true;
            this.CalculateButton.Click += new System.EventHandler(this.CalculateButton_Click);
            // 
            // DTextBox
            // 
            this.DTextBox.Location = new System.Drawing.Point(122, 136);
            this.DTextBox.Name = "DTextBox";
            this.DTextBox.ReadOnly = true;
            this.DTextBox.Size = new System.Drawing.Size(77, 20);
            this.DTextBox.TabIndex = 27;
            this.DTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 134);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(96, 26);
            this.label12.TabIndex = 26;
            this.label12.Text = "Макс. изменение\r\nамплитуды (d)";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(523, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 12);
            this.label11.TabIndex = 25;
            this.label11.Text = "Расчетные значения";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(235, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 12);
            this.label10.TabIndex = 24;
            this.label10.Text = "Начальные значения";
            // 
            // X0InitTextBox
            // 
            this.X0InitTextBox.Location = new System.Drawing.Point(237, 107);
            this.X0InitTextBox.Name = "X0InitTextBox";
            this.X0InitTextBox.Size = new System.Drawing.Size(90, 20);
            this.X0InitTextBox.TabIndex = 23;
            this.X0InitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.X0InitTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // DataListBox
            // 
            this.DataListBox.FormattingEnabled = true;
            this.DataListBox.Location = new System.Drawing.Point(70, 16);
            this.DataListBox.Name = "DataListBox";
            this.DataListBox.Size = new System.Drawing.Size(129, 56);
            this.DataListBox.TabIndex = 0;
            this.DataListBox.SelectedIndexChanged += new System.EventHandler(this.DataListBox_SelectedIndexChanged);
            // 
            // AInitTextBox
            // 
            this.AInitTextBox.Location = new System.Drawing.Point(237, 29);
            this.AInitTextBox.Name = "AInitTextBox";
            this.AInitTextBox.Size = new System.Drawing.Size(90, 20);
            this.AInitTextBox.TabIndex = 20;
            this.AInitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AInitTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // CInitTextBox
            // 
            this.CInitTextBox.Location = new System.Drawing.Point(237, 81);
            this.CInitTextBox.Name = "CInitTextBox";
            this.CInitTextBox.Size = new System.Drawing.Size(90, 20);
            this.CInitTextBox.TabIndex = 20;
            this.CInitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CInitTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // MethodComboBox
            // 
            this.MethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MethodComboBox.FormattingEnabled = true;
            this.MethodComboBox.Location = new System.Drawing.Point(112, 83);
            this.MethodComboBox.Name = "MethodComboBox";
            this.MethodComboBox.Size = new System.Drawing.Size(87, 21);
            this.MethodComboBox.TabIndex = 18;
            this.MethodComboBox.SelectedIndexChanged += new System.EventHandler(this.MethodComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 81);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 26);
            this.label9.TabIndex = 17;
            this.label9.Text = "Метод вычисления\r\nматрицы Якоби";
            // 
            // BInitTextBox
            // 
            this.BInitTextBox.Location = new System.Drawing.Point(237, 55);
            this.BInitTextBox.Name = "BInitTextBox";
            this.BInitTextBox.Size = new System.Drawing.Size(90, 20);
            this.BInitTextBox.TabIndex = 22;
            this.BInitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BInitTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 26);
            this.label8.TabIndex = 16;
            this.label8.Text = "Исходные\r\nданные";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(218, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "x0";
            // 
            // X0TextBox
            // 
            this.X0TextBox.Location = new System.Drawing.Point(525, 107);
            this.X0TextBox.Name = "X0TextBox";
            this.X0TextBox.Size = new System.Drawing.Size(90, 20);
            this.X0TextBox.TabIndex = 14;
            this.X0TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.X0TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Coeff_KeyDown);
            // 
            // Y0InitTextBox
            // 
            this.Y0InitTextBox.Location = new System.Drawing.Point(237, 133);
            this.Y0InitTextBox.Name = "Y0InitTextBox";
            this.Y0InitTextBox.Size = new System.Drawing.Size(90, 20);
            this.Y0InitTextBox.TabIndex = 19;
            this.Y0InitTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Y0InitTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserParams_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(218, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "b";
            // 
            // BTextBox
            // 
            this.BTextBox.Location = new System.Drawing.Point(525, 55);
            this.BTextBox.Name = "BTextBox";
            this.BTextBox.Size = new System.Drawing.Size(90, 20);
            this.BTextBox.TabIndex = 12;
            this.BTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Coeff_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(218, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "a";
            // 
            // ATextBox
            // 
            this.ATextBox.Location = new System.Drawing.Point(525, 29);
            this.ATextBox.Name = "ATextBox";
            this.ATextBox.Size = new System.Drawing.Size(90, 20);
            this.ATextBox.TabIndex = 10;
            this.ATextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ATextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Coeff_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "c";
            // 
            // CTextBox
            // 
            this.CTextBox.Location = new System.Drawing.Point(525, 81);
            this.CTextBox.Name = "CTextBox";
            this.CTextBox.Size = new System.Drawing.Size(90, 20);
            this.CTextBox.TabIndex = 8;
            this.CTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Coeff_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(218, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "y0";
            // 
            // Y0TextBox
            // 
            this.Y0TextBox.Location = new System.Drawing.Point(525, 133);
            this.Y0TextBox.Name = "Y0TextBox";
            this.Y0TextBox.Size = new System.Drawing.Size(90, 20);
            this.Y0TextBox.TabIndex = 6;
            this.Y0TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Y0TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Coeff_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Коэф. корреляции";
            // 
            // RTextBox
            // 
            this.RTextBox.Location = new System.Drawing.Point(122, 162);
            this.RTextBox.Name = "RTextBox";
            this.RTextBox.ReadOnly = true;
            this.RTextBox.Size = new System.Drawing.Size(77, 20);
            this.RTextBox.TabIndex = 4;
            this.RTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Пороговый цикл (Ct)";
            // 
            // CtTextBox
            // 
            this.CtTextBox.Location = new System.Drawing.Point(122, 110);
            this.CtTextBox.Name = "CtTextBox";
            this.CtTextBox.ReadOnly = true;
            this.CtTextBox.Size = new System.Drawing.Size(77, 20);
            this.CtTextBox.TabIndex = 2;
            this.CtTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // GraphPanel
            // 
            this.GraphPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GraphPanel.BackColor = System.Drawing.SystemColors.Window;
            this.GraphPanel.Location = new System.Drawing.Point(44, 333);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(594, 424);
            this.GraphPanel.TabIndex = 4;
            this.GraphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
            // 
            // MaxYLabel
            // 
            this.MaxYLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MaxYLabel.AutoSize = true;
            this.MaxYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaxYLabel.Location = new System.Drawing.Point(9, 329);
            this.MaxYLabel.Name = "MaxYLabel";
            this.MaxYLabel.Size = new System.Drawing.Size(23, 12);
            this.MaxYLabel.TabIndex = 17;
            this.MaxYLabel.Text = "max";
            // 
            // MinYLabel
            // 
            this.MinYLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MinYLabel.AutoSize = true;
            this.MinYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinYLabel.Location = new System.Drawing.Point(8, 744);
            this.MinYLabel.Name = "MinYLabel";
            this.MinYLabel.Size = new System.Drawing.Size(20, 12);
            this.MinYLabel.TabIndex = 18;
            this.MinYLabel.Text = "min";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SourceColorToolStripStatusLabel,
            this.SourceToolStripStatusLabel,
            this.CalculatedColorToolStripStatusLabel,
            this.CalculatedToolStripStatusLabel,
            this.PlateColorToolStripStatusLabel,
            this.PlateToolStripStatusLabel,
            this.RotorColorToolStripStatusLabel,
            this.RotorToolStripStatusLabel,
            this.CtCorrectionColorToolStripStatusLabel,
            this.CtCorrectionToolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 782);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(650, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // SourceColorToolStripStatusLabel
            // 
            this.SourceColorToolStripStatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SourceColorToolStripStatusLabel.ForeColor = System.Drawing.Color.White;
            this.SourceColorToolStripStatusLabel.Name = "SourceColorToolStripStatusLabel";
            this.SourceColorToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.SourceColorToolStripStatusLabel.Text = "    ";
            this.SourceColorToolStripStatusLabel.Click += new System.EventHandler(this.ToggleSourceGraph_Click);
            // 
            // SourceToolStripStatusLabel
            // 
            this.SourceToolStripStatusLabel.Name = "SourceToolStripStatusLabel";
            this.SourceToolStripStatusLabel.Size = new System.Drawing.Size(66, 17);
            this.SourceToolStripStatusLabel.Text = " - Исходная";
            this.SourceToolStripStatusLabel.Click += new System.EventHandler(this.ToggleSourceGraph_Click);
            // 
            // CalculatedColorToolStripStatusLabel
            // 
            this.CalculatedColorToolStripStatusLabel.BackColor = System.Drawing.Color.Red;
            this.CalculatedColorToolStripStatusLabel.ForeColor = System.Drawing.Color.White;
            this.CalculatedColorToolStripStatusLabel.Name = "CalculatedColorToolStripStatusLabel";
            this.CalculatedColorToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.CalculatedColorToolStripStatusLabel.Text = "    ";
            this.CalculatedColorToolStripStatusLabel.Click += new System.EventHandler(this.ToggleCalculatedGraph_Click);
            // 
            // CalculatedToolStripStatusLabel
            // 
            this.CalculatedToolStripStatusLabel.Name = "CalculatedToolStripStatusLabel";
            this.CalculatedToolStripStatusLabel.Size = new System.Drawing.Size(70, 17);
            this.CalculatedToolStripStatusLabel.Text = " - Расчетная";
            this.CalculatedToolStripStatusLabel.Click += new System.EventHandler(this.ToggleCalculatedGraph_Click);
            // 
            // PlateColorToolStripStatusLabel
            // 
            this.PlateColorToolStripStatusLabel.ActiveLinkColor = System.Drawing.Color.Red;
            this.PlateColorToolStripStatusLabel.BackColor = System.Drawing.Color.DarkMagenta;
            this.PlateColorToolStripStatusLabel.Name = "PlateColorToolStripStatusLabel";
            this.PlateColorToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.PlateColorToolStripStatusLabel.Text = "    ";
            this.PlateColorToolStripStatusLabel.Click += new System.EventHandler(this.TogglePlateGraph_Click);
            // 
            // PlateToolStripStatusLabel
            // 
            this.PlateToolStripStatusLabel.Name = "PlateToolStripStatusLabel";
            this.PlateToolStripStatusLabel.Size = new System.Drawing.Size(162, 17);
            this.PlateToolStripStatusLabel.Text = " - Нормализованная (планшет)";
            this.PlateToolStripStatusLabel.Click += new System.EventHandler(this.TogglePlateGraph_Click);
            // 
            // RotorColorToolStripStatusLabel
            // 
            this.RotorColorToolStripStatusLabel.BackColor = System.Drawing.Color.DarkBlue;
            this.RotorColorToolStripStatusLabel.Name = "RotorColorToolStripStatusLabel";
            this.RotorColorToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.RotorColorToolStripStatusLabel.Text = "    ";
            this.RotorColorToolStripStatusLabel.Click += new System.EventHandler(this.ToggleRotorGraph_Click);
            // 
            // RotorToolStripStatusLabel
            // 
            this.RotorToolStripStatusLabel.Name = "RotorToolStripStatusLabel";
            this.RotorToolStripStatusLabel.Size = new System.Drawing.Size(148, 17);
            this.RotorToolStripStatusLabel.Text = " - Нормализованная (ротор)";
            this.RotorToolStripStatusLabel.Click += new System.EventHandler(this.ToggleRotorGraph_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(627, 38);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Регрессионная модель";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox1.Location = new System.Drawing.Point(9, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(606, 16);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "f=y0+c*x+a*(exp(b*(x-x0))/(1+exp(b*(x-x0))))";
            // 
            // MinXLabel
            // 
            this.MinXLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MinXLabel.AutoSize = true;
            this.MinXLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinXLabel.Location = new System.Drawing.Point(42, 760);
            this.MinXLabel.Name = "MinXLabel";
            this.MinXLabel.Size = new System.Drawing.Size(20, 12);
            this.MinXLabel.TabIndex = 22;
            this.MinXLabel.Text = "min";
            // 
            // MaxXLabel
            // 
            this.MaxXLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MaxXLabel.AutoSize = true;
            this.MaxXLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaxXLabel.Location = new System.Drawing.Point(624, 760);
            this.MaxXLabel.Name = "MaxXLabel";
            this.MaxXLabel.Size = new System.Drawing.Size(23, 12);
            this.MaxXLabel.TabIndex = 23;
            this.MaxXLabel.Text = "max";

            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.FiltrationParametersButton);
            this.groupBox2.Controls.Add(this.OverallFlagDescriptionLabel);
            this.groupBox2.Controls.Add(this.CalculateAllButton);
            this.groupBox2.Controls.Add(this.OverallFlagLabel);
            this.groupBox2.Location = new System.Drawing.Point(12, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(626, 46);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Фильтрация";
            // 
            // FiltrationParametersButton
            // 
            this.FiltrationParametersButton.Location = new System.Drawing.Point(6, 14);
            this.FiltrationParametersButton.Name = "FiltrationParametersButton";
            this.FiltrationParametersButton.Size = new System.Drawing.Size(90, 25);
            this.FiltrationParametersButton.TabIndex = 62;
            this.FiltrationParametersButton.Text = "Параметры";
            this.FiltrationParametersButton.UseVisualStyleBackColor = true;
            this.FiltrationParametersButton.Click += new System.EventHandler(this.FiltrationParametersButton_Click);
            // 
            // OverallFlagDescriptionLabel
            // 
            this.OverallFlagDescriptionLabel.AutoSize = true;
            this.OverallFlagDescriptionLabel.Location = new System.Drawing.Point(133, 20);
            this.OverallFlagDescriptionLabel.Name = "OverallFlagDescriptionLabel";
            this.OverallFlagDescriptionLabel.Size = new System.Drawing.Size(16, 13);
            this.OverallFlagDescriptionLabel.TabIndex = 61;
            this.OverallFlagDescriptionLabel.Text = "...";
            // 
            // CalculateAllButton
            // 
            this.CalculateAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CalculateAllButton.Location = new System.Drawing.Point(429, 14);
            this.CalculateAllButton.Name = "CalculateAllButton";
            this.CalculateAllButton.Size = new System.Drawing.Size(186, 25);
            this.CalculateAllButton.TabIndex = 51;
            this.CalculateAllButton.Text = "Рассчитать все данные в файл";
            this.CalculateAllButton.UseVisualStyleBackColor = true;
            this.CalculateAllButton.Click += new System.EventHandler(this.CalculateAllButton_Click);
            // 
            // OverallFlagLabel
            // 
            this.OverallFlagLabel.AutoSize = true;
            this.OverallFlagLabel.BackColor = System.Drawing.Color.Silver;
            this.OverallFlagLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OverallFlagLabel.Location = new System.Drawing.Point(107, 19);
            this.OverallFlagLabel.Name = "OverallFlagLabel";
            this.OverallFlagLabel.Size = new System.Drawing.Size(21, 15);
            this.OverallFlagLabel.TabIndex = 51;
            this.OverallFlagLabel.Text = "    ";
            // 
            // CtCorrectionColorToolStripStatusLabel
            // 
            this.CtCorrectionColorToolStripStatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.CtCorrectionColorToolStripStatusLabel.Name = "CtCorrectionColorToolStripStatusLabel";
            this.CtCorrectionColorToolStripStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.CtCorrectionColorToolStripStatusLabel.Text = "    ";
            this.CtCorrectionColorToolStripStatusLabel.Click += new System.EventHandler(this.ToggleCtCorrectionGraph_Click);
            // 
            // CtCorrectionToolStripStatusLabel
            // 
            this.CtCorrectionToolStripStatusLabel.Name = "CtCorrectionToolStripStatusLabel";
            this.CtCorrectionToolStripStatusLabel.Size = new System.Drawing.Size(83, 17);
            this.CtCorrectionToolStripStatusLabel.Text = "- Коррекция Ct";
            this.CtCorrectionToolStripStatusLabel.Click += new System.EventHandler(this.ToggleCtCorrectionGraph_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 804);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.MaxXLabel);
            this.Controls.Add(this.MinXLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MinYLabel);
            this.Controls.Add(this.MaxYLabel);
            this.Controls.Add(this.GraphPanel);
            this.Controls.Add(this.ResultsGroupBox);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(666, 839);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Исследование минимизации по алгоритму Левенберга-Марквардта";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResultsGroupBox.ResumeLayout(false);
            this.ResultsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CuttedPointsMaxCountNumericUpDown)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.GroupBox ResultsGroupBox;
        private System.Windows.Forms.TextBox CtTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox MethodComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox X0TextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox BTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ATextBox;
        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.TextBox CTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Y0TextBox;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.Label MaxYLabel;
        private System.Windows.Forms.Label MinYLabel;
        private System.Windows.Forms.ListBox DataListBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel SourceColorToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel SourceToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel CalculatedColorToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel CalculatedToolStripStatusLabel;
        private System.Windows.Forms.TextBox X0InitTextBox;
        private System.Windows.Forms.TextBox AInitTextBox;
        private System.Windows.Forms.TextBox CInitTextBox;
        private System.Windows.Forms.TextBox BInitTextBox;
        private System.Windows.Forms.TextBox Y0InitTextBox;
        private System.Windows.Forms.Button DrawButton;
        private System.Windows.Forms.Button CalculateButton;
        private System.Windows.Forms.TextBox DTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox Y0MaxTextBox;
        private System.Windows.Forms.TextBox Y0MinTextBox;
        private System.Windows.Forms.TextBox X0MaxTextBox;
        private System.Windows.Forms.TextBox X0MinTextBox;
        private System.Windows.Forms.TextBox CMaxTextBox;
        private System.Windows.Forms.TextBox CMinTextBox;
        private System.Windows.Forms.TextBox BMaxTextBox;
        private System.Windows.Forms.TextBox BMinTextBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox AMaxTextBox;
        private System.Windows.Forms.TextBox AMinTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label MinXLabel;
        private System.Windows.Forms.Label MaxXLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label OverallFlagLabel;
        private System.Windows.Forms.Button CalculateAllButton;
        private System.Windows.Forms.Label OverallFlagDescriptionLabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button FiltrationParametersButton;
        private System.Windows.Forms.ToolStripStatusLabel PlateColorToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel PlateToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel RotorColorToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel RotorToolStripStatusLabel;
        private System.Windows.Forms.NumericUpDown CuttedPointsMaxCountNumericUpDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel CtCorrectionColorToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel CtCorrectionToolStripStatusLabel;
    }
}

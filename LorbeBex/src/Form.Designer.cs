using LiveCharts.Wpf;
using LiveCharts.WinForms;
using LiveChartsCore.SkiaSharpView.WinForms;

namespace LorbeBex
{
    partial class Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geoMap = new LiveCharts.WinForms.GeoMap();
            this.evaluateVariantsTab = new System.Windows.Forms.TabPage();
            this.buttonPrintResult = new System.Windows.Forms.Button();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.buttonEvaluate = new System.Windows.Forms.Button();
            this.groupBoxRdResult = new System.Windows.Forms.GroupBox();
            this.linkLabelRdResult = new System.Windows.Forms.LinkLabel();
            this.labelRdResult = new System.Windows.Forms.Label();
            this.groupBoxNdResult = new System.Windows.Forms.GroupBox();
            this.linkLabelNdResult = new System.Windows.Forms.LinkLabel();
            this.labelNdResult = new System.Windows.Forms.Label();
            this.groupBoxStResult = new System.Windows.Forms.GroupBox();
            this.linkLabelStResult = new System.Windows.Forms.LinkLabel();
            this.labelStResult = new System.Windows.Forms.Label();
            this.polarChartVariants = new LiveChartsCore.SkiaSharpView.WinForms.PolarChart();
            this.criteriaTab = new System.Windows.Forms.TabPage();
            this.checkBoxAutoComputeWeight = new System.Windows.Forms.CheckBox();
            this.labelSelectedCriterion = new System.Windows.Forms.Label();
            this.labelCriterionWeight = new System.Windows.Forms.Label();
            this.labelCriterionType = new System.Windows.Forms.Label();
            this.numericUpDownCriterionWeight = new System.Windows.Forms.NumericUpDown();
            this.comboBoxCriterionType = new System.Windows.Forms.ComboBox();
            this.listViewCriteria = new System.Windows.Forms.ListView();
            this.groupBoxQualitativeData = new System.Windows.Forms.GroupBox();
            this.labelCategoryWeightInfo = new System.Windows.Forms.Label();
            this.labelCategoryWeight = new System.Windows.Forms.Label();
            this.numericUpDownCriterionCategory = new System.Windows.Forms.NumericUpDown();
            this.listViewQualitativeData = new System.Windows.Forms.ListView();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.chooseRealEstatesTabPage = new System.Windows.Forms.TabPage();
            this.textBoxMaxPrice = new System.Windows.Forms.TextBox();
            this.textBoxMinPrice = new System.Windows.Forms.TextBox();
            this.buttonChooseRealEstate = new System.Windows.Forms.Button();
            this.labelFlatCategory = new System.Windows.Forms.Label();
            this.groupBoxFlatCategory = new System.Windows.Forms.GroupBox();
            this.checkBoxFlatTypeAll = new System.Windows.Forms.CheckBox();
            this.labelPriceRange = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.evaluateVariantsTab.SuspendLayout();
            this.groupBoxRdResult.SuspendLayout();
            this.groupBoxNdResult.SuspendLayout();
            this.groupBoxStResult.SuspendLayout();
            this.criteriaTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCriterionWeight)).BeginInit();
            this.groupBoxQualitativeData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCriterionCategory)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.chooseRealEstatesTabPage.SuspendLayout();
            this.groupBoxFlatCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(935, 28);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informationToolStripMenuItem,
            this.manualToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(89, 24);
            this.aboutToolStripMenuItem.Text = "O aplikaci";
            // 
            // informationToolStripMenuItem
            // 
            this.informationToolStripMenuItem.Name = "informationToolStripMenuItem";
            this.informationToolStripMenuItem.Size = new System.Drawing.Size(223, 26);
            this.informationToolStripMenuItem.Text = "Informace";
            this.informationToolStripMenuItem.Click += new System.EventHandler(this.InformationToolStripMenuItem_Click);
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(223, 26);
            this.manualToolStripMenuItem.Text = "Uživatelská příručka";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.ManualToolStripMenuItem_Click);
            // 
            // geoMap
            // 
            this.geoMap.Location = new System.Drawing.Point(0, 10);
            this.geoMap.Margin = new System.Windows.Forms.Padding(0);
            this.geoMap.Name = "geoMap";
            this.geoMap.Size = new System.Drawing.Size(935, 405);
            this.geoMap.TabIndex = 1;
            // 
            // evaluateVariantsTab
            // 
            this.evaluateVariantsTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.evaluateVariantsTab.Controls.Add(this.buttonPrintResult);
            this.evaluateVariantsTab.Controls.Add(this.comboBoxMethod);
            this.evaluateVariantsTab.Controls.Add(this.buttonEvaluate);
            this.evaluateVariantsTab.Controls.Add(this.groupBoxRdResult);
            this.evaluateVariantsTab.Controls.Add(this.groupBoxNdResult);
            this.evaluateVariantsTab.Controls.Add(this.groupBoxStResult);
            this.evaluateVariantsTab.Controls.Add(this.polarChartVariants);
            this.evaluateVariantsTab.Location = new System.Drawing.Point(4, 34);
            this.evaluateVariantsTab.Name = "evaluateVariantsTab";
            this.evaluateVariantsTab.Padding = new System.Windows.Forms.Padding(3);
            this.evaluateVariantsTab.Size = new System.Drawing.Size(927, 845);
            this.evaluateVariantsTab.TabIndex = 2;
            this.evaluateVariantsTab.Text = "Ohodnocení variant";
            // 
            // buttonPrintResult
            // 
            this.buttonPrintResult.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonPrintResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPrintResult.Font = new System.Drawing.Font("Segoe UI", 13.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonPrintResult.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPrintResult.Location = new System.Drawing.Point(40, 13);
            this.buttonPrintResult.Name = "buttonPrintResult";
            this.buttonPrintResult.Size = new System.Drawing.Size(41, 42);
            this.buttonPrintResult.TabIndex = 7;
            this.buttonPrintResult.Text = "💾";
            this.buttonPrintResult.UseVisualStyleBackColor = true;
            this.buttonPrintResult.Click += new System.EventHandler(this.buttonPrintResult_Click);
            // 
            // comboBoxMethod
            // 
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethod.FormattingEnabled = true;
            this.comboBoxMethod.Location = new System.Drawing.Point(637, 20);
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.comboBoxMethod.Size = new System.Drawing.Size(272, 33);
            this.comboBoxMethod.TabIndex = 6;
            // 
            // buttonEvaluate
            // 
            this.buttonEvaluate.Font = new System.Drawing.Font("Segoe UI", 13.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonEvaluate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonEvaluate.Location = new System.Drawing.Point(362, 14);
            this.buttonEvaluate.Name = "buttonEvaluate";
            this.buttonEvaluate.Size = new System.Drawing.Size(244, 46);
            this.buttonEvaluate.TabIndex = 5;
            this.buttonEvaluate.Text = "Vyhodnotit";
            this.buttonEvaluate.UseVisualStyleBackColor = true;
            this.buttonEvaluate.Click += new System.EventHandler(this.buttonEvaluate_Click);
            // 
            // groupBoxRdResult
            // 
            this.groupBoxRdResult.Controls.Add(this.linkLabelRdResult);
            this.groupBoxRdResult.Controls.Add(this.labelRdResult);
            this.groupBoxRdResult.Location = new System.Drawing.Point(17, 254);
            this.groupBoxRdResult.Name = "groupBoxRdResult";
            this.groupBoxRdResult.Size = new System.Drawing.Size(892, 88);
            this.groupBoxRdResult.TabIndex = 4;
            this.groupBoxRdResult.TabStop = false;
            this.groupBoxRdResult.Text = "3. řešení";
            // 
            // linkLabelRdResult
            // 
            this.linkLabelRdResult.AutoSize = true;
            this.linkLabelRdResult.Location = new System.Drawing.Point(49, 58);
            this.linkLabelRdResult.Name = "linkLabelRdResult";
            this.linkLabelRdResult.Size = new System.Drawing.Size(0, 25);
            this.linkLabelRdResult.TabIndex = 4;
            this.linkLabelRdResult.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // labelRdResult
            // 
            this.labelRdResult.AutoSize = true;
            this.labelRdResult.Location = new System.Drawing.Point(49, 32);
            this.labelRdResult.Name = "labelRdResult";
            this.labelRdResult.Size = new System.Drawing.Size(33, 25);
            this.labelRdResult.TabIndex = 0;
            this.labelRdResult.Text = "---";
            // 
            // groupBoxNdResult
            // 
            this.groupBoxNdResult.Controls.Add(this.linkLabelNdResult);
            this.groupBoxNdResult.Controls.Add(this.labelNdResult);
            this.groupBoxNdResult.Location = new System.Drawing.Point(17, 160);
            this.groupBoxNdResult.Name = "groupBoxNdResult";
            this.groupBoxNdResult.Size = new System.Drawing.Size(892, 88);
            this.groupBoxNdResult.TabIndex = 4;
            this.groupBoxNdResult.TabStop = false;
            this.groupBoxNdResult.Text = "2. řešení";
            // 
            // linkLabelNdResult
            // 
            this.linkLabelNdResult.AutoSize = true;
            this.linkLabelNdResult.Location = new System.Drawing.Point(49, 58);
            this.linkLabelNdResult.Name = "linkLabelNdResult";
            this.linkLabelNdResult.Size = new System.Drawing.Size(0, 25);
            this.linkLabelNdResult.TabIndex = 4;
            this.linkLabelNdResult.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // labelNdResult
            // 
            this.labelNdResult.AutoSize = true;
            this.labelNdResult.Location = new System.Drawing.Point(49, 28);
            this.labelNdResult.Name = "labelNdResult";
            this.labelNdResult.Size = new System.Drawing.Size(33, 25);
            this.labelNdResult.TabIndex = 1;
            this.labelNdResult.Text = "---";
            // 
            // groupBoxStResult
            // 
            this.groupBoxStResult.Controls.Add(this.linkLabelStResult);
            this.groupBoxStResult.Controls.Add(this.labelStResult);
            this.groupBoxStResult.Location = new System.Drawing.Point(17, 66);
            this.groupBoxStResult.Name = "groupBoxStResult";
            this.groupBoxStResult.Size = new System.Drawing.Size(892, 88);
            this.groupBoxStResult.TabIndex = 3;
            this.groupBoxStResult.TabStop = false;
            this.groupBoxStResult.Text = "1. řešení";
            // 
            // linkLabelStResult
            // 
            this.linkLabelStResult.AutoSize = true;
            this.linkLabelStResult.Location = new System.Drawing.Point(49, 57);
            this.linkLabelStResult.Name = "linkLabelStResult";
            this.linkLabelStResult.Size = new System.Drawing.Size(0, 25);
            this.linkLabelStResult.TabIndex = 3;
            this.linkLabelStResult.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // labelStResult
            // 
            this.labelStResult.AutoSize = true;
            this.labelStResult.Location = new System.Drawing.Point(49, 26);
            this.labelStResult.Name = "labelStResult";
            this.labelStResult.Size = new System.Drawing.Size(33, 25);
            this.labelStResult.TabIndex = 2;
            this.labelStResult.Text = "---";
            // 
            // polarChartVariants
            // 
            this.polarChartVariants.Location = new System.Drawing.Point(-4, 340);
            this.polarChartVariants.Name = "polarChartVariants";
            this.polarChartVariants.Size = new System.Drawing.Size(935, 509);
            this.polarChartVariants.TabIndex = 0;
            // 
            // criteriaTab
            // 
            this.criteriaTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.criteriaTab.Controls.Add(this.checkBoxAutoComputeWeight);
            this.criteriaTab.Controls.Add(this.labelSelectedCriterion);
            this.criteriaTab.Controls.Add(this.labelCriterionWeight);
            this.criteriaTab.Controls.Add(this.labelCriterionType);
            this.criteriaTab.Controls.Add(this.numericUpDownCriterionWeight);
            this.criteriaTab.Controls.Add(this.comboBoxCriterionType);
            this.criteriaTab.Controls.Add(this.listViewCriteria);
            this.criteriaTab.Controls.Add(this.groupBoxQualitativeData);
            this.criteriaTab.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.criteriaTab.Location = new System.Drawing.Point(4, 34);
            this.criteriaTab.Name = "criteriaTab";
            this.criteriaTab.Padding = new System.Windows.Forms.Padding(3);
            this.criteriaTab.Size = new System.Drawing.Size(927, 845);
            this.criteriaTab.TabIndex = 1;
            this.criteriaTab.Text = "Kritéria";
            // 
            // checkBoxAutoComputeWeight
            // 
            this.checkBoxAutoComputeWeight.AutoSize = true;
            this.checkBoxAutoComputeWeight.Location = new System.Drawing.Point(723, 160);
            this.checkBoxAutoComputeWeight.Name = "checkBoxAutoComputeWeight";
            this.checkBoxAutoComputeWeight.Size = new System.Drawing.Size(196, 29);
            this.checkBoxAutoComputeWeight.TabIndex = 8;
            this.checkBoxAutoComputeWeight.Text = "Nechci ohodnocovat";
            this.checkBoxAutoComputeWeight.UseVisualStyleBackColor = true;
            this.checkBoxAutoComputeWeight.CheckedChanged += new System.EventHandler(this.checkBoxAutoComputeWeight_CheckedChanged);
            // 
            // labelSelectedCriterion
            // 
            this.labelSelectedCriterion.Font = new System.Drawing.Font("Segoe UI Semibold", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelSelectedCriterion.Location = new System.Drawing.Point(375, 27);
            this.labelSelectedCriterion.Name = "labelSelectedCriterion";
            this.labelSelectedCriterion.Size = new System.Drawing.Size(533, 38);
            this.labelSelectedCriterion.TabIndex = 7;
            this.labelSelectedCriterion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCriterionWeight
            // 
            this.labelCriterionWeight.AutoSize = true;
            this.labelCriterionWeight.Location = new System.Drawing.Point(495, 162);
            this.labelCriterionWeight.Name = "labelCriterionWeight";
            this.labelCriterionWeight.Size = new System.Drawing.Size(53, 25);
            this.labelCriterionWeight.TabIndex = 6;
            this.labelCriterionWeight.Text = "Váha";
            // 
            // labelCriterionType
            // 
            this.labelCriterionType.AutoSize = true;
            this.labelCriterionType.Location = new System.Drawing.Point(510, 104);
            this.labelCriterionType.Name = "labelCriterionType";
            this.labelCriterionType.Size = new System.Drawing.Size(34, 25);
            this.labelCriterionType.TabIndex = 5;
            this.labelCriterionType.Text = "Cíl";
            // 
            // numericUpDownCriterionWeight
            // 
            this.numericUpDownCriterionWeight.DecimalPlaces = 2;
            this.numericUpDownCriterionWeight.Location = new System.Drawing.Point(555, 160);
            this.numericUpDownCriterionWeight.Name = "numericUpDownCriterionWeight";
            this.numericUpDownCriterionWeight.Size = new System.Drawing.Size(150, 31);
            this.numericUpDownCriterionWeight.TabIndex = 4;
            this.numericUpDownCriterionWeight.ValueChanged += new System.EventHandler(this.numericUpDownCriterionWeight_ValueChanged);
            // 
            // comboBoxCriterionType
            // 
            this.comboBoxCriterionType.FormattingEnabled = true;
            this.comboBoxCriterionType.Location = new System.Drawing.Point(554, 101);
            this.comboBoxCriterionType.Name = "comboBoxCriterionType";
            this.comboBoxCriterionType.Size = new System.Drawing.Size(151, 33);
            this.comboBoxCriterionType.TabIndex = 3;
            this.comboBoxCriterionType.SelectedIndexChanged += new System.EventHandler(this.criterionType_SelectedIndexChanged);
            // 
            // listViewCriteria
            // 
            this.listViewCriteria.CheckBoxes = true;
            this.listViewCriteria.Location = new System.Drawing.Point(32, 101);
            this.listViewCriteria.Name = "listViewCriteria";
            this.listViewCriteria.Size = new System.Drawing.Size(408, 624);
            this.listViewCriteria.TabIndex = 2;
            this.listViewCriteria.UseCompatibleStateImageBehavior = false;
            this.listViewCriteria.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewCriteria_ItemChecked);
            this.listViewCriteria.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewCriteria_ItemSelectionChanged);
            // 
            // groupBoxQualitativeData
            // 
            this.groupBoxQualitativeData.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxQualitativeData.Controls.Add(this.labelCategoryWeightInfo);
            this.groupBoxQualitativeData.Controls.Add(this.labelCategoryWeight);
            this.groupBoxQualitativeData.Controls.Add(this.numericUpDownCriterionCategory);
            this.groupBoxQualitativeData.Controls.Add(this.listViewQualitativeData);
            this.groupBoxQualitativeData.Location = new System.Drawing.Point(458, 216);
            this.groupBoxQualitativeData.Name = "groupBoxQualitativeData";
            this.groupBoxQualitativeData.Size = new System.Drawing.Size(461, 509);
            this.groupBoxQualitativeData.TabIndex = 1;
            this.groupBoxQualitativeData.TabStop = false;
            this.groupBoxQualitativeData.Text = "Kategorie";
            // 
            // labelCategoryWeightInfo
            // 
            this.labelCategoryWeightInfo.AutoSize = true;
            this.labelCategoryWeightInfo.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point);
            this.labelCategoryWeightInfo.Location = new System.Drawing.Point(10, 437);
            this.labelCategoryWeightInfo.Name = "labelCategoryWeightInfo";
            this.labelCategoryWeightInfo.Size = new System.Drawing.Size(321, 40);
            this.labelCategoryWeightInfo.TabIndex = 8;
            this.labelCategoryWeightInfo.Text = "*Důležitost  kategorií je určena pětibodovou \r\nverbálně numerickou stupnicí";
            // 
            // labelCategoryWeight
            // 
            this.labelCategoryWeight.AutoSize = true;
            this.labelCategoryWeight.Location = new System.Drawing.Point(285, 57);
            this.labelCategoryWeight.Name = "labelCategoryWeight";
            this.labelCategoryWeight.Size = new System.Drawing.Size(170, 25);
            this.labelCategoryWeight.TabIndex = 7;
            this.labelCategoryWeight.Text = "Důležitost kategorie";
            // 
            // numericUpDownCriterionCategory
            // 
            this.numericUpDownCriterionCategory.Location = new System.Drawing.Point(321, 85);
            this.numericUpDownCriterionCategory.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownCriterionCategory.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCriterionCategory.Name = "numericUpDownCriterionCategory";
            this.numericUpDownCriterionCategory.Size = new System.Drawing.Size(101, 31);
            this.numericUpDownCriterionCategory.TabIndex = 5;
            this.numericUpDownCriterionCategory.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCriterionCategory.ValueChanged += new System.EventHandler(this.numericUpDownCriterionCategory_ValueChanged);
            // 
            // listViewQualitativeData
            // 
            this.listViewQualitativeData.Location = new System.Drawing.Point(10, 43);
            this.listViewQualitativeData.Name = "listViewQualitativeData";
            this.listViewQualitativeData.Size = new System.Drawing.Size(255, 378);
            this.listViewQualitativeData.TabIndex = 0;
            this.listViewQualitativeData.UseCompatibleStateImageBehavior = false;
            this.listViewQualitativeData.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewQualitativeData_ItemSelectionChanged);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.chooseRealEstatesTabPage);
            this.mainTabControl.Controls.Add(this.criteriaTab);
            this.mainTabControl.Controls.Add(this.evaluateVariantsTab);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.mainTabControl.Location = new System.Drawing.Point(0, 28);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(935, 883);
            this.mainTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.mainTabControl_Selecting);
            // 
            // chooseRealEstatesTabPage
            // 
            this.chooseRealEstatesTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(128)))), ((int)(((byte)(140)))));
            this.chooseRealEstatesTabPage.Controls.Add(this.textBoxMaxPrice);
            this.chooseRealEstatesTabPage.Controls.Add(this.textBoxMinPrice);
            this.chooseRealEstatesTabPage.Controls.Add(this.buttonChooseRealEstate);
            this.chooseRealEstatesTabPage.Controls.Add(this.labelFlatCategory);
            this.chooseRealEstatesTabPage.Controls.Add(this.groupBoxFlatCategory);
            this.chooseRealEstatesTabPage.Controls.Add(this.labelPriceRange);
            this.chooseRealEstatesTabPage.Location = new System.Drawing.Point(4, 34);
            this.chooseRealEstatesTabPage.Name = "chooseRealEstatesTabPage";
            this.chooseRealEstatesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.chooseRealEstatesTabPage.Size = new System.Drawing.Size(927, 845);
            this.chooseRealEstatesTabPage.TabIndex = 0;
            this.chooseRealEstatesTabPage.Text = "Načti data";
            // 
            // textBoxMaxPrice
            // 
            this.textBoxMaxPrice.Location = new System.Drawing.Point(470, 483);
            this.textBoxMaxPrice.MaxLength = 13;
            this.textBoxMaxPrice.Name = "textBoxMaxPrice";
            this.textBoxMaxPrice.Size = new System.Drawing.Size(139, 31);
            this.textBoxMaxPrice.TabIndex = 5;
            this.textBoxMaxPrice.TextChanged += new System.EventHandler(this.TextBoxPrice_TextChanged);
            this.textBoxMaxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            this.textBoxMaxPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPrice_KeyPress);
            this.textBoxMaxPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyUp);
            // 
            // textBoxMinPrice
            // 
            this.textBoxMinPrice.Location = new System.Drawing.Point(325, 483);
            this.textBoxMinPrice.MaxLength = 13;
            this.textBoxMinPrice.Name = "textBoxMinPrice";
            this.textBoxMinPrice.Size = new System.Drawing.Size(139, 31);
            this.textBoxMinPrice.TabIndex = 4;
            this.textBoxMinPrice.TextChanged += new System.EventHandler(this.TextBoxPrice_TextChanged);
            this.textBoxMinPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            this.textBoxMinPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPrice_KeyPress);
            this.textBoxMinPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyUp);
            // 
            // buttonChooseRealEstate
            // 
            this.buttonChooseRealEstate.BackColor = System.Drawing.Color.DarkSlateGray;
            this.buttonChooseRealEstate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonChooseRealEstate.Font = new System.Drawing.Font("Segoe UI", 13.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonChooseRealEstate.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonChooseRealEstate.Location = new System.Drawing.Point(398, 784);
            this.buttonChooseRealEstate.Name = "buttonChooseRealEstate";
            this.buttonChooseRealEstate.Size = new System.Drawing.Size(139, 53);
            this.buttonChooseRealEstate.TabIndex = 3;
            this.buttonChooseRealEstate.Text = "Vybrat";
            this.buttonChooseRealEstate.UseVisualStyleBackColor = false;
            this.buttonChooseRealEstate.Click += new System.EventHandler(this.ButtonChooseRealEstate_Click);
            // 
            // labelFlatCategory
            // 
            this.labelFlatCategory.AutoSize = true;
            this.labelFlatCategory.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelFlatCategory.Location = new System.Drawing.Point(441, 565);
            this.labelFlatCategory.Name = "labelFlatCategory";
            this.labelFlatCategory.Size = new System.Drawing.Size(52, 31);
            this.labelFlatCategory.TabIndex = 1;
            this.labelFlatCategory.Text = "Typ";
            // 
            // groupBoxFlatCategory
            // 
            this.groupBoxFlatCategory.Controls.Add(this.checkBoxFlatTypeAll);
            this.groupBoxFlatCategory.Location = new System.Drawing.Point(67, 599);
            this.groupBoxFlatCategory.Name = "groupBoxFlatCategory";
            this.groupBoxFlatCategory.Size = new System.Drawing.Size(794, 124);
            this.groupBoxFlatCategory.TabIndex = 2;
            this.groupBoxFlatCategory.TabStop = false;
            this.groupBoxFlatCategory.Tag = "category_sub_cb";
            // 
            // checkBoxFlatTypeAll
            // 
            this.checkBoxFlatTypeAll.AutoSize = true;
            this.checkBoxFlatTypeAll.Location = new System.Drawing.Point(12, 89);
            this.checkBoxFlatTypeAll.Name = "checkBoxFlatTypeAll";
            this.checkBoxFlatTypeAll.Size = new System.Drawing.Size(64, 29);
            this.checkBoxFlatTypeAll.TabIndex = 6;
            this.checkBoxFlatTypeAll.Tag = "all";
            this.checkBoxFlatTypeAll.Text = "Vše";
            this.checkBoxFlatTypeAll.UseVisualStyleBackColor = true;
            this.checkBoxFlatTypeAll.CheckedChanged += new System.EventHandler(this.checkBoxFlatTypeAll_CheckedChanged);
            // 
            // labelPriceRange
            // 
            this.labelPriceRange.AutoSize = true;
            this.labelPriceRange.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelPriceRange.Location = new System.Drawing.Point(432, 441);
            this.labelPriceRange.Name = "labelPriceRange";
            this.labelPriceRange.Size = new System.Drawing.Size(66, 31);
            this.labelPriceRange.TabIndex = 0;
            this.labelPriceRange.Text = "Cena";
            // 
            // Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 911);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Form";
            this.Text = "Systém vícekriteriálního rozhodování pro koupi bytu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.evaluateVariantsTab.ResumeLayout(false);
            this.groupBoxRdResult.ResumeLayout(false);
            this.groupBoxRdResult.PerformLayout();
            this.groupBoxNdResult.ResumeLayout(false);
            this.groupBoxNdResult.PerformLayout();
            this.groupBoxStResult.ResumeLayout(false);
            this.groupBoxStResult.PerformLayout();
            this.criteriaTab.ResumeLayout(false);
            this.criteriaTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCriterionWeight)).EndInit();
            this.groupBoxQualitativeData.ResumeLayout(false);
            this.groupBoxQualitativeData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCriterionCategory)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.chooseRealEstatesTabPage.ResumeLayout(false);
            this.chooseRealEstatesTabPage.PerformLayout();
            this.groupBoxFlatCategory.ResumeLayout(false);
            this.groupBoxFlatCategory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private LiveCharts.WinForms.GeoMap geoMap;
        private System.Windows.Forms.TabPage evaluateVariantsTab;
        private System.Windows.Forms.TabPage criteriaTab;
        private System.Windows.Forms.ListView listViewCriteria;
        private System.Windows.Forms.GroupBox groupBoxQualitativeData;
        private System.Windows.Forms.ListView listViewQualitativeData;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage chooseRealEstatesTabPage;
        private System.Windows.Forms.TextBox textBoxMaxPrice;
        private System.Windows.Forms.TextBox textBoxMinPrice;
        private System.Windows.Forms.Button buttonChooseRealEstate;
        private System.Windows.Forms.Label labelFlatCategory;
        private System.Windows.Forms.GroupBox groupBoxFlatCategory;
        private System.Windows.Forms.Label labelPriceRange;
        private System.Windows.Forms.NumericUpDown numericUpDownCriterionWeight;
        private System.Windows.Forms.ComboBox comboBoxCriterionType;
        private System.Windows.Forms.NumericUpDown numericUpDownCriterionCategory;
        private System.Windows.Forms.Label labelCriterionWeight;
        private System.Windows.Forms.Label labelCriterionType;
        private System.Windows.Forms.Label labelCategoryWeight;
        private System.Windows.Forms.Label labelCategoryWeightInfo;
        private System.Windows.Forms.CheckBox checkBoxFlatTypeAll;
        private LiveChartsCore.SkiaSharpView.WinForms.PolarChart polarChartVariants;
        private System.Windows.Forms.Button buttonEvaluate;
        private System.Windows.Forms.GroupBox groupBoxRdResult;
        private System.Windows.Forms.GroupBox groupBoxNdResult;
        private System.Windows.Forms.GroupBox groupBoxStResult;
        private System.Windows.Forms.ComboBox comboBoxMethod;
        private System.Windows.Forms.Label labelRdResult;
        private System.Windows.Forms.Label labelNdResult;
        private System.Windows.Forms.Label labelStResult;
        private System.Windows.Forms.LinkLabel linkLabelRdResult;
        private System.Windows.Forms.LinkLabel linkLabelNdResult;
        private System.Windows.Forms.LinkLabel linkLabelStResult;
        private System.Windows.Forms.Label labelSelectedCriterion;
        private System.Windows.Forms.CheckBox checkBoxAutoComputeWeight;
        private System.Windows.Forms.Button buttonPrintResult;
        private System.Windows.Forms.ToolStripMenuItem informationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
    }
}

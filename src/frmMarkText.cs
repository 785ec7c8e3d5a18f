/*
 * Dialog for label placement in a 3D scene. The three position buttons act as one choice: the
 * picked button turns flat and the other two return to standard style, so the choice is held only
 * in those styles. On load it fills the layer list with the names of the scene's layers and
 * selects the first; setScene must be called before the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.TDV
{
	public class frmMarkText : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button BtnUp;
		private System.Windows.Forms.Button btnButtom;
		private System.Windows.Forms.Button BtnCenter;
		private System.Windows.Forms.CheckBox ChkViewMarkText;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox CmbLayersName;
		private System.Windows.Forms.ComboBox CmbField;
		private System.Windows.Forms.Label LabMarkField;
		private IScene myScene = null;

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.BtnUp = new System.Windows.Forms.Button();
            this.btnButtom = new System.Windows.Forms.Button();
            this.BtnCenter = new System.Windows.Forms.Button();
            this.ChkViewMarkText = new System.Windows.Forms.CheckBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.CmbLayersName = new System.Windows.Forms.ComboBox();
            this.CmbField = new System.Windows.Forms.ComboBox();
            this.LabMarkField = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "标注位置:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(15, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 92);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // BtnUp
            // 
            this.BtnUp.Location = new System.Drawing.Point(35, 33);
            this.BtnUp.Name = "BtnUp";
            this.BtnUp.Size = new System.Drawing.Size(80, 22);
            this.BtnUp.TabIndex = 2;
            this.BtnUp.Text = "对象上方";
            this.BtnUp.Click += new System.EventHandler(this.BtnUp_Click);
            // 
            // btnButtom
            // 
            this.btnButtom.Location = new System.Drawing.Point(35, 89);
            this.btnButtom.Name = "btnButtom";
            this.btnButtom.Size = new System.Drawing.Size(80, 20);
            this.btnButtom.TabIndex = 3;
            this.btnButtom.Text = "对象下方";
            this.btnButtom.Click += new System.EventHandler(this.btnButtom_Click);
            // 
            // BtnCenter
            // 
            this.BtnCenter.Location = new System.Drawing.Point(35, 61);
            this.BtnCenter.Name = "BtnCenter";
            this.BtnCenter.Size = new System.Drawing.Size(80, 20);
            this.BtnCenter.TabIndex = 6;
            this.BtnCenter.Text = "对象上";
            this.BtnCenter.Click += new System.EventHandler(this.BtnCenter_Click);
            // 
            // ChkViewMarkText
            // 
            this.ChkViewMarkText.AutoSize = true;
            this.ChkViewMarkText.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ChkViewMarkText.Location = new System.Drawing.Point(15, 205);
            this.ChkViewMarkText.Name = "ChkViewMarkText";
            this.ChkViewMarkText.Size = new System.Drawing.Size(86, 18);
            this.ChkViewMarkText.TabIndex = 7;
            this.ChkViewMarkText.Text = "显示标注";
            // 
            // BtnOK
            // 
            this.BtnOK.Location = new System.Drawing.Point(21, 229);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(53, 22);
            this.BtnOK.TabIndex = 8;
            this.BtnOK.Text = "&O 确定";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(83, 229);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(53, 22);
            this.BtnCancel.TabIndex = 9;
            this.BtnCancel.Text = "&C 取消";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "选择图层:";
            // 
            // CmbLayersName
            // 
            this.CmbLayersName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbLayersName.FormattingEnabled = true;
            this.CmbLayersName.Location = new System.Drawing.Point(15, 136);
            this.CmbLayersName.Name = "CmbLayersName";
            this.CmbLayersName.Size = new System.Drawing.Size(119, 20);
            this.CmbLayersName.TabIndex = 11;
            // 
            // CmbField
            // 
            this.CmbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbField.FormattingEnabled = true;
            this.CmbField.Location = new System.Drawing.Point(15, 177);
            this.CmbField.Name = "CmbField";
            this.CmbField.Size = new System.Drawing.Size(119, 20);
            this.CmbField.TabIndex = 13;
            // 
            // LabMarkField
            // 
            this.LabMarkField.AutoSize = true;
            this.LabMarkField.Location = new System.Drawing.Point(16, 163);
            this.LabMarkField.Name = "LabMarkField";
            this.LabMarkField.Size = new System.Drawing.Size(59, 12);
            this.LabMarkField.TabIndex = 12;
            this.LabMarkField.Text = "标注字段:";
            // 
            // frmMarkText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(149, 261);
            this.Controls.Add(this.CmbField);
            this.Controls.Add(this.LabMarkField);
            this.Controls.Add(this.CmbLayersName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.ChkViewMarkText);
            this.Controls.Add(this.BtnCenter);
            this.Controls.Add(this.btnButtom);
            this.Controls.Add(this.BtnUp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMarkText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标注设置";
            this.Load += new System.EventHandler(this.FormMarkText_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Write-only; the scene is read only when the form loads.
        /// </summary>
        public ESRI.ArcGIS.Analyst3D.IScene setScene
		{
			set { myScene = value; }
		}
		#endregion

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		public frmMarkText()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		private void BtnLeft_Click(object sender, System.EventArgs e)
		{
		}

		private void BtnRight_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Marks "above" as the chosen position. BtnCenter_Click and btnButtom_Click do the same
		/// for the other two buttons.
		/// </summary>
		private void BtnUp_Click(object sender, System.EventArgs e)
		{
			BtnUp.FlatStyle     = FlatStyle.Flat;
			BtnCenter.FlatStyle = FlatStyle.Standard;
			btnButtom.FlatStyle = FlatStyle.Standard;
		}

		private void BtnCenter_Click(object sender, System.EventArgs e)
		{
			BtnUp.FlatStyle     =  FlatStyle.Standard;
			BtnCenter.FlatStyle =  FlatStyle.Flat;
			btnButtom.FlatStyle =  FlatStyle.Standard;
		}

		private void btnButtom_Click(object sender, System.EventArgs e)
		{
			BtnUp.FlatStyle     =FlatStyle.Standard;
			BtnCenter.FlatStyle = FlatStyle.Standard;
			btnButtom.FlatStyle = FlatStyle.Flat;
		}

		private void FormMarkText_Load(object sender, System.EventArgs e)
		{   
			ReadLayerName(myScene);
		}
		private void ReadLayerName(ESRI.ArcGIS.Analyst3D.IScene inScene)
		{
			CmbLayersName.Items.Clear();
			// Names are added in layer index order, so combo item j is scene layer j.
			for(int j=0;j<=inScene.LayerCount-1;j++)
			{
				CmbLayersName.Items.Add(inScene.get_Layer(j).Name);
			}
			// With no layers the combo stays empty and nothing is selected. Otherwise, setting
			// Text on a drop-down list selects the item with that text, which is the first layer.
			if (CmbLayersName.Items.Count > 0)
				CmbLayersName.Text = CmbLayersName.Items[0].ToString();
			CmbLayersName.Refresh();
		}
	}
}

/*
 * Dialog that toggles the visibility of each layer of a 3D scene. On load it lists the scene's
 * layers with checkboxes ticked by their current visibility and records those states in BlChecked.
 * Apply copies the ticks to the layers by index and refreshes the scene viewers, and Reset
 * restores the recorded ticks. OK applies and closes; Cancel resets, applies and closes, which
 * puts back the visibility seen at load. Any tick change enables Apply and Reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.TDV
{
	public class frmLayerList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LabTitle;
		private System.Windows.Forms.ListView LstLayers;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Label LableLine;
		private System.Windows.Forms.Button BtnUse;
		private System.Windows.Forms.Button BtnReset;
		private System.Windows.Forms.Button BtnCancel;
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
            this.LabTitle = new System.Windows.Forms.Label();
            this.LstLayers = new System.Windows.Forms.ListView();
            this.BtnOK = new System.Windows.Forms.Button();
            this.LableLine = new System.Windows.Forms.Label();
            this.BtnUse = new System.Windows.Forms.Button();
            this.BtnReset = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabTitle
            // 
            this.LabTitle.AutoSize = true;
            this.LabTitle.Location = new System.Drawing.Point(9, 9);
            this.LabTitle.Name = "LabTitle";
            this.LabTitle.Size = new System.Drawing.Size(58, 12);
            this.LabTitle.TabIndex = 0;
            this.LabTitle.Text = "选择图层:";
            // 
            // LstLayers
            // 
            this.LstLayers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LstLayers.CheckBoxes = true;
            this.LstLayers.Location = new System.Drawing.Point(11, 24);
            this.LstLayers.Name = "LstLayers";
            this.LstLayers.Size = new System.Drawing.Size(269, 169);
            this.LstLayers.TabIndex = 1;
            this.LstLayers.View = System.Windows.Forms.View.Details;
            this.LstLayers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LstLayers_ItemCheck);
            // 
            // BtnOK
            // 
            this.BtnOK.Location = new System.Drawing.Point(35, 217);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(53, 26);
            this.BtnOK.TabIndex = 2;
            this.BtnOK.Text = "&O 确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // LableLine
            // 
            this.LableLine.BackColor = System.Drawing.Color.Black;
            this.LableLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LableLine.Location = new System.Drawing.Point(11, 203);
            this.LableLine.Name = "LableLine";
            this.LableLine.Size = new System.Drawing.Size(269, 2);
            this.LableLine.TabIndex = 3;
            // 
            // BtnUse
            // 
            this.BtnUse.Location = new System.Drawing.Point(94, 217);
            this.BtnUse.Name = "BtnUse";
            this.BtnUse.Size = new System.Drawing.Size(54, 26);
            this.BtnUse.TabIndex = 4;
            this.BtnUse.Text = "&U 应用";
            this.BtnUse.Click += new System.EventHandler(this.BtnUse_Click);
            // 
            // BtnReset
            // 
            this.BtnReset.Enabled = false;
            this.BtnReset.Location = new System.Drawing.Point(154, 217);
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.Size = new System.Drawing.Size(54, 26);
            this.BtnReset.TabIndex = 5;
            this.BtnReset.Text = "&R 重置";
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(214, 217);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(54, 26);
            this.BtnCancel.TabIndex = 6;
            this.BtnCancel.Text = "&C 取消";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // frmLayerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 254);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnReset);
            this.Controls.Add(this.BtnUse);
            this.Controls.Add(this.LableLine);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.LstLayers);
            this.Controls.Add(this.LabTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormLayerList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加/移除图层";
            this.Load += new System.EventHandler(this.FormLayerList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();



		}
		#endregion

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds each layer's visibility as read at load, by layer index. Only the first LayerCount
		/// entries are used, and there is room for 9999.
		/// </summary>
		public bool[] BlChecked = new bool[9999];
		public frmLayerList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        private void FormLayerList_Load(object sender, EventArgs e)
		{
			InitLst();
		}
		private void InitLst()
		{
			//设定显示样式：详细资料
			LstLayers.Clear();
			LstLayers.View       = View.Details;
			LstLayers.CheckBoxes = true;
			//添加图层名称列
			LstLayers.Columns.Add("图层名称",(int) (LstLayers.Width*0.8));
			this.Text  = "控制图层";
			BtnOK.Text = "&O 确定";
			//读取场景中所有图层
			ILayer ipLayer;
			ListViewItem lstItem;
			// List item i always stands for scene layer i, and Apply and Reset rely on this order.
			// myScene must be set through inScene before the form loads.
			for(int i=0;i<=myScene.LayerCount -1;i++)
			{
				ipLayer = myScene.get_Layer(i);
				IFeatureLayer ipFeatureLayer = ipLayer as IFeatureLayer;
				// Feature layers show their feature class alias, and other layers show their layer
				// name.
				lstItem            = LstLayers.Items.Add(ipFeatureLayer != null ? ipFeatureLayer.FeatureClass.AliasName : ipLayer.Name); 
				lstItem.Checked    =  myScene.get_Layer(i).Visible; 
				BlChecked[i]       =  myScene.get_Layer(i).Visible;//保存原始数据
			}
			LstLayers.Refresh();
		}

		public ESRI.ArcGIS.Analyst3D.IScene inScene
		{
			set { myScene = value; }
		}

		private void BtnReset_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<= LstLayers.Items.Count -1; i++)
			{
				LstLayers.Items[i].Checked = BlChecked[i];
			}     
			LstLayers.Refresh();
			BtnUse.Enabled   = true;
		}

		private void BtnUse_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<= LstLayers.Items.Count -1;i++)
			{
				// Item i is written back to scene layer i, so the scene's layer count must not
				// drop below the list's item count while the form is open.
				myScene.get_Layer(i).Visible = LstLayers.Items[i].Checked;
			}
			myScene.SceneGraph.RefreshViewers();
			BtnUse.Enabled = false;
		}
		private void LstLayers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{		
			BtnUse.Enabled   = true;
			BtnReset.Enabled = true;
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			BtnUse_Click(sender,e);
			BtnUse.Enabled = true;
			Close();
		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting first means the apply inside BtnOK_Click writes the load-time visibility
			// back to the scene.
			BtnReset_Click(sender,e);
			BtnOK_Click(sender,e);
		}		
	}
}

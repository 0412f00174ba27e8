/*
 * Shows recorded moves in a read-only dialog as a four-level tree of date, phase, subphase and
 * then one node per move, with each move node built by the move itself. The constructor calls
 * InitializeComponent first so that the tree view exists before its image list and nodes are set.
 * The OK button only closes the form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
	internal class ViewGameHistoryDialog : Form
	{
		private Label germanStrategicWarfareLabel;
		private TreeView gameMovesTreeView;
		private Button OkButton;
		
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Shared icon size for the tree's image list; the move image loaded from resources is
		/// scaled to this size.
		/// </summary>
		public static Size TREE_IMAGE_SIZE = new Size(25,25);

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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.germanStrategicWarfareLabel = new System.Windows.Forms.Label();
			this.gameMovesTreeView = new System.Windows.Forms.TreeView();
			this.OkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// germanStrategicWarfareLabel
			// 
			this.germanStrategicWarfareLabel.AutoSize = true;
			this.germanStrategicWarfareLabel.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.germanStrategicWarfareLabel.Location = new System.Drawing.Point(195, 9);
			this.germanStrategicWarfareLabel.Name = "germanStrategicWarfareLabel";
			this.germanStrategicWarfareLabel.Size = new System.Drawing.Size(205, 25);
			this.germanStrategicWarfareLabel.TabIndex = 4;
			this.germanStrategicWarfareLabel.Text = "View Game History";
			// 
			// gameMovesTreeView
			// 
			this.gameMovesTreeView.BackColor = System.Drawing.SystemColors.ControlDark;
			this.gameMovesTreeView.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gameMovesTreeView.Location = new System.Drawing.Point(1, 38);
			this.gameMovesTreeView.Name = "gameMovesTreeView";
			this.gameMovesTreeView.Size = new System.Drawing.Size(593, 505);
			this.gameMovesTreeView.TabIndex = 5;
			// 
			// OkButton
			// 
			this.OkButton.FlatStyle = FlatStyle.Flat;
			this.OkButton.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OkButton.Location = new System.Drawing.Point(262, 549);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(70, 25);
			this.OkButton.TabIndex = 36;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// ViewGameHistoryDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(594, 584);
			this.ControlBox = false;
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.gameMovesTreeView);
			this.Controls.Add(this.germanStrategicWarfareLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewGameHistoryDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		
		#endregion
		
		public ViewGameHistoryDialog(Dictionary<GameTurn.GameDate,
		                             Dictionary<GameTurn.GamePhase,
		                             Dictionary<GameTurn.GameSubPhase, List<Move>>>> listOfMoves)
		{
			InitializeComponent();
			
			Assembly _assembly = Assembly.GetExecutingAssembly();
			// The manifest name must match the embedded resource exactly, or the stream is null
			// and loading the image below fails.
			Stream moveImageStream = _assembly.GetManifestResourceStream("EuropeEngulfed.NET.Resources.move.png");

			this.gameMovesTreeView.ImageList = new ImageList();
			this.gameMovesTreeView.ImageList.ImageSize = ViewGameHistoryDialog.TREE_IMAGE_SIZE;
			this.gameMovesTreeView.ImageList.Images.Add(new Bitmap(Image.FromStream(moveImageStream)));

			TreeNode dateNode, phaseNode, subphaseNode;
			// Nodes appear in the dictionaries' enumeration order, since no sorting is applied at
			// any level.
			foreach(GameTurn.GameDate date in listOfMoves.Keys)
			{
				dateNode = new TreeNode(GameTurn.GameDateToString(date));
				
				this.gameMovesTreeView.Nodes.Add(dateNode);
				foreach(GameTurn.GamePhase phase in listOfMoves[date].Keys)
				{
					phaseNode = new TreeNode(GameTurn.GamePhaseToString(phase));
					dateNode.Nodes.Add(phaseNode);
					foreach(GameTurn.GameSubPhase subphase in listOfMoves[date][phase].Keys)
					{
						subphaseNode = new TreeNode(GameTurn.GameSubPhaseToString(subphase));
						phaseNode.Nodes.Add(subphaseNode);
						foreach(Move move in listOfMoves[date][phase][subphase])
						{
							// Each move builds its own tree node, and the tree view is passed to
							// that call.
							subphaseNode.Nodes.Add(move.GetMoveTreeNode(gameMovesTreeView));
						}
					}
				}
			}
		}
		
		void OkButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}

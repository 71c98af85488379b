/*
 * Lists a StationExplorer's tree nodes in the tree's depth-first order and owner-draws each entry,
 * indented by its level, with the icon from the tree's image list. Assigning StationExplorer
 * rebuilds the list and selects the explorer's selected node, and drawing reads the icons back
 * through the same explorer's view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalmeVik.Config.Tool
{
	 public class TreeComboBox : ComboBox
	 {
		 private StationExplorer _StationExplorer;
		 
		 public TreeComboBox()
			 : base()
		 {
			 this.DrawMode = DrawMode.OwnerDrawFixed;
		 }
		 
		 public StationExplorer StationExplorer
		 {
			 get {
				 return _StationExplorer;
			 }
			 set {
				 // The list is cleared first, so assigning null, or an explorer with no view,
				 // leaves it empty.
				 this.Items.Clear();
				 _StationExplorer = value;
				 if (_StationExplorer == null)
				 {
					return;
				 }
				 var tree = _StationExplorer.View;
				 if (tree == null)
				 {
					 return;
				 }
				 foreach (ItemNode node in tree.Nodes)
				 {
					 this.AddNode(node);
				 }
				 this.SelectedItem = _StationExplorer.SelectedNode;
			 }
		 }
		 
		 private TreeView TreeView
		 {
			 get {
				 var manager = this.StationExplorer;
				 if (manager == null)
				 {
					 return null;
				 }
				 return manager.View;
			 }
		 }
		 
		 private void AddNode(ItemNode node)
		 {
			 if (node == null)
			 {
				 return;
			 }
			 
			 // Returning before the recursion drops the node's whole subtree as well as the node
			 // itself.
			 if ((node.IsTagWithDevice) || (node.IsTagWithSymbol))
			 {
				 return;				
			 }
			 
			 this.Items.Add(node);
			 foreach (ItemNode childNode in node.Nodes)
			 {
				 this.AddNode(childNode);
			 }
		 }
		 
		 protected override void OnDrawItem(DrawItemEventArgs e)
		 {
			 base.OnDrawItem(e);
			 if (this.Items.Count == 0)
			 {
				 return;
			 } 
			 if (e.Index <= -1)
			 {
				 return;
			 }
			 bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			 Color backColor;
			 Color foreColor;
			 bool isEditing = (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit;
			 if (isSelected)
			 {
				 backColor = SystemColors.Highlight;
				 foreColor = SystemColors.HighlightText;
			 }
			 else
			 {
				 backColor = this.BackColor;
				 foreColor = this.ForeColor;
			 }
			 var node = (System.Windows.Forms.TreeNode)this.Items[e.Index];
			 // For example, a level 2 node is shifted 32 pixels in the drop-down, while the edit
			 // portion shows it flush left.
			 var indentWidth = isEditing?0:node.Level * 16;
			 //Icon
			 var r = new Rectangle(e.Bounds.X + indentWidth, e.Bounds.Y , e.Bounds.Height,e.Bounds.Height);
			 var icon = this.GetIcon(node.ImageIndex);
			 if (icon != null)
			 {
				 e.Graphics.DrawImage(icon, r);
				 // The image list hands out a new copy of the image on each call.
				 icon.Dispose();
			 }
			 //Text
			 var textSize = e.Graphics.MeasureString(node.Text, e.Font);
			 // The background is filled only behind the text width. It starts 2 pixels right of
			 // the square icon, whose side equals the item height.
			 var textBounds = new Rectangle(r.Right + 2, e.Bounds.Y, (int)textSize.Width, e.Bounds.Height);
			 using (var backBrush = new SolidBrush(backColor))
			 {
				 e.Graphics.FillRectangle(backBrush,textBounds);
			 }
			 if (isSelected)
			 {
				 ControlPaint.DrawFocusRectangle(e.Graphics, textBounds, foreColor, backColor);
			 }
			 using (var foreBrush = new SolidBrush(foreColor))
			 {
				 // Centres the text vertically with a 1 pixel downward nudge: for a height of 20
				 // and a text height of 14, the text lands at Y + 4.
				 e.Graphics.DrawString(node.Text, e.Font, foreBrush, r.Right + 2, e.Bounds.Y + (e.Bounds.Height - textSize.Height) / 2 + 1);
			 }
		 }
		 
		 private Image GetIcon(int imageIndex)
		 {
			 // A negative index means no image is set, and a missing explorer, view or image list
			 // also yields no icon.
			 if (imageIndex < 0)
			 {
				 return null;
			 }
			 TreeView tree = this.TreeView;
			 if (tree == null)
			 {
				 return null;
			 }
			 var imageList = tree.ImageList;
			 if (imageList == null)
			 {
				 return null;
			 }
			 return imageList.Images[imageIndex];
		 }
	 }
}

/*
 * Shows an item as a tree node coloured by its verification result, red for Error and black for
 * Normal, and carries that colour up through its ancestor nodes. Red climbs at once, but an
 * ancestor returns to black only when its own item is not in error and every child is black.
 * Removing a node makes its former parent recheck its colour.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DalmeVik.Config.Items;
namespace DalmeVik.Config.Tool
{
	 public class StationExplorerNode : ItemNode
	 {
		 
		 public StationExplorerNode(ItemManager item)
			 : base(item)
		 { 
		 }
		 
		 /// <summary>
		 /// With no item this yields an empty array rather than null, so callers can iterate
		 /// without a check.
		 /// </summary>
		 protected override ItemManager[] Items
		 {
			 get 
			 {
				 var item = this.Tag;
				 if (item == null)
				 {
					return new ItemManager[0];
				 }
				 return item.Items;
			 }
		 }
		 
		 public bool Enable
		 {
			 get {
				 var item = this.Tag;
				 if (item == null)
				 {
					 return false;
				 }
				 return item.Enable;
			 }
			 // Writes through to the item and then refreshes the node with Update; without an item
			 // the value is dropped and the getter reports false.
			 set {
				  var item = this.Tag;
				  if (item == null)
				  {
					  return;
				  }
				  item.Enable = value;
				  this.Update();
			 }
		 }
		 
		 private static readonly Color NORMAL_COLOR = Color.Black;
		 
		 private static readonly Color ERROR_COLOR = Color.Red;
		 
		 protected override ItemNode CreateInstance(ItemManager newItem)
		 {
			 return new StationExplorerNode(newItem);
		 }
		 
		 protected override void AfrerAddAsNewNode(ItemNode newNode)
		 {
			 var node = newNode as StationExplorerNode;
			 if (node == null)
			 {
				 return;
			 }
			node.SetVerificationResultColor();
		 }
		 
		 protected override int GetImageIndex()
		 {
			 return ImageResource.GetStationExplorerImageIndex(this.Tag);
		 }
		 
		 protected override void AfterUpdate()
		 {
			 this.SetVerificationResultColor();
		 }
		 
		 protected override void AfterChangeItem()
		 {
			 this.SetVerificationResultColor();
		 }
		 
		 public override void Remove()
		 {
			 // The parent is read before base.Remove, because a removed node no longer has a
			 // parent. Afterwards the parent rechecks whether it can go back to black now that
			 // this child is gone.
			 var parentNode = this.Parent as StationExplorerNode;
			 base.Remove();
			 if (parentNode != null)
			 {
				 parentNode.UpdateItemColor(NORMAL_COLOR);
			 }
		 }
		 
		 private void SetVerificationResultColor()
		 {
			 var item = this.Tag;
			 if (item == null)
			 {
				 return;
			 }
			 Color color;
			 if (item.VerificationResult == ItemVerificationResult.Error)
			 {
				 color = ERROR_COLOR;
			 }
			 else if (item.VerificationResult == ItemVerificationResult.Normal)
			 {
				 color = NORMAL_COLOR;
			 }
			 else
			 {
				 // Any other verification result leaves the colour as it is.
				 return;
			 }
			 this.UpdateItemColor(color);
		 }
		 
		 private void UpdateItemColor(Color color)
		 {
			 // Stops where the colour already matches, which also ends the climb up the tree.
			 if (this.ForeColor == color)
			 {
				 return;
			 }
			 if (color == NORMAL_COLOR)
			 {
				 // A node whose own item has an error stays red whatever its children show.
				 if (this.Tag != null && this.Tag.VerificationResult == ItemVerificationResult.Error)
				 {
					 return;
				 }
				 // If one child is still red, this node stays red and the climb ends here.
				 foreach (StationExplorerNode childNode in this.Nodes)
				 {
					 if (childNode.ForeColor != color)
					 {
						 return;
					 }
				 }
			 }
			 this.ForeColor = color;
			 var parentNode = this.Parent as StationExplorerNode;
			 if (parentNode == null)
			 {
				 return;
			 }
			 parentNode.UpdateItemColor(color);
		 }
		 
		 public ItemNode AddTagGroup()
		 {
			 var item = this.Tag;
			 if (item == null)
			 {
				 return null;
			 }
			 var name = item.GetNewName(ItemType.TagGroup);
			 var newItem = new TagGroup(item, name, DataType.Group);

			 var node = this.AddItem(newItem, true);
			 var tree = this.TreeView;
			 if (tree != null)
			 {
				 // Label editing is switched on before BeginEdit so the new group's name can be
				 // typed straight away.
				 tree.LabelEdit = true;
				 node.BeginEdit();
			 }
			 return node;
		 }
	 }
}

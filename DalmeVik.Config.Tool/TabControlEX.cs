/*
 * Moves keyboard focus into the first control of the selected tab whenever the selection changes
 * or the tab control itself gets focus.
 */
using System;
using System.Windows.Forms;
namespace DalmeVik.Config.Tool
{
	 public class TabControlEX : TabControl
	 {
		 protected override void OnSelectedIndexChanged(EventArgs e)
		 {
			 base.OnSelectedIndexChanged(e);
			 this.ActivateTabPage(this.SelectedTab);
		 }
		 
		 protected override void OnGotFocus(EventArgs e)
		 {
			 this.ActivateTabPage(this.SelectedTab);
			 base.OnGotFocus(e);
		 }
		 
		 public void ActivateTabPage(TabPage page)
		 {
			 // A null page, or a page with no controls, is ignored.
			 if (page == null)
			 {
				 return;
			 }
			 if (page.Controls.Count <= 0)
			 {
				 return;
			 }
			 var control = page.Controls[0];
			 if (control == null)
			 {
				 return;
			 }
			 control.Focus();
		 }
	 }
}

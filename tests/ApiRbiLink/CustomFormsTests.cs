/*
 * Drives two API RBI custom forms against new records. Clicking the data-mapping query form's
 * browse button opens a catalog dialog, which the two FormDriver handlers answer; the picked
 * query's catalog path must then appear in the record. The master-detail form must keep its detail
 * group hidden until the new master record is saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ApiRbiCustomForms;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Registry.Catalog.Control;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Tests.Integration;
using Xunit;

namespace Beldavia.Tests.ApiRbiLink
{
	/// <summary>
	/// xUnit runs tests that share a collection one at a time, so these tests never run alongside
	/// the others in "Records".
	/// </summary>
	[Collection("Records")]
	public class CustomFormsTests
	{
		[Fact]
		public void TheDataMappingQueryFormsBrowseButtonWritesThePickedQueryPath()
		{
			ApplicationUser user = new ApplicationUser("admin");
			Entity query = Entity.NewEntity(user, MetadataReader.CreateInstance(user).EntityFamilies.FindItem("MI_MPPG_QRY").Key);
			using (ApiRbiDataMappingQueryForm form = new ApiRbiDataMappingQueryForm())
			using (new FormDriver<CatalogDialogForm>(
				dialog =>
				{
					// The first handler walks the folder tree from its first root node down to
					// Data Mapping. Single fails the test if any folder is missing or appears more
					// than once.
					TreeView folders = dialog.Controls.OfType<TreeView>().Single();
					TreeNode node = folders.Nodes[0];
					foreach (string folder in new[] { "Beldavia", "Modules", "Risk Based Inspection", "Data Mapping" })
						node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
					folders.SelectedNode = node;
				},
				dialog =>
				{
					// The second handler selects the query by its text and confirms the dialog
					// through its accept button.
					dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Component to Analysis").Selected = true;
					dialog.AcceptButton.PerformClick();
				}))
			{
				form.DisplayRecord(query, null);
				FormDriver<CatalogDialogForm>.Find<Button>(form, "buttonCatalog").PerformClick();
			}
			Assert.Equal(@"Public\Beldavia\Modules\Risk Based Inspection\Data Mapping\Component to Analysis", query.Fields["MI_MPPG_QRY_QUERY_C"].Value);
		}

		[Fact]
		public void TheMasterDetailFormShowsTheDetailOnceANewMasterIsSaved()
		{
			ApplicationUser user = new ApplicationUser("admin");
			Entity analysis = Entity.NewEntity(user, MetadataReader.CreateInstance(user).EntityFamilies.FindItem("MI_ARANAL00").Key);
			// The form type is loaded by name. Passing true makes GetType throw if the assembly or
			// type cannot be found.
			Control form = (Control)Activator.CreateInstance(Type.GetType("Beldavia.ApiRbiLink.CustomForms.ApiRbiDynamicMasterDetail, Beldavia.ApiRbiLink", true));
			using (Form host = new Form())
			{
				host.Controls.Add(form);
				host.Show();
				((IBeldaviaDatasheetControl)form).DisplayRecord(analysis, new RenderingInfoReader(user, analysis.Family).Datasheets["MI API RBI Analysis Master Detail"]);
				GroupBox detail = form.Controls.OfType<GroupBox>().Single();
				Assert.False(detail.Visible);

				// The master is given an ID and saved; saving is the step expected to show the
				// detail group.
				analysis.Fields["MI_AN_ANALY_ID_CHR"].Value = "Master";
				analysis.Update();

				Assert.True(detail.Visible);
			}
		}
	}
}

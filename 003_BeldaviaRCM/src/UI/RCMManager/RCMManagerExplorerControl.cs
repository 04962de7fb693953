/*
 * Shows an RCM or FMEA analysis as a tree in which each node gets an icon chosen by its family ID.
 * It builds a context menu that depends on the node's type and on what is pending on the
 * clipboard, and it carries out cut, copy, paste and create-child against the analysis object
 * model. A right-click goes through ShowContextMenu to BuildMenu, whose items only raise this
 * control's public events; the host handles those events and calls back into methods such as
 * CutSelectedBranch, PasteBranch or LinkNewEntity. The clipboard lives in the inherited
 * _nodeToCopy and _nodeToCut fields. Cutting clears the pending copy, and copying clears the
 * pending cut. _analysis must be set before any method that looks up model nodes by entity key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Common.Exception.UI;
using Beldavia.Core.Catalog.DataClasses;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Events;
using Beldavia.Core.Metadata;
using Beldavia.Core.Utilities;
using Beldavia.Registry.Explorer.UI;
using COMMON = Beldavia.Common;
using CORE = Beldavia.Core;
using BeldaviaControls = Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaStyles;
using Resources = Beldavia.RCM.UI.Properties.Resources;
using Strings = Beldavia.Common.Utility.StringSupport.Strings;
using TASKPANES = Beldavia.Common.Controls.UI.RibbonTaskPanes;
using UTILS = Beldavia.Core.Utilities;


namespace Beldavia.RCM.UI.RCMManager
{
	/// <summary>
	/// Summary description for RCMManagerExplorerControl.
	/// </summary>
	public class RCMManagerExplorerControl : Beldavia.Registry.Explorer.UI.ExplorerControl
	{
        #region Events
        
        /// <summary>
        /// Raised by the menu items that BuildMenu creates. This control only wires them up, so the
        /// host decides what each command does, for example calling CutSelectedBranch when
        /// ContextMenuCut fires.
        /// </summary>
        public event EventHandler ContextMenuSave;
        public event EventHandler ContextMenuCut;
        public event EventHandler ContextMenuCopy;
        public event EventHandler ContextMenuPaste;
        public event EventHandler ContextMenuDelete;
        public event EventHandler ContextMenuNew;
        public event EventHandler ContextMenuRefDoc;
        public event EventHandler ContextMenuHide;
        public event EventHandler ContextMenuShow;
        public event EventHandler ContextMenuShowAll;
        public event EventHandler ContextMenuHelp;
        public event EventHandler ReportItemClicked;
        public event EventHandler ContextMenuSaveTemplate;
        public event EventHandler ContextMenuLoadTemplate;

        #endregion

        /// <summary>
        /// Object model behind the tree. PasteBranch and LinkNewEntity find model nodes in it
        /// through the entity key of a tree node, so it must be assigned before either is called.
        /// </summary>
        private Beldavia.RCM.Client.AnalysisBase _analysis = null;
        /// <summary>
        /// Assigned by the host, not derived here. LinkNewEntity uses it to choose which child type
        /// to create, and BuildMenu uses it to decide whether to offer Show All.
        /// </summary>
        private Beldavia.RCM.Client.NodeType _selectedNodeType = Beldavia.RCM.Client.NodeType.None;

        /// <summary>
        /// When false, VerifyPositionInTree returns at once and the tree is never re-sorted after
        /// an edit.
        /// </summary>
        internal bool _sortTree = true;
        /// <summary>
        /// Tells PasteBranch whether Clone takes the whole subtree. CopySelectedBranch changes it
        /// only when the selected node has children and the user answers Yes or No.
        /// </summary>
        internal bool _copyChildren = true;
        
        /// <summary>
        /// Maps a family ID to its image index. Normal icons use 0–6 and dimmed ones use 7–13,
        /// matching the SetKeyName order in InitializeComponent, so each dimmed index is the normal
        /// index plus seven. Reordering the image list means updating both maps.
        /// </summary>
        private static readonly Dictionary<string, int> _familyIcons;
        private static readonly Dictionary<string, int> _dimmedFamilyIcons;

        /// <summary>
        /// Cache from family key to the name of its ID field, shared by all instances and built
        /// once on first use by getIDField.
        /// </summary>
        private static Hashtable familyIdFields = null;

        private Beldavia.RCM.Client.AnalysisType _type = Beldavia.RCM.Client.AnalysisType.RCM;

		/// <summary>
		/// Runs once per type before first use, so GetImageIndex can be static and read both maps
		/// without any setup.
		/// </summary>
		static RCMManagerExplorerControl()
		{
			_familyIcons = new Dictionary<string, int>();
			
			_familyIcons.Add("MI_RCMANALY", 0);
			_familyIcons.Add("MI_RCMFUNCN", 1);
			_familyIcons.Add("MI_RCMFFAIL", 2);
			_familyIcons.Add("MI_RCMFMODE", 3);
			_familyIcons.Add("MI_RCMFEFFT", 4);
			_familyIcons.Add("MI_RECRCM",   5);
			_familyIcons.Add("MI_RCMEQPMT", 6);

			_dimmedFamilyIcons = new Dictionary<string, int>();


			_dimmedFamilyIcons.Add("MI_RCMANALY", 7);
			_dimmedFamilyIcons.Add("MI_RCMFUNCN", 8);
			_dimmedFamilyIcons.Add("MI_RCMFFAIL", 9);
			_dimmedFamilyIcons.Add("MI_RCMFMODE", 10);
			_dimmedFamilyIcons.Add("MI_RCMFEFFT", 11);
			_dimmedFamilyIcons.Add("MI_RECRCM", 12);
			_dimmedFamilyIcons.Add("MI_RCMEQPMT", 13);
		}

		#region Fields
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion	
		/// <summary>
		/// OverrideBeldaviaStyle is set before InitializeComponent runs. After that, family nodes
		/// are turned off and preloaded mode is turned on; both are inherited flags.
		/// </summary>
		public RCMManagerExplorerControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			OverrideBeldaviaStyle = true;

			InitializeComponent();
			
			LoadingLabel.BackColor = BeldaviaControls.BeldaviaTransparentColor;
			
			ShowFamilyNodes = false;
			_preloadedMode = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Wraps the shared imageList with a rendering reader built from the inherited user, so
		/// user must already be set when this is called.
		/// </summary>
		public void InitializeFamilyImageListControl()
		{
			this.familyImageList = new Beldavia.Registry.Explorer.UI.FamilyImageListControl(new CORE.RenderingInfo.Reader.RenderingInfoReader(user), imageList, 0, 0);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCMManagerExplorerControl));
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.Images.SetKeyName(0, "analysis.gif");
			this.imageList.Images.SetKeyName(1, "function.gif");
			this.imageList.Images.SetKeyName(2, "functionalfailure.gif");
			this.imageList.Images.SetKeyName(3, "failuremode.gif");
			this.imageList.Images.SetKeyName(4, "failureeffect.gif");
			this.imageList.Images.SetKeyName(5, "rcmaction.gif");
			this.imageList.Images.SetKeyName(6, "system.gif");
			this.imageList.Images.SetKeyName(7, "analysis_pale.png");
			this.imageList.Images.SetKeyName(8, "function_pale.gif");
			this.imageList.Images.SetKeyName(9, "functionalfailure_pale.gif");
			this.imageList.Images.SetKeyName(10, "failuremode_pale.gif");
			this.imageList.Images.SetKeyName(11, "failureeffect_pale.gif");
			this.imageList.Images.SetKeyName(12, "rcmaction_pale.gif");
			this.imageList.Images.SetKeyName(13, "system_pale.gif");
			// 
			// viewMenu
			// 
			resources.ApplyResources(this.viewMenu, "viewMenu");
			// 
			// RCMManagerExplorerControl
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "RCMManagerExplorerControl";
			this.CustomImageIndexRequestedHandler += new FamilyImageListControl.CustomImageIndexRequestedHandler(this.RCMManagerExplorerControl_CustomImageIndexRequestedHandler);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Copy takes precedence over cut. The result is empty when nothing is pending, or when the
		/// copied node's entity has no family.
		/// </summary>
		public string PasteNodeFamilyID
		{
			get
			{
				if (_nodeToCopy != null)
				{
					if (((EntityNode)_nodeToCopy).Entity.Family == null)
					{
						return string.Empty;
					}
					return ((EntityNode)_nodeToCopy).Entity.Family.ID;
				}
				else if (_nodeToCut != null)
					return ((EntityNode)_nodeToCut).Entity.Family.ID;

				return string.Empty;
			}
		}

		public Beldavia.RCM.Client.AnalysisBase Analysis
		{
			get
			{
				return _analysis;
			}
			set
			{
				_analysis = value;
			}
		}

		public Beldavia.RCM.Client.NodeType SelectedRCMNodeType
		{
			get
			{
				return _selectedNodeType;
			}
			set
			{
				_selectedNodeType = value;
			}
		}

		public Beldavia.RCM.Client.AnalysisType AnalysisType
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Marks the selected node to be moved and drops any pending copy. A selected entity node
		/// is required, because its family ID is read straight away.
		/// </summary>
		public void CutSelectedBranch()
		{
			_nodeToCopy = null;
			
			if (_nodeToCut != null)
			{
				// Restores the previous cut node's normal icon before the new node replaces it, so
				// only one node looks dimmed at a time. Both the normal and the selected index are
				// set, so the node looks the same whether or not it is selected.
				_nodeToCut.SelectedImageIndex = _nodeToCut.ImageIndex = GetImageIndex(((EntityNode)_nodeToCut).Entity.Family.ID, false);
			}

			_nodeToCut = (ExplorerNode)this.TreeView.SelectedNode;
			
			// For example, a failure mode node changes from index 3 to dimmed index 10 while it
			// waits to be pasted.
			_nodeToCut.SelectedImageIndex = _nodeToCut.ImageIndex = GetImageIndex(((EntityNode)_nodeToCut).Entity.Family.ID, true);

		}
		
		/// <summary>
		/// Copying cancels a pending cut and gives the cut node its normal icon back. The selected
		/// node is expanded first so its children are loaded before the copy is made.
		/// </summary>
		public void CopySelectedBranch()
		{
			if (_nodeToCut != null)
			{
				_nodeToCut.ImageIndex = _nodeToCut.SelectedImageIndex = GetImageIndex(((EntityNode)_nodeToCut).Entity.Family.ID, false);
				_nodeToCut = null;
			}

			this.TreeView.SelectedNode.Expand();

			//Check if we should copy the children as well
			if (this.TreeView.SelectedNode.Nodes.Count > 0)
			{
				

				// Yes copies the branch and No copies only the node. Cancel leaves both
				// _nodeToCopy and _copyChildren as they were, so an earlier copy stays pending.
				COMMON.BeldaviaMsgBox.BeldaviaMsgBoxButton result = Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(
					Strings.Retrieve(Resources.COPY_CHILD_ELEMENTS),
					string.Format(Strings.Retrieve(Resources.COPY_HEADER), this.GetNodeName(_selectedNodeType)),
					COMMON.BeldaviaMsgBox.BeldaviaMsgBoxButtons.YesNoCancel,
					COMMON.BeldaviaMsgBox.BeldaviaMsgBoxIcon.MSQ);

				if (result == COMMON.BeldaviaMsgBox.BeldaviaMsgBoxButton.Yes)
				{

					this.TreeView.SelectedNode.Expand();

					_nodeToCopy = ((ExplorerNode)this.TreeView.SelectedNode).CopyBranch();
					_copyChildren = true;                                    
				}
				else if (result == COMMON.BeldaviaMsgBox.BeldaviaMsgBoxButton.No)
				{
					this.TreeView.SelectedNode.Expand();

					_nodeToCopy = ((ExplorerNode)this.TreeView.SelectedNode).CopyNode();
					_copyChildren = false;                                                        
				}

			}
			else
			{
				// A leaf is copied as a single node, and _copyChildren keeps its previous value;
				// PasteBranch still passes that value to Clone.
				_nodeToCopy = ((ExplorerNode)this.TreeView.SelectedNode).CopyNode();
			}
		}
		
		/// <summary>
		/// Moves or copies the clipboard node under the selected node in the model, then rebuilds
		/// the tree from the model. Updates are suspended until the finally block runs.
		/// </summary>
		public void PasteBranch()
		{
			TreeNode selectedNode = this.TreeView.SelectedNode;

			try
			{
				this.TreeView.BeginUpdate();

				if (_nodeToCopy != null)
				{
					// The copy is cloned from the model node that matches the copied entity's key,
					// merged into the target and saved. _nodeToCopy is not cleared, so the same
					// copy can be pasted again.
					Beldavia.RCM.Client.AnalysisNode copiedAnalysisNode = _analysis.FindNode(((EntityNode)_nodeToCopy).Entity.Key).Clone(_copyChildren) as Beldavia.RCM.Client.AnalysisNode;
					Beldavia.RCM.Client.AnalysisNode targetDOM = _analysis.FindNode(((EntityNode) selectedNode).Entity.Key);

					targetDOM.MergeChild(copiedAnalysisNode);
					targetDOM.Save();
				}
				else if (_nodeToCut != null)
				{
					// The old parent is read before the merge, because merging the model node
					// under the new parent moves it away.
					Beldavia.RCM.Client.AnalysisNode analysisNodeToCut = _analysis.FindNode(((EntityNode)_nodeToCut).Entity.Key);

					EntityNode oldParent = _nodeToCut.Parent as EntityNode;

					Beldavia.RCM.Client.AnalysisNode node = _analysis.FindNode(((EntityNode)selectedNode).Entity.Key);
					
					node.MergeChild(analysisNodeToCut);
					node.Save();
					
					// Reload the old parent so the tree doesn't show the copied node twice
					oldParent.ReloadChildren();

					// A cut is used up by one paste, which also ends the dimmed-icon state for
					// that node.
					_nodeToCut = null;
				}
			}
			catch (Exception ex)
			{
				var errDlg = new ErrorDialog();
				errDlg.Exception = ex;
				errDlg.ShowDialog(this);
			}
			finally
			{
				((EntityNode)TreeView.SelectedNode).ReloadChildren();
				this.TreeView.SelectedNode = selectedNode;
				this.TreeView.EndUpdate();
			}
		}
		
		/// <summary>
		/// Selects the parent for a moment so LinkNewEntity creates a child of it, then reselects
		/// the original node. The child's type still comes from _selectedNodeType, which this
		/// method does not change.
		/// </summary>
		public void LinkSibling()
		{
			if (this.TreeView.SelectedNode.Parent != null)
			{
				TreeNode selectedNode = this.TreeView.SelectedNode;
				this.TreeView.SelectedNode = this.TreeView.SelectedNode.Parent;
				this.LinkNewEntity();
				this.TreeView.SelectedNode = selectedNode;
			}
		}
		
		/// <summary>
		/// Creates a child under the selected node, saves it at once, then selects it in the tree.
		/// A missing model node for the selected entity raises a BeldaviaException.
		/// </summary>
		public void LinkNewEntity()
		{
			Entity updateEnt = ((EntityNode) this.TreeView.SelectedNode).Entity;
			
			Beldavia.RCM.Client.AnalysisNode owner = _analysis.FindNode(updateEnt.Key);

			if (owner == null)
				throw new Beldavia.Core.Internals.BeldaviaException(string.Format(Beldavia.RCM.UI.Properties.Resources.ANALYSIS_NODE_NOT_FOUND, updateEnt.Key, updateEnt.ID));

			Beldavia.RCM.Client.AnalysisNode newNode = null;

			// Child type by selected type: Analysis gives Function for RCM or Equipment for FMEA,
			// Function gives FunctionalFailure, FunctionalFailure gives FailureMode, FailureMode
			// gives FailureEffect, FailureEffect gives Recommendation, and Equipment gives
			// FailureMode. Any other type, Recommendation included, throws.
			switch (this._selectedNodeType)
			{
				case Beldavia.RCM.Client.NodeType.Analysis:

					if (this.AnalysisType == Beldavia.RCM.Client.AnalysisType.RCM)
					{
						newNode = Beldavia.RCM.Client.Function.CreateNew((Beldavia.RCM.Client.RCMAnalysis)_analysis);
					}
					else if (this.AnalysisType == Beldavia.RCM.Client.AnalysisType.FMEA)
					{
						newNode = Beldavia.RCM.Client.Equipment.CreateNew(_analysis, 0);
					}

					// For an Analysis whose type is neither RCM nor FMEA, newNode stays null and
					// the method ends without creating anything.
					break;

				case Beldavia.RCM.Client.NodeType.Function:
					
					newNode = Beldavia.RCM.Client.FunctionalFailure.CreateNew(owner as Beldavia.RCM.Client.Function);
					
					break;

				case Beldavia.RCM.Client.NodeType.FunctionalFailure:
					
					newNode = Beldavia.RCM.Client.FailureMode.CreateNew(owner as Beldavia.RCM.Client.FunctionalFailure);
					
					break;

				case Beldavia.RCM.Client.NodeType.FailureMode:

					// The site key comes from the analysis entity's field and stays 0 when that
					// field holds DBNull.
					long siteKey = 0;
					if (this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value != System.DBNull.Value)
						siteKey = System.Convert.ToInt64(this._analysis.Entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value);

					newNode = Beldavia.RCM.Client.FailureEffect.CreateNew(owner as Beldavia.RCM.Client.FailureMode, siteKey);
					
					break;
				
				case Beldavia.RCM.Client.NodeType.FailureEffect:

					newNode = Beldavia.RCM.Client.RCMRecommendation.CreateNew(owner as Beldavia.RCM.Client.FailureEffect);

					break;

				case Beldavia.RCM.Client.NodeType.Equipment:
					newNode = Beldavia.RCM.Client.FailureMode.CreateNew(owner as Beldavia.RCM.Client.Equipment);
					break;

				default:
					throw new NotImplementedException("Not implemented for all nodes");
					
			}

			// After the save the owner's children are reloaded, and the new node is found by
			// comparing entity keys, since the reloaded tree nodes are new objects.
			if (newNode != null)
			{
				newNode.SaveImmediate();
				
				if (owner != null)
				{
					((EntityNode) this.TreeView.SelectedNode).ReloadChildren();

					foreach(TreeNode node in this.TreeView.SelectedNode.Nodes)
					{
						if (node is EntityNode && ((EntityNode)node).Entity.Key == newNode.Entity.Key)
						{
							this.TreeView.SelectedNode = node;
							this.TreeView.Focus();
							break;
						}
					}
				}
			}

		}
		
		/// <summary>
		/// Passes false so the new link does not take the selection.
		/// </summary>
		public void LinkExistingEntity(Entity relatedEnt)
		{
            bool selectAfter = false;
         
			((EntityNode) this.TreeView.SelectedNode).LinkExistingEntity(relatedEnt, selectAfter);
		}
		
		public void HideChildren()
		{
			this.TreeView.SelectedNode.Collapse();
		}

        public void ShowChildren()
		{
			this.TreeView.SelectedNode.Expand();
		}

		/// <summary>
		/// Layout, tree updates and the _suspendUpdates flag are all turned off around the
		/// recursive expand. The finally block restores them in reverse order, even when expanding
		/// throws.
		/// </summary>
		public void ShowAll()
		{
			try
			{
				this.SuspendLayout();
				this.BeginUpdateTreeView();
				_suspendUpdates = true;

				this.ExpandAllDescendants(this.TreeView.SelectedNode);
			}
			finally
			{
				_suspendUpdates = false;
				this.EndUpdateTreeView();

				this.ResumeLayout();
			}
		}

		/// <summary>
		/// Re-sorts only when the changed entity is the selected node and its text no longer sits
		/// between its siblings. The whole tree is sorted, then the node is selected again because
		/// sorting can move it.
		/// </summary>
		public void VerifyPositionInTree(Entity changed)
		{
			if( !this._sortTree )
				return;

			// This is a bit of a hack really, but ...
			EntityNode node = this.TreeView.SelectedNode as EntityNode;

			if( node != null && node.Entity.Key == changed.Key && !this.OrderIsCorrect(node, node.PrevNode, node.NextNode) )
			{
				try
				{
					this.TreeView.BeginUpdate();

					this.TreeView.Sort();
					this.TreeView.SelectedNode = node;
				}
				finally
				{
					this.TreeView.EndUpdate();
				}
			}

		}


		/// <summary>
		/// Checks only the two neighbours, using string.CompareTo. For example, prev "Alpha", node
		/// "Zeta", next "Beta" returns false because "Zeta" sorts after "Beta". A node with no
		/// siblings is always in order.
		/// </summary>
		private bool OrderIsCorrect(TreeNode node, TreeNode prevNode, TreeNode nextNode)
		{
			if( prevNode == null && nextNode == null )
				return true;
			else if( prevNode != null && node.Text.CompareTo( prevNode.Text ) < 0 )
				return false;
			else if( nextNode != null && node.Text.CompareTo( nextNode.Text ) > 0 )
				return false;

			return true;
		}

		
		/// <summary>
		/// Each node is expanded before its children are enumerated, so children that load on
		/// expand are present. Recursion depth equals the subtree's depth.
		/// </summary>
		private void ExpandAllDescendants(TreeNode nodeToExpand)
		{
			nodeToExpand.Expand();

			IEnumerator e = nodeToExpand.Nodes.GetEnumerator();
			while (e.MoveNext())
			{
				this.ExpandAllDescendants((TreeNode)e.Current);
			}
		}

		/// <summary>
		/// Walks up from the selection and collapses each ancestor, leaving the root node selected
		/// at the end.
		/// </summary>
		public void CollapseAll()
		{
			this.TreeView.BeginUpdate();

			this.TreeView.SelectedNode.Collapse();

			while (this.TreeView.SelectedNode.Parent != null)
			{
				this.TreeView.SelectedNode = this.TreeView.SelectedNode.Parent;
				this.TreeView.SelectedNode.Collapse();
			}

			this.TreeView.EndUpdate();
		}

		/// <summary>
		/// At the root, Parent is null, so the selection is cleared.
		/// </summary>
		public void SelectParentNode()
		{
			if (this.TreeView.SelectedNode != null)
			{
				this.TreeView.SelectedNode = this.TreeView.SelectedNode.Parent;
			}
		}
		
		/// <summary>
		/// Expands the whole tree, unlike ShowAll, which expands only the selected subtree and
		/// suspends updates while doing so.
		/// </summary>
		public void ExpandAll()
		{
			this.TreeView.ExpandAll();
		}
		
		#endregion

		
		#region Private Methods

		/// <summary>
		/// Invokes when 'show context meu' action is performed on a tree node.
		/// </summary>
		protected override void ShowContextMenu(TreeNode node, Point pt)
		{
            // The wait cursor is set first, and the finally block resets it even on the early
            // returns when there is no node or the click falls outside the node's bounds.
            try
            {
                System.Windows.Forms.ContextMenu contextMenu;
                SetWaitCursor();

                if (node == null)
                    return;

                if (!node.Bounds.Contains(pt))
                    return;

                contextMenu = new ContextMenu();

                // BuildMenu reads TreeView.SelectedNode, not the node parameter, so the menu
                // reflects the current selection.
                contextMenu = BuildMenu();

                if (contextMenu != null || contextMenu.MenuItems.Count > 0)
                    contextMenu.Show(this.TreeView, pt);
            }
            catch (System.Exception catchEx)
            {
                ErrorDialog errDlg = new ErrorDialog();
                errDlg.Exception = catchEx;
                errDlg.ShowDialog(this);
            }
            finally
            {
                SetDefaultCursor();
            }
            
			
		}


		/// <summary>
		/// Appends all menu items to <see cref="ContextMenu"/> of TreeNode.
		/// </summary>
		/// <returns>ContextMenu.</returns>
		private ContextMenu BuildMenu()
		{
			// The selected node's type comes from its family ID. The clipboard type comes from the
			// pending copy if it has a family, otherwise from the pending cut.
			Beldavia.RCM.Client.NodeType selectedType = Beldavia.RCM.Client.RCMHierarchy.GetType(((EntityNode) this.TreeView.SelectedNode).Entity.Family.ID);

			Beldavia.RCM.Client.NodeType nodeToCopyType = Beldavia.RCM.Client.NodeType.None;

			if (_nodeToCopy != null && ((EntityNode)_nodeToCopy).Entity.Family != null)
			{
				nodeToCopyType = Beldavia.RCM.Client.RCMHierarchy.GetType(((EntityNode)_nodeToCopy).Entity.Family.ID);
			}
			else if (_nodeToCut != null && ((EntityNode)_nodeToCut).Entity.Family.ID != null)
			{
				nodeToCopyType = Beldavia.RCM.Client.RCMHierarchy.GetType(((EntityNode)_nodeToCut).Entity.Family.ID);
			}

			string nodeNameUnlocalized = GetNodeNameUnlocalized(selectedType);
			string nodeName = GetNodeName(selectedType);
			string newStr = GetNewCaption(selectedType);

			//CREATING AND BUILDING THE CONTEXT MENU
			ContextMenu contextMenu = new ContextMenu();
			contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Save), ContextMenuSave));

			// When the selected entity's key is 0, the menu holds only Save, a separator and Help.
			if (base.SelectedEntity().Key != 0)
			{

				//Save As a template
				
				contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
					
				//Save As a template
				contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.SaveTemplate),
					new System.EventHandler(ContextMenuSaveTemplate.Invoke)));

				// RCM_NT_RECOMMENDATION doesn't have children templates.
				if (selectedType != Beldavia.RCM.Client.NodeType.Recommendation)
				{
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.LoadTemplate),
						new System.EventHandler(ContextMenuLoadTemplate.Invoke)));
				}
				
				contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
				
				// RCM_NT_ANALYSIS is the root node. No cut, copy, or paste for this type
				if (selectedType != Beldavia.RCM.Client.NodeType.Analysis)
				{
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Cut), ContextMenuCut));
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Copy), ContextMenuCopy));
				}

				//If selected node is the parent and there is a child node in the clipboard than paste option
				if (this.AnalysisType == Beldavia.RCM.Client.AnalysisType.FMEA && nodeToCopyType == Beldavia.RCM.Client.NodeType.Equipment)
				{
					nodeToCopyType = Beldavia.RCM.Client.NodeType.Analysis;
				}
				else if (this.AnalysisType == Beldavia.RCM.Client.AnalysisType.FMEA && nodeToCopyType == Beldavia.RCM.Client.NodeType.FailureMode)
				{
					nodeToCopyType = Beldavia.RCM.Client.NodeType.Equipment;
				}
				else
				{
					// if there are copied items that aren't analysis nodes than we can paste
					nodeToCopyType = nodeToCopyType - 1;
				}

				if (nodeToCopyType != Beldavia.RCM.Client.NodeType.None && selectedType == nodeToCopyType)
				{
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Paste), ContextMenuPaste));                
				}

				if (base.SelectedEntity().Key != 0)
				{
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Delete), ContextMenuDelete));
				}

				contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
				
				// The "New" item appears only when GetNewCaption returns text, so Recommendation
				// and unknown types get none.
				if (newStr != string.Empty)
				{
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(newStr, ContextMenuNew));
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
				}

				contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.ReferenceDocs), ContextMenuRefDoc));

				//Reports
				//This is for the reports
                MenuItem reports = new MenuItem(Strings.Retrieve(Resources.REPORTS_GROUP_TEXT, nodeName));
				CatalogManager cm = new CatalogManager(user);

				if (cm != null)
				{
					// Report items come from a catalog folder named by analysis type and the
					// unlocalized node name, for example "Public\Beldavia\Modules\RCM\Mode". The
					// localized name is not used here, since the folder path must match the
					// catalog regardless of language.
					Folder folder = cm.FindFolderByPath(string.Format("Public\\Beldavia\\Modules\\{0}\\{1}", this.AnalysisType.ToString(), nodeNameUnlocalized));
					
					// The Reports submenu is added whenever the folder has any items, but only
					// items of type Report become entries, so it can be empty when the folder
					// holds no reports.
					if (folder != null && folder.CatalogItems.Count > 0)
					{
						contextMenu.MenuItems.Add(reports);
						foreach (CatalogItem ci in folder.CatalogItems)
						{
							if (ci.Type == CatalogItemType.Report)
							{
								reports.MenuItems.Add(new System.Windows.Forms.MenuItem(ci.ID, ReportItemClicked));
							}
						}
					}
				}

				//This is the second menu items for the context menu
				if (TreeView.SelectedNode.Nodes.Count > 0)
				{
					// The toggle shows Hide Children when the node is expanded and Show Children
					// when it is collapsed. Nodes with no children get neither item.
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
					contextMenu.MenuItems.Add(TreeView.SelectedNode.IsExpanded ?
						new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.HideChildren), ContextMenuHide) :
						new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.ShowChildren), ContextMenuShow));
				}

				// RCM_NT_ANALYSIS and RCM_NT_RECOMMENDATION  Don't allow show alls
				if (this.SelectedRCMNodeType != Beldavia.RCM.Client.NodeType.Analysis && SelectedRCMNodeType != Beldavia.RCM.Client.NodeType.Recommendation)
				{
					// This test uses the host-set SelectedRCMNodeType, not selectedType derived
					// from the node's family, so the two can differ if the host does not keep them
					// in step.
					contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve("ShowAll"), ContextMenuShowAll));
				}
			}

			//Help
			contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
			// Help and its separator are added for every node, including those whose key is 0.
			contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(Strings.Retrieve(Resources.Help), ContextMenuHelp));

			return contextMenu;
		}


		/// <summary>
		/// Based on nodeType, returns the caption.
		/// </summary>
		/// <returns>string</returns>
		private string GetNewCaption(Beldavia.RCM.Client.NodeType nodeType)
		{
			// Each caption names the child that LinkNewEntity creates for the same type.
			// FunctionalFailure and Equipment both give NewMode, and any analysis type other than
			// RCM gives NewEquipment for the Analysis node.
			string str;
			
			switch (nodeType)
			{
				case Beldavia.RCM.Client.NodeType.Analysis:

					if (this._type == Beldavia.RCM.Client.AnalysisType.RCM)
					{
						str = Strings.Retrieve(Resources.NewFunction);
					}
					else
					{
						str = Strings.Retrieve(Resources.NewEquipment);
					}
					break;

				case Beldavia.RCM.Client.NodeType.Function:
					str = Strings.Retrieve(Resources.NewFailure);
					break;

				case Beldavia.RCM.Client.NodeType.FunctionalFailure:
					str = Strings.Retrieve(Resources.NewMode);
					break;

				case Beldavia.RCM.Client.NodeType.FailureMode:
					str = Strings.Retrieve(Resources.NewEffect);
					break;

				case Beldavia.RCM.Client.NodeType.FailureEffect:
					str = Strings.Retrieve(Resources.NewRecommendation);
					break;

				case Beldavia.RCM.Client.NodeType.Recommendation:
					str = string.Empty;
					break;

				case Beldavia.RCM.Client.NodeType.Equipment:
					str = Strings.Retrieve(Resources.NewMode);
					break;

				default:
					str = string.Empty;
					break;

			}

			return str;
		}


		/// <summary>
		/// Based on nodeType, returns node name
		/// </summary>
		/// <returns>node name as string</returns>
		private string GetNodeName(Beldavia.RCM.Client.NodeType nodeType)
		{
			// Localized names used in the copy dialog's title and in the Reports group caption.
			string str;
			switch (nodeType)
			{
				case Beldavia.RCM.Client.NodeType.Analysis:
					str = Strings.Retrieve(Resources.Analysis);
					break;

				case Beldavia.RCM.Client.NodeType.Function:
					str = Strings.Retrieve(Resources.Function);
					break;

				case Beldavia.RCM.Client.NodeType.FunctionalFailure:
					str = Strings.Retrieve(Resources.Failure);
					break;

				case Beldavia.RCM.Client.NodeType.FailureMode:
					str = Strings.Retrieve(Resources.FailureMode);
					break;

				case Beldavia.RCM.Client.NodeType.FailureEffect:
					str = Strings.Retrieve(Resources.Effect);
					break;

				case Beldavia.RCM.Client.NodeType.Recommendation:
					str = Strings.Retrieve(Resources.Recommendation);
 					break;

				case Beldavia.RCM.Client.NodeType.Equipment:
					str = Strings.Retrieve(Resources.Equipment);
					break;

				default:
					str = string.Empty;
					break;
			}
			return str;
		}


		/// <summary>
		/// Based on nodeType, returns node unlocalized name.
		/// </summary>
		/// <returns>node name as string</returns>
		private string GetNodeNameUnlocalized(Beldavia.RCM.Client.NodeType nodeType)
		{
			// These fixed names form the last segment of the report catalog path, so they must
			// match the catalog folders. FunctionalFailure maps to "Failure" and FailureMode maps
			// to "Mode", not to the enum names.
			string str;
			switch (nodeType)
			{
				case Beldavia.RCM.Client.NodeType.Analysis:
					str = "Analysis";
					break;

				case Beldavia.RCM.Client.NodeType.Function:
					str = "Function";
					break;

				case Beldavia.RCM.Client.NodeType.FunctionalFailure:
					str = "Failure";
					break;

				case Beldavia.RCM.Client.NodeType.FailureMode:
					str = "Mode";
					break;

				case Beldavia.RCM.Client.NodeType.FailureEffect:
					str = "Effect";
					break;

				case Beldavia.RCM.Client.NodeType.Recommendation:
					str = "Recommendation";
					break;

				case Beldavia.RCM.Client.NodeType.Equipment:
					str = "Equipment";
					break;

				default:
					str = string.Empty;
					break;
			}
			return str;
		}


		/// <summary>
		/// Returns the ID Field for the matching Family
		/// </summary>
		private string getIDField(Entity enty)
		{
			// The first call builds the shared map by looking up each of the seven family IDs
			// through a metadata reader for the current user. Later calls only read the map.
			if (RCMManagerExplorerControl.familyIdFields == null)
			{
				MetadataReader mr = MetadataReader.CreateInstance(user);
				RCMManagerExplorerControl.familyIdFields = new Hashtable();
				
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMANALY").Key, "MI_AN_ANALY_ID_CHR");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMFUNCN").Key, "MI_RCMFUNCN_ID_C");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMFFAIL").Key, "MI_RCMFFAIL_ID_C");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMFMODE").Key, "MI_RCMFMODE_ID_C");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMFEFFT").Key, "MI_RCMFEFFT_ID_C");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RECRCM").Key, "MI_REC_ID");
				RCMManagerExplorerControl.familyIdFields.Add(mr.EntityFamilies.FindItem("MI_RCMEQPMT").Key, "MI_RCMEQPMT_ID_C");
			}

			// Families outside the map give null from the Hashtable, which this method turns into
			// an empty string.
			string strIdField = (string)RCMManagerExplorerControl.familyIdFields[((EntityFamily) enty.Family).Key];
			if (strIdField != null)
			{
				return strIdField;
			}
			return string.Empty;
		}

		
		/// <summary>
		/// The base control asks for an icon by family ID. An unknown ID gives -1, and the caller's
		/// index is then left unchanged.
		/// </summary>
		private void RCMManagerExplorerControl_CustomImageIndexRequestedHandler(object sender, string id, ref int index)
		{
			int i = GetImageIndex(id, false);
			if (i >= 0)
			{
				index = i;

			}
		}

		/// <summary>
		/// For example, "MI_RCMFMODE" gives 3 when dimmed is false and 10 when it is true. An ID in
		/// neither map gives -1.
		/// </summary>
		private static int GetImageIndex(string id, bool dimmed)
		{
			if (!dimmed)
			{
				if (_familyIcons.ContainsKey(id))
				{
					return _familyIcons[id];
				}

				return -1;
			}

			if (_dimmedFamilyIcons.ContainsKey(id))
			{
				return _dimmedFamilyIcons[id];
			}

			return -1;

		}
		#endregion
	}

}

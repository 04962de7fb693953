/*
 * Imports a list of components when its window is first activated, writing one progress line per
 * entry to a read-only text box. Callers fill the public ImportList with ArrayLists whose first
 * five entries are the identifying codes for one component. For each entry the code asks E2GClient
 * for the component type, finds the matching entity family, and queries whether a component with
 * those five codes already exists; if not, it creates the component, a second entity held in
 * criticality, and a relationship between them, then calls APIRBIGetData to fill criticality. The
 * Stop button sets a flag that the loop checks before each entry and after each entry's data
 * fetch, where the just-created records are marked for deletion. Closing clears both flags so the
 * same instance runs again on its next activation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;
using Beldavia.Registry.Framework;
using Beldavia.Registry.Framework.ExceptionVisualizer.UI;

namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
    public class ImportNewList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Guards the import so it runs once per showing; Activated fires again whenever the window
        /// regains focus, including during the Application.DoEvents call inside the loop.
        /// </summary>
        private bool _activated;
        /// <summary>
        /// Set by stopButton_Click; read by the loop condition and by the check after
        /// Application.DoEvents.
        /// </summary>
        private bool _stopped;
        /// <summary>
        /// Each element is cast to ArrayList and its entries 0 to 4 are read with ToString, so
        /// every element needs at least five non-null entries.
        /// </summary>
        public ArrayList ImportList;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button stopButton;
        private System.ComponentModel.Container components;

        #region Constructor
        /// <summary>
        /// The list is created before InitializeComponent, so callers can fill it straight after
        /// construction and before showing the form.
        /// </summary>
        public ImportNewList()
        {
            //
            // Required for Windows Form Designer support
            //
            ImportList = new ArrayList();
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only on explicit disposal is the designer component container released; the base
            // form then disposes its controls.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNewList));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // stopButton
            // 
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.Name = "stopButton";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // ImportNewList
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(212)), ((System.Byte)(215)));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.textBox1);
            this.Name = "ImportNewList";
            this.Activated += new System.EventHandler(this.ImportNewList_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ImportNewList_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Win Event methods
        private void ImportNewList_Activated(object sender, System.EventArgs e)
        {
            if (!_activated)
            {
                // Clears any text from an earlier run of this same instance.
                textBox1.Text = string.Empty;
                bool errorExist = false;

                // The flag is set before any work so a re-activation while the loop is running
                // does not start a second import.
                _activated = true;
                // While importing, only Stop is usable; Close is re-enabled by Stop, by an empty
                // list, or when the loop finishes without being stopped.
                this.stopButton.Enabled = true;
                this.closeButton.Enabled = false;
                this.ActiveControl = closeButton;

                // An empty list writes one message and ends; errorExist stays false, so no error
                // suffix is added.
                if (ImportList.Count == 0)
                {  // nothing to import spit out a message and bail.
                    textBox1.AppendText(Resources.Retrieve("NO_COMPONENTS_TO_IMPORT"));
					this.Update();

					this.stopButton.Enabled = false;
					this.closeButton.Enabled = true;
					return;
                }

                // Runs until the list ends or the stop flag is set; a stop seen here skips the
                // rest of the list.
                for (int i = 0; i < ImportList.Count && !_stopped; i++)
                {
                    MetadataReader metadataReader;
                    // Stays null until the component has been saved, so the catch block deletes
                    // something only when a component record exists.
                    Entity savedComp = null;

                    try
                    {
                        // Progress line with the five codes joined by " | " and a COUNT text built
                        // from the 1-based position and the total, for example 3 and 10 for the
                        // third of ten rows.
                        textBox1.AppendText(Resources.Retrieve("IMPORTING") + ((ArrayList)ImportList[i])[0].ToString() + " | " +
                            ((ArrayList)ImportList[i])[1].ToString() + " | " + ((ArrayList)ImportList[i])[2].ToString() + " | " +
                            ((ArrayList)ImportList[i])[3].ToString() + " | " + ((ArrayList)ImportList[i])[4].ToString() +
                            Resources.Retrieve("COUNT", new object[] {(i + 1), ImportList.Count}) + Environment.NewLine);
                        // Update repaints now, because the loop holds the UI thread and the text
                        // box would otherwise not redraw until the handler returns.
                        this.Update();
                        // The component type comes from the E2G service for these five codes and
                        // decides the entity family used below.
                        string component_type = E2GClient.GetComponentType(((ArrayList)ImportList[i])[0].ToString(), 
                            ((ArrayList)ImportList[i])[1].ToString(), ((ArrayList)ImportList[i])[2].ToString(), 
                            ((ArrayList)ImportList[i])[3].ToString(), ((ArrayList)ImportList[i])[4].ToString(), BeldaviaApplicationContext.Current.User);
                        long fk = APIRBIAction.GetComponentFamilyKeyFromComponentType(BeldaviaApplicationContext.Current.User, component_type);
                        metadataReader = MetadataReader.CreateInstance(BeldaviaApplicationContext.Current.User);
                        // The family's ID is used as the table name in the existence query.
                        string ComponentEntity = metadataReader.EntityFamilies.FindItem(fk).ID;

                        // Single quotes in each code are doubled before being placed in the SQL
                        // literals, for example A'1 becomes A''1, so the quote does not end the
                        // string.
                        Rowset compExistsRs = new Command(BeldaviaApplicationContext.Current.User)
                        {
                            CommandText = string.Format(
                            "SELECT [{0}].ENTY_ID FROM [{0}] WHERE ([{0}].[MI_ARBICOMP_CORPO_C] = '{1}' AND " +
                            "[{0}].[MI_RBICOMPO_PLANT_C] = '{2}' AND [{0}].[MI_RBICOMPO_PROCE_UNIT_C] = '{3}' AND " +
                            "[{0}].[MI_RBICOMPO_EQUIP_C] = '{4}' AND [{0}].[MI_RBICOMPO_COMPO_C] = '{5}')", ComponentEntity,
                            ((ArrayList)ImportList[i])[0].ToString().Replace("'", "''"), ((ArrayList)ImportList[i])[1].ToString().Replace("'", "''"),
                            ((ArrayList)ImportList[i])[2].ToString().Replace("'", "''"), ((ArrayList)ImportList[i])[3].ToString().Replace("'", "''"),
                            ((ArrayList)ImportList[i])[4].ToString().Replace("'", "''"))
                        }.Execute();

                        // No matching row means the component is new; otherwise the first row's
                        // ENTY_ID is reported below as already existing.
                        if (compExistsRs.Rows.Count == 0)
                        {    
                            // The type is fetched again from the service and only "HEXTUBE" is
                            // rejected; that type is reported as not supported and nothing is
                            // created.
                            string cout = E2GClient.GetComponentType(((ArrayList)ImportList[i])[0].ToString(), 
                            ((ArrayList)ImportList[i])[1].ToString(), ((ArrayList)ImportList[i])[2].ToString(), 
                            ((ArrayList)ImportList[i])[3].ToString(), ((ArrayList)ImportList[i])[4].ToString(), BeldaviaApplicationContext.Current.User);
                            if (cout != "HEXTUBE")
                            {
                                {                                    
                                    // Create the component
                                    // First the component
                                    Entity comp = Entity.NewEntity(BeldaviaApplicationContext.Current.User, fk);
                                    // The five codes go into the same fields the existence query
                                    // filters on, so a repeated import of this row finds it and is
                                    // refused.
                                    comp.Fields.FindItem("MI_ARBICOMP_CORPO_C").Value = ((ArrayList)ImportList[i])[0].ToString();
                                    comp.Fields.FindItem("MI_RBICOMPO_PLANT_C").Value = ((ArrayList)ImportList[i])[1].ToString();
                                    comp.Fields.FindItem("MI_RBICOMPO_PROCE_UNIT_C").Value = ((ArrayList)ImportList[i])[2].ToString();
                                    comp.Fields.FindItem("MI_RBICOMPO_EQUIP_C").Value = ((ArrayList)ImportList[i])[3].ToString();
                                    comp.Fields.FindItem("MI_RBICOMPO_COMPO_C").Value = ((ArrayList)ImportList[i])[4].ToString();
                                    comp.Fields.FindItem("MI_RBICOMPO_COMPO_TYPE_C").Value = component_type;
                                    // The component is saved before anything else, and savedComp
                                    // is set right after, so a failure from here on deletes it in
                                    // the catch block.
                                    comp.Update();
                                    savedComp = comp;

                                    // Next the Criticialty Analsis
                                    EntityFamily component = (EntityFamily)metadataReader.EntityFamilies.FindItem("MI_ARANAL00");
                                    Entity criticality = Entity.NewEntity(BeldaviaApplicationContext.Current.User, component.Key);
                                    this.Update();
                                    // The same component type and five codes are copied into the
                                    // criticality entity's own fields.
                                    criticality.Fields["MI_CRITANAL_COMP_TP_C"].Value = component_type;
                                    criticality.Fields.FindItem("MI_ARANAL00_CORP_C").Value = ((ArrayList)ImportList[i])[0].ToString();
                                    criticality.Fields.FindItem("MI_CRITANAL_PLANT_C").Value = ((ArrayList)ImportList[i])[1].ToString();
                                    criticality.Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value = ((ArrayList)ImportList[i])[2].ToString();
                                    criticality.Fields.FindItem("MI_ARANAL00_EQUIP_C").Value = ((ArrayList)ImportList[i])[3].ToString();                                    
                                    criticality.Fields.FindItem("MI_CRITANAL_COMP_C").Value = ((ArrayList)ImportList[i])[4].ToString();                                    
                                    criticality.Update();

                                    // Next the relationship
                                    RelationshipFamily relFamily = (RelationshipFamily)metadataReader.RelationshipFamilies.FindItem("MIR_HSARCRAN");
                                    // The relationship runs from the component as predecessor to
                                    // criticality, using the "MIR_HSARCRAN" family, and is saved
                                    // at once.
                                    Relationship rel = Relationship.NewRelationship(BeldaviaApplicationContext.Current.User, relFamily.Key, comp, criticality);
                                    rel.Update();
                                    this.Update();

                                    // Import runs before GetData, and both receive criticality by
                                    // ref after it and its relationship have been saved.
                                    APIRBIGetData.Import(ref criticality);
                                    APIRBIGetData.GetData(ref criticality);

                                    // Pending clicks are processed here, so a Stop pressed during
                                    // this row takes effect at the check just below.
                                    Application.DoEvents();
                                    // Marks the component, criticality, criticality's successors
                                    // and their successors for deletion, two levels down, then
                                    // calls Update with UpdateMode.Full on criticality only.
                                    if (_stopped)
                                    {// rollback the import
                                        comp.MarkForDelete();
                                        criticality.MarkForDelete();
                                        criticality.LoadAllRelationships();
                                        EntityCollection childEntities = criticality.SuccessorRelationships.SuccessorCollection();
                                        foreach (Entity item in childEntities)
                                        {
                                            item.MarkForDelete();
                                            item.LoadAllRelationships();
                                            EntityCollection subChildEntities = item.SuccessorRelationships.SuccessorCollection();
                                            foreach (Entity subitem in subChildEntities)
                                            {
                                                subitem.MarkForDelete();
                                            }
                                        }
                                        criticality.Update(UpdateMode.Full);

                                        // Display feedback to the user.
                                        textBox1.AppendText(Resources.Retrieve("STOP_IMPORTING") + ((ArrayList)ImportList[i])[0].ToString() + " | " +
                                            ((ArrayList)ImportList[i])[1].ToString() + " | " + ((ArrayList)ImportList[i])[2].ToString() + " | " +
                                            ((ArrayList)ImportList[i])[3].ToString() + " | " + ((ArrayList)ImportList[i])[4].ToString() +
                                            Resources.Retrieve("COUNT", new object[] {(i + 1), ImportList.Count}) + Environment.NewLine + Environment.NewLine);
                                        // After STOPPED the loop ends because its condition checks
                                        // the flag; stopButton_Click has already switched the
                                        // buttons.
                                        textBox1.AppendText(Resources.Retrieve("STOPPED"));
                                    }
                                    else
                                    {// we're cool
                                        // Display feedback to the user.
                                        textBox1.AppendText(Resources.Retrieve("SUCCESS") + ((ArrayList)ImportList[i])[0].ToString() + " | " +
                                            ((ArrayList)ImportList[i])[1].ToString() + " | " + ((ArrayList)ImportList[i])[2].ToString() + " | " +
                                            ((ArrayList)ImportList[i])[3].ToString() + " | " + ((ArrayList)ImportList[i])[4].ToString() +
                                            Resources.Retrieve("COUNT", new object[] {(i + 1), ImportList.Count}) + Environment.NewLine + Environment.NewLine);
                                    }
                                    this.Update();
                                }
                            }
                            else
                            {
                                // The error flag only appends the WITH_ERRORS suffix at the end;
                                // the loop moves on to the next row.
                                errorExist = true;
                                textBox1.AppendText(Resources.Retrieve("FAILURE") + Resources.Retrieve("COMPONENT_TYPE_NOT_SUPPORTED") +
                                        Environment.NewLine + Environment.NewLine);
                            }
                        }
                        else
                        {
                            errorExist = true;
                            // ALREADY_EXISTS receives the ENTY_ID from the first matching row.
                            textBox1.AppendText(Resources.Retrieve("FAILURE") + Resources.Retrieve("ALREADY_EXISTS", 
                                new object[] {compExistsRs.Rows[0][0]}) + Environment.NewLine + Environment.NewLine);
                        }
                    }
                    catch (Exception exc)
                    {
                        errorExist = true;
                        // Only the saved component is deleted here; a failure of that delete is
                        // swallowed so the error line below is still written.
                        if (savedComp != null)
                        {// remove the partially imported component
                            try
                            {
                                savedComp.MarkForDelete();
                                savedComp.Update(UpdateMode.Full);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        textBox1.AppendText(Resources.Retrieve("FAILURE") + ((ArrayList)ImportList[i])[0].ToString() + " | " +
                            ((ArrayList)ImportList[i])[1].ToString() + " | " + ((ArrayList)ImportList[i])[2].ToString() + " | " +
                            ((ArrayList)ImportList[i])[3].ToString() + " | " + ((ArrayList)ImportList[i])[4].ToString() +
                            Resources.Retrieve("COUNT", new object[] {(i + 1), ImportList.Count}) + exc.Message + Environment.NewLine + Environment.NewLine);
                        this.Update();

                        // A message starting with "Insufficient privileges" ends the loop, and the
                        // remaining rows are not attempted.
                        if (exc.Message.StartsWith("Insufficient privileges"))
                        { // bail
                            textBox1.AppendText(Resources.Retrieve("STOP_PROCESSING") + Environment.NewLine);
                            break;
                        }
                    }
                }
                // When stopped, the buttons were already switched by stopButton_Click and STOPPED
                // was written instead of COMPLETED.
                if (!_stopped)
                {
					this.stopButton.Enabled = false;
					this.closeButton.Enabled = true;
                    textBox1.AppendText(Resources.Retrieve("COMPLETED"));
                }
                // The suffix follows COMPLETED or STOPPED, or stands on its own after a privileges
                // break that occurred while stopped.
                if (errorExist)
                {
                    textBox1.AppendText(" " + Resources.Retrieve("WITH_ERRORS"));
                }
            }
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clearing both flags lets the same instance import again, using whatever ImportList holds
        /// at that time, when it is shown and activated again.
        /// </summary>
        private void ImportNewList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _activated = false;
            _stopped = false;
        }

		private void stopButton_Click(object sender, System.EventArgs e)
		{ // user wants to halt import
			_stopped = true;
			this.stopButton.Enabled = false;
			this.closeButton.Enabled = true;
		}
		#endregion
    }
}

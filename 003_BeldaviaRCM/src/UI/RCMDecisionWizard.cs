/*
 * Runs a yes/no question wizard over a decision tree read from the MI_DECTRST table, then writes
 * the chosen route back onto an entity. On load the nodes are fetched and sorted by index, and the
 * 28 response texts and 6 consequence texts are built from resources. The caller must set
 * CurrentEntity first, because the query uses that entity's user. The Yes, No and Back handlers
 * move through the tree by growing or trimming _path, and each move ends in updatePage, which
 * selects the welcome, question or result page. Finish turns the path into text fields on the
 * entity, saves the entity and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.Core.DataManager;
using Beldavia.Common.Controls.UI;
using Beldavia.Core.Internals;
using Beldavia.Core.Expression;
using Beldavia.Common.Data;

using Beldavia.RCM.UI.Properties;


namespace Beldavia.RCM.UI
{
    /// <summary>
    /// Reuses the base wizard's welcome page, don't-show checkbox and Wizard control, but makes its
    /// own page moves by setting Wizard.SelectedPage in updatePage and cancels the wizard's
    /// built-in Next and Back moves.
    /// </summary>
    public class RCMDecisionWizard : BeldaviaWelcomingWizard
    {
        /// <summary>
        /// Keys of the entity fields that OnFinishButtonClick blanks and then fills: the inverted
        /// first answer, the question texts with their answers, the comma-separated node path, the
        /// last node's consequence text and its response text.
        /// </summary>
        const string HIDDEN = "MI_RCMFEFFT_HIDDE_TX";
        const string LOGIC = "MI_RCMFEFFT_LOGIC_TX";
        const string PATH = "MI_RCMFEFFT_DECIS_PATH_TX";
        const string CRITERIA = "MI_RCMFEFFT_CONSI_TX";
        const string TASK = "MI_RCMFEFFT_PROPO_TASK_TX";

        /// <summary>
        /// Tree nodes sorted by Index. Lookups such as _nodes[YesNode] and _nodes[_path[i]] treat a
        /// node's Index and its links as positions in this array, so they agree only while the
        /// stored indexes run from 0 with no gaps.
        /// </summary>
        StructureNode[] _nodes;
        /// <summary>
        /// ResponseIndex selects from these 28 texts, and ConsequenceIndex selects from the 6 in
        /// _consequences; a text's position equals its Index.
        /// </summary>
        TextNode[] _responses;
        TextNode[] _consequences;

        /// <summary>
        /// Indexes of the visited nodes in order, starting with node 0. After Back the list holds
        /// one entry beyond _pathLength until updatePage reads that entry to refocus the chosen
        /// button and removes it.
        /// </summary>
        List<int> _path;
        int     _pathLength;
        StructureNode _currentNode;
        Entity  _entity;
        /// <summary>
        /// Set only by Back, so that the next updatePage call focuses the button of the answer
        /// being undone.
        /// </summary>
        bool    _remDecision;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
       

        #region Constructors
        /// <summary>
        /// Creates the decision wizard.
        /// </summary>
        public RCMDecisionWizard() 
            : base()
        {
            InitializeComponent();
        }
        #endregion

        private ActiproSoftware.Wizard.WizardPage wizardPageQuestion;
        private System.Windows.Forms.Label labelResponse;
        private System.Windows.Forms.Label labelConsideration;
        private ActiproSoftware.Wizard.WizardPage wizardPageResult;
        private System.Windows.Forms.Label labelTask;
        private System.Windows.Forms.PictureBox considerationsPic;
        private System.Windows.Forms.PictureBox questionPic;
        private System.Windows.Forms.PictureBox resultPic;
        private System.Windows.Forms.Button yesButton;
        private System.Windows.Forms.Button noButton;

        /// <summary>
        /// Must be assigned before the form loads: GetNodes queries with this entity's
        /// ApplicationUser, and OnFinishButtonClick writes to its fields.
        /// </summary>
        public Entity CurrentEntity
        {
            get { return _entity; }
            set { _entity = value; }
        }


        /// <summary>
        /// An empty tree throws here, before any page is shown. With _pathLength at 0, updatePage
        /// opens the welcome page, or jumps straight to node 0 when the don't-show checkbox is
        /// ticked.
        /// </summary>
        private void RCMDecisionWizard_Load(object sender, EventArgs e)
        {
            _nodes = GetNodes();
            _responses = GetText(0);
            _consequences = GetText(1);

            if (_nodes.Length > 0)
            {
                _currentNode = _nodes[0];
            }
            else
            {
                throw new BeldaviaException(Resources.NO_STRUCTURE_NODES_DEFINED);
            }

            _path = new List<int>();
            _pathLength = 0;


            // Finish is also allowed from the welcome page; with an empty path it only blanks the
            // five fields and saves.
            welcomePage.FinishButtonEnabled = 
                ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;

            updatePage();
        }

        /// <summary>
        /// Builds the saved record from the path. Every step except the last adds the node's
        /// response text and YES or NO, chosen by whether the next path entry equals that node's
        /// YesNode. Example: for path 0, 3, 7, where node 0's YesNode is 3 and node 3's NoNode is
        /// 7, HIDDEN becomes "NO", LOGIC holds node 0's text with YES and node 3's text with NO,
        /// each followed by a blank line, PATH becomes "0, 3, 7", and TASK takes node 7's response
        /// text.
        /// </summary>
        protected override void OnFinishButtonClick(EventArgs e)
        {
            // Blanking first means a shorter path, or an empty one, leaves none of the entity's
            // earlier values behind.
            _entity.Fields[HIDDEN].Value = "";
            _entity.Fields[PATH].Value = "";
            _entity.Fields[LOGIC].Value = "";
            _entity.Fields[CRITERIA].Value = "";
            _entity.Fields[TASK].Value = "";
            string logicText = "";
            string pathText = "";

            for (int i = 0; i < _pathLength - 1; i++)
            {
                // Only the first answer sets HIDDEN, and it is stored inverted: Yes at the first
                // node stores "NO", and No stores "YES".
                if (i == 0)
                {
                    if (_nodes[_path[i]].YesNode == _path[i + 1])
                    {
                        _entity.Fields[HIDDEN].Value = "NO";
                    }
                    else
                    {
                        _entity.Fields[HIDDEN].Value = "YES";
                    }
                }

                logicText += _responses[_nodes[_path[i]].ResponseIndex].Text;
                

                if (_nodes[_path[i]].YesNode == _path[i + 1])
                {
                    logicText += " YES";
                }
                else
                {
                    logicText += " NO";
                }

                if (i != (_pathLength - 1))
                {
                    pathText += _path[i] + ", ";
                    logicText += "\n\n";
                }
            }

            // The last node gets no YES/NO entry; its index simply ends PATH, with no trailing
            // comma.
            if (_pathLength > 0)
            {
                pathText += _path[_pathLength - 1];
            }

            _entity.Fields[PATH].Value = pathText;
            _entity.Fields[LOGIC].Value = logicText;

            // The last node's response becomes the task whatever kind of node it is.
            if (_pathLength > 0)
            {
                _entity.Fields[TASK].Value = _responses[_nodes[_path[_pathLength - 1]].ResponseIndex].Text;

                // A ConsequenceIndex of -1 means no consideration, so CRITERIA stays blank.
                if (_nodes[_path[_pathLength - 1]].ConsequenceIndex >= 0)
                {
                    _entity.Fields[CRITERIA].Value = _consequences[_nodes[_path[_pathLength - 1]].ConsequenceIndex].Text;
                }
            }

            // If Update throws, Close is never reached and the form stays open.
            _entity.Update();

            Close();
        }
 

        /// <summary>
        /// Cancels the wizard's own move to the next page and starts the walk at node 0 instead;
        /// updatePage then picks the question or result page for that node.
        /// </summary>
        private void welcomePage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
        {
            e.Cancel = true;

            _currentNode = _nodes[0];
            _path.Add(_currentNode.Index);
            _pathLength = 1;
            updatePage();
        }

        /// <summary>
        /// Follows the Yes link. The link is checked only against the array length; a link past the
        /// end throws NODE_DOES_NOT_EXIST and leaves the path unchanged.
        /// </summary>
        private void yesButton_Click(object sender, EventArgs e)
        {
            if (_nodes.Length > _currentNode.YesNode)
            {
                _currentNode = _nodes[_currentNode.YesNode];
                _path.Add(_currentNode.Index);
                _pathLength++;
                updatePage();
            }
            else
            {
                throw new BeldaviaException(Resources.NODE_DOES_NOT_EXIST);
            }
        }

        /// <summary>
        /// Same as the Yes handler, but follows NoNode.
        /// </summary>
        private void noButton_Click(object sender, EventArgs e)
        {
            if (_nodes.Length > _currentNode.NoNode)
            {
                _currentNode = _nodes[_currentNode.NoNode];
                _path.Add(_currentNode.Index);
                _pathLength++;
                updatePage();
            }
            else
            {
                throw new BeldaviaException(Resources.NODE_DOES_NOT_EXIST);
            }
        }

        /// <summary>
        /// Back is cancelled here and handled by hand. With more than one node visited it steps to
        /// the previous path entry; from the first node it empties the path and returns to the
        /// start.
        /// </summary>
        private void Wizard_BackButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
        {
            e.Cancel = true;

            // Example: path 0, 3, 7 with length 3 becomes current node 3 with length 2. Entry 7
            // stays in _path until updatePage uses it to refocus the button and removes it.
            if (_pathLength > 1)
            {
                _remDecision = true;
                _currentNode = _nodes[_path[_pathLength - 2]];
                _pathLength--;
                updatePage();
            }
            else if (_pathLength <= 1)
            {
                _currentNode = _nodes[0];
                
                if (_path.Count > 0)
                {
                    _path.RemoveAt(_pathLength - 1);
                }
                
                _pathLength = 0;

                updatePage();
            }
        }

        /// <summary>
        /// Shows the page for the current state and sets a matching title: welcome when no node is
        /// on the path, result when the current node's YesNode is -1, and question otherwise.
        /// ResponseIndex and ConsequenceIndex are checked only against the text array lengths; an
        /// index past the end throws a BeldaviaException.
        /// </summary>
        private void updatePage()
        {
            // Hidden by default; only a question node that has a consequence shows it again.
            considerationsPic.Visible = false;

            if (_pathLength <= 0)
            {
                if (!this.dontShowWelcomeCheckBox.Checked)
                {
                    this.resultPic.Visible = false;
                    this.questionPic.Visible = false;

                    Wizard.SelectedPage = welcomePage;
                    
                }
                else
                {
                    // Auto-start: adds node 0 and calls updatePage again, which now takes a
                    // non-welcome branch because _pathLength is 1, so the recursion goes one level
                    // deep.
                    _currentNode = _nodes[0];
                    _path.Add(_currentNode.Index);
                    _pathLength = 1;
                    updatePage();
                }
            }
            else if (_currentNode.YesNode == -1) // then this is the end node
            {
                // An end node shows only its response, prefixed with the suggestion label, on the
                // result page.
                if (_responses.Length > _currentNode.ResponseIndex)
                {
                    this.labelTask.Text = Resources.SUGGESTION_TEXT + ": " + this._responses[_currentNode.ResponseIndex].Text;

                    this.resultPic.Visible = true;
                    this.questionPic.Visible = false;

                    this.Wizard.SelectedPage = wizardPageResult;
                }
                else
                {
                    throw new BeldaviaException(Resources.RESPONSE_DOES_NOT_EXIST);
                }
            }
            else
            {
                // -1 marks a question with no consideration; the label is cleared so that a
                // previous node's text does not remain.
                if (_currentNode.ConsequenceIndex == -1)
                {
                    this.labelConsideration.Text = "";
                }
                else if (_consequences.Length > _currentNode.ConsequenceIndex)
                {
                    this.considerationsPic.Visible = true;
                    this.labelConsideration.Text = Resources.CONSIDER_TEXT + ": " + _consequences[_currentNode.ConsequenceIndex].Text;
                }
                else
                {
                    throw new BeldaviaException(Resources.CONSEQUENCE_DOES_NOT_EXIST);
                }

                // The node's response text is the question being asked, and the question picture
                // replaces the result picture.
                if (_responses.Length > _currentNode.ResponseIndex)
                {
                    this.labelResponse.Text = _responses[_currentNode.ResponseIndex].Text;

                    this.resultPic.Visible = false;
                    this.questionPic.Visible = true;

                    this.Wizard.SelectedPage = wizardPageQuestion;
                }
                else
                {
                    throw new BeldaviaException(Resources.RESPONSE_DOES_NOT_EXIST);
                }
            }

            // The title follows whichever page was selected above.
            if (this.Wizard.SelectedPage == wizardPageResult)
            {
                this.TitleBarText = Resources.DECISION_LOGIC_BUILDER_SUGGESTION_TITLE;
            }
            else if (this.Wizard.SelectedPage == welcomePage)
            {
                this.TitleBarText = Resources.DECISION_LOGIC_BUILDER_WELCOME_TITLE;
            }
            else
            {
                this.TitleBarText = Resources.DECISION_LOGIC_BUILDER_LOGIC_SELECTION_TITLE;
            }

            // _path[_pathLength] is the node that was chosen from the current node before Back.
            // Comparing it with YesNode focuses the button that led there, so the earlier answer
            // stays visible, and that entry is then dropped.
            if (_remDecision)
            {
                _remDecision = false;
                if (_currentNode.YesNode == _path[_pathLength])
                {
                    yesButton.Focus();
                    _path.RemoveAt(_pathLength);
                }
                else
                {
                    noButton.Focus();
                    _path.RemoveAt(_pathLength);
                }


            }
        }


        #region helpers
        /// <summary>
        /// Reads every row of MI_DECTRST as the current entity's user. The select list runs No,
        /// Index, Yes, Consequence, Response, which is why row[0] maps to NoNode and row[1] to
        /// Index. Sorting by Index lets array position stand for the node index.
        /// </summary>
        StructureNode[] GetNodes()
        {
            string sql = "SELECT node.[MI_DECTRST_NO_IND_N], node.[MI_DECTRST_NODE_INDEX_N], node.[MI_DECTRST_YES_INDEX_N], node.[MI_DECTRST_CONSE_INDEX_N], node.[MI_DECTRST_RESPO_INDEX_N] FROM [MI_DECTRST] node";

            Beldavia.Core.Security.ApplicationUser.ApplicationUser user = this._entity.ApplicationUser;
            Beldavia.Core.DataManager.Command query = new Beldavia.Core.DataManager.Command(user);    

            query.CommandText = sql;

            Beldavia.Core.DataManager.Rowset rowSet = query.Execute();
            List<StructureNode> list = new List<StructureNode>();

            foreach (Beldavia.Core.DataManager.RowsetRow row in rowSet.Rows)
            {
                StructureNode node = new StructureNode();
                node.NoNode = Convert.ToInt32(row[0]);
                node.Index = Convert.ToInt32(row[1]);
                node.YesNode = Convert.ToInt32(row[2]);
                node.ConsequenceIndex = Convert.ToInt32(row[3]);
                node.ResponseIndex = Convert.ToInt32(row[4]);
                list.Add(node);
            }

            list.Sort(CompareNodesByIndex);

            return list.ToArray();
        }

        
        
        
        /// <summary>
        /// Builds the text lookup for type 0 (28 responses) or type 1 (6 consequences); any other
        /// type yields an empty array. Entries are created in index order, so the sort leaves their
        /// order unchanged.
        /// </summary>
        TextNode[] GetText(int type)
        {
            List<TextNode> nodes = new List<TextNode>();

            switch (type)
            {
                case 0:   // responses
                    for (int i = 0; i < 28; i++)
                    {
                        TextNode node = new TextNode();
                        node.Text = GetResponse(i);
                        node.Index = i;
                        nodes.Add(node);
                    }
                    break;
                case 1:  // consequences
                    for (int i = 0; i < 6; i++)
                    {
                        TextNode node = new TextNode();
                        node.Text = GetConsequence(i);
                        node.Index = i;
                        nodes.Add(node);
                    }
                    break;
            }

            nodes.Sort(CompareTextByIndex);

            return nodes.ToArray();
        }

        /// <summary>
        /// Joins the title and body with a newline; an index outside 0 to 5 returns an empty
        /// string.
        /// </summary>
        string GetConsequence(int i)
        {
            string text = string.Empty;

            switch (i)
            {
                case 0:
                    text = Resources.CONSEQUENCE_0_TITLE + Environment.NewLine + Resources.CONSEQUENCE_0_TEXT;
                    break;
                case 1:
                    text = Resources.CONSEQUENCE_1_TITLE + Environment.NewLine + Resources.CONSEQUENCE_1_TEXT;
                    break;
                case 2:
                    text = Resources.CONSEQUENCE_2_TITLE + Environment.NewLine + Resources.CONSEQUENCE_2_TEXT;
                    break;
                case 3:
                    text = Resources.CONSEQUENCE_3_TITLE + Environment.NewLine + Resources.CONSEQUENCE_3_TEXT;
                    break;
                case 4:
                    text = Resources.CONSEQUENCE_4_TITLE + Environment.NewLine + Resources.CONSEQUENCE_4_TEXT;
                    break;
                case 5:
                    text = Resources.CONSEQUENCE_5_TITLE + Environment.NewLine + Resources.CONSEQUENCE_5_TEXT;
                    break;                
            }

            return text;
        }

        /// <summary>
        /// Returns the resource text for responses 0 to 27; any other index returns an empty
        /// string.
        /// </summary>
        string GetResponse(int i)
        {
            string text = string.Empty;

            switch (i)
            {
                case 0:
                    text = Resources.RESPONSE_0;
                    break;
                case 1:
                    text = Resources.RESPONSE_1;
                    break;
                case 2:
                    text = Resources.RESPONSE_2;
                    break;
                case 3:
                    text = Resources.RESPONSE_3;
                    break;
                case 4:
                    text = Resources.RESPONSE_4;
                    break;
                case 5:
                    text = Resources.RESPONSE_5;
                    break;
                case 6:
                    text = Resources.RESPONSE_6;
                    break;
                case 7:
                    text = Resources.RESPONSE_7;
                    break;
                case 8:
                    text = Resources.RESPONSE_8;
                    break;
                case 9:
                    text = Resources.RESPONSE_9;
                    break;
                case 10:
                    text = Resources.RESPONSE_10;
                    break;
                case 11:
                    text = Resources.RESPONSE_11;
                    break;
                case 12:
                    text = Resources.RESPONSE_12;
                    break;
                case 13:
                    text = Resources.RESPONSE_13;
                    break;
                case 14:
                    text = Resources.RESPONSE_14;
                    break;
                case 15:
                    text = Resources.RESPONSE_15;
                    break;
                case 16:
                    text = Resources.RESPONSE_16;
                    break;
                case 17:
                    text = Resources.RESPONSE_17;
                    break;
                case 18:
                    text = Resources.RESPONSE_18;
                    break;
                case 19:
                    text = Resources.RESPONSE_19;
                    break;
                case 20:
                    text = Resources.RESPONSE_20;
                    break;
                case 21:
                    text = Resources.RESPONSE_21;
                    break;
                case 22:
                    text = Resources.RESPONSE_22;
                    break;
                case 23:
                    text = Resources.RESPONSE_23;
                    break;
                case 24:
                    text = Resources.RESPONSE_24;
                    break;
                case 25:
                    text = Resources.RESPONSE_25;
                    break;
                case 26:
                    text = Resources.RESPONSE_26;
                    break;
                case 27:
                    text = Resources.RESPONSE_27;
                    break;
            }

            return text;
        }
        #endregion



        /// <summary>
        /// Helper method used for sorting nodes.
        /// </summary>
        /// <param name="x"> a StructureNode object</param>
        /// <param name="y"> a StructureNode object</param>
        /// <returns></returns>
        private static int CompareNodesByIndex(StructureNode x, StructureNode y)
        {
            // Orders nodes ascending by Index for GetNodes, so that array position follows the
            // stored node index.
            return x.Index.CompareTo(y.Index);
        }


        /// <summary>
        /// Helper method used for sorting text nodes.
        /// </summary>
        /// <param name="x"> a TextNode object</param>
        /// <param name="y"> a TextNode object</param>
        /// <returns></returns>
        private static int CompareTextByIndex(TextNode x, TextNode y)
        {
            return x.Index.CompareTo(y.Index);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
    
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCMDecisionWizard));
            this.wizardPageQuestion = new ActiproSoftware.Wizard.WizardPage();
            this.yesButton = new System.Windows.Forms.Button();
            this.noButton = new System.Windows.Forms.Button();
            this.questionPic = new System.Windows.Forms.PictureBox();
            this.considerationsPic = new System.Windows.Forms.PictureBox();
            this.labelConsideration = new System.Windows.Forms.Label();
            this.labelResponse = new System.Windows.Forms.Label();
            this.wizardPageResult = new ActiproSoftware.Wizard.WizardPage();
            this.resultPic = new System.Windows.Forms.PictureBox();
            this.labelTask = new System.Windows.Forms.Label();
            this.welcomePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Wizard)).BeginInit();
            this.wizardPageQuestion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.questionPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.considerationsPic)).BeginInit();
            this.wizardPageResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultPic)).BeginInit();
            this.SuspendLayout();
            // 
            // welcomePage
            // 
            this.welcomePage.HelpButtonVisible = false;
            this.welcomePage.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.False;
            resources.ApplyResources(this.welcomePage, "welcomePage");
            this.welcomePage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.welcomePage_NextButtonClick);
            // 
            // welcomeTitleLabel
            // 
            resources.ApplyResources(this.welcomeTitleLabel, "welcomeTitleLabel");
            // 
            // welcomeDescriptionLabel
            // 
            resources.ApplyResources(this.welcomeDescriptionLabel, "welcomeDescriptionLabel");
            // 
            // Wizard
            // 
            resources.ApplyResources(this.Wizard, "Wizard");
            this.Wizard.Pages.AddRange(new ActiproSoftware.Wizard.WizardPage[] {
            this.wizardPageQuestion,
            this.wizardPageResult});
            this.Wizard.BackButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.Wizard_BackButtonClick);
            // 
            // wizardPageQuestion
            // 
            resources.ApplyResources(this.wizardPageQuestion, "wizardPageQuestion");
            this.wizardPageQuestion.Controls.Add(this.yesButton);
            this.wizardPageQuestion.Controls.Add(this.noButton);
            this.wizardPageQuestion.Controls.Add(this.questionPic);
            this.wizardPageQuestion.Controls.Add(this.considerationsPic);
            this.wizardPageQuestion.Controls.Add(this.labelConsideration);
            this.wizardPageQuestion.Controls.Add(this.labelResponse);
            this.wizardPageQuestion.HelpButtonVisible = false;
            this.wizardPageQuestion.InteriorPageHeaderImage = global::Beldavia.RCM.UI.Properties.Resources.rcm_fmea_builder_transparent;
            this.wizardPageQuestion.Name = "wizardPageQuestion";
            this.wizardPageQuestion.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;
            this.wizardPageQuestion.NextButtonVisible = false;
            // 
            // yesButton
            // 
            resources.ApplyResources(this.yesButton, "yesButton");
            this.yesButton.Name = "yesButton";
            this.yesButton.UseVisualStyleBackColor = false;
            this.yesButton.BackColor = Color.Transparent;
            this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
            // 
            // noButton
            // 
            resources.ApplyResources(this.noButton, "noButton");
            this.noButton.Name = "noButton";
            this.noButton.UseVisualStyleBackColor = false;
            this.noButton.BackColor = Color.Transparent;
            this.noButton.Click += new System.EventHandler(this.noButton_Click);
            // 
            // questionPic
            // 
            this.questionPic.BackColor = System.Drawing.Color.Transparent;
            this.questionPic.Image = global::Beldavia.RCM.UI.Properties.Resources.question;
            resources.ApplyResources(this.questionPic, "questionPic");
            this.questionPic.Name = "questionPic";
            this.questionPic.TabStop = false;
            // 
            // considerationsPic
            // 
            this.considerationsPic.BackColor = System.Drawing.Color.Transparent;
            this.considerationsPic.Image = global::Beldavia.RCM.UI.Properties.Resources.effectiveness_criteria;
            resources.ApplyResources(this.considerationsPic, "considerationsPic");
            this.considerationsPic.Name = "considerationsPic";
            this.considerationsPic.TabStop = false;
            // 
            // labelConsideration
            // 
            this.labelConsideration.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelConsideration, "labelConsideration");
            this.labelConsideration.Name = "labelConsideration";
            // 
            // labelResponse
            // 
            this.labelResponse.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelResponse, "labelResponse");
            this.labelResponse.Name = "labelResponse";
            // 
            // wizardPageResult
            // 
            resources.ApplyResources(this.wizardPageResult, "wizardPageResult");
            this.wizardPageResult.Controls.Add(this.resultPic);
            this.wizardPageResult.Controls.Add(this.labelTask);
            this.wizardPageResult.HelpButtonVisible = false;
            this.wizardPageResult.InteriorPageHeaderImage = global::Beldavia.RCM.UI.Properties.Resources.rcm_fmea_builder_transparent;
            this.wizardPageResult.Name = "wizardPageResult";
            this.wizardPageResult.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;
            this.wizardPageResult.NextButtonVisible = false;
            // 
            // resultPic
            // 
            this.resultPic.Image = global::Beldavia.RCM.UI.Properties.Resources.proposed_task;
            resources.ApplyResources(this.resultPic, "resultPic");
            this.resultPic.Name = "resultPic";
            this.resultPic.TabStop = false;
            this.resultPic.BackColor = Color.Transparent;
            // 
            // labelTask
            // 
            resources.ApplyResources(this.labelTask, "labelTask");
            this.labelTask.Name = "labelTask";
            this.labelTask.BackColor = Color.Transparent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RCMDecisionWizard";
            this.Load += new System.EventHandler(this.RCMDecisionWizard_Load);
            this.welcomePage.ResumeLayout(false);
            this.welcomePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Wizard)).EndInit();
            this.wizardPageQuestion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.questionPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.considerationsPic)).EndInit();
            this.wizardPageResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }

    #region helper classes
    /// <summary>
    /// One decision tree row. A YesNode of -1 marks an end node, whose response is shown as the
    /// suggested task. A ConsequenceIndex of -1 means there is no consideration text. YesNode and
    /// NoNode are used as positions in the sorted node array.
    /// </summary>
    public class StructureNode
    {
        private int index;
        private int yesNode;
        private int noNode;
        private int responseIndex;
        private int consequenceIndex;

        public StructureNode()
        {
        }

        /// <summary>
        /// Creates a StructureNode object.
        /// </summary>
        /// <param name="i">Index of the node</param>
        /// <param name="yes">Index of the node followed on a YES answer</param>
        /// <param name="no">Index of the node followed on a NO answer</param>
        /// <param name="response">Index of the response text</param>
        /// <param name="consequence">Index of the consequence text</param>
        public StructureNode(int i, int yes, int no, int response, int consequence)
        {
            index = i;
            yesNode = yes;
            noNode = no;
            responseIndex = response;
            consequenceIndex = consequence;
        }

        /// <summary>
        /// Gets or sets the index of the node.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the index of the node followed on a YES answer.
        /// </summary>
        public int YesNode
        {
            get { return yesNode; }
            set { yesNode = value; }
        }

        /// <summary>
        /// Gets or sets the index of the node followed on a NO answer.
        /// </summary>
        public int NoNode
        {
            get { return noNode; }
            set { noNode = value; }

        }

        public int ResponseIndex
        {
            get { return responseIndex; }
            set { responseIndex = value; }
        }

        public int ConsequenceIndex
        {
            get { return consequenceIndex; }
            set { consequenceIndex = value; }
        }
    }

    /// <summary>
    /// Pairs a response or consequence text with its index, which is also its position in the
    /// arrays that GetText returns.
    /// </summary>
    public class TextNode
    {
        private int index;
        private string text;

        public TextNode()
        {
        }

        /// <summary>
        /// Creates a TextNode object.
        /// </summary>
        /// <param name="i">Index of the text</param>
        /// <param name="t">The text</param>
        public TextNode(int i, string t)
        {
            index = i;
            text = t;
        }

        /// <summary>
        /// Gets or sets the index of the text.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
    #endregion
}

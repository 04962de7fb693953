/*
 * Drives the unit screen (UnitPerspective) and the component screen (AssetPerspective) under Mono
 * WinForms against stored records. MakePlant builds a unit, two systems, equipment and two
 * components, each ID carrying a random tag. Page shows a screen through its URL in a main window
 * and calls its private event handlers by reflection, as a click would. A User created beforehand
 * answers the modal dialogs those handlers open, working from Application.Idle. Assertions count
 * stored relationships through Count and read the tree nodes. The constructor and Dispose add and
 * remove an exception handler and save and restore Mono's message loop context around each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.Preferences.DataClasses;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Client;
using Beldavia.RBI.Common;
using Beldavia.Registry.Finder.UI;
using Beldavia.Registry.Framework;
using DevExpress.XtraTreeList;
using Xunit;

namespace Beldavia.Tests.RBI
{
    /// <summary>The unit screen (UnitPerspective) and the component screen (AssetPerspective) on a unit with two systems and an asset with two components.</summary>
    [Collection("Records")]
    public class RbiScreensTests : IDisposable
    {
        private readonly ApplicationUser _user = new ApplicationUser("admin");
        private readonly EntitySession _session;
        /// <summary>
        /// Six hex characters of a GUID are appended to every record ID made here, so records from
        /// different tests and runs stay apart.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        private Entity _unit, _equipment;
        private RBISystem _systemA, _systemB;
        private RBIComponent _component1, _component2;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and Dispose
        /// after it.
        /// </summary>
        public RbiScreensTests()
        {
            BeldaviaApplicationContext.Current.User = _user;
            _session = new EntitySession(_user);
            // Captured before any page is shown, so Dispose can put back the loop context that was
            // in place at the start.
            _context = LoopContext;
            Application.ThreadException += KeepGoing;
        }

        /// <summary>A drop-down that fails to find its owner would otherwise end the message loop and close the page.</summary>
        private static void KeepGoing(object sender, ThreadExceptionEventArgs e) { }

        private readonly ApplicationContext _context;

        /// <summary>
        /// The context of Mono's message loops on this thread. A modal loop left for a disposed message box
        /// can stay in place, and new drop-downs take its form as owner; it is put back after each test.
        /// </summary>
        private static ApplicationContext LoopContext
        {
            // Reads Mono's nested Application.MWFThread type by reflection, getting its static
            // Current and then that object's Context. On a runtime without that type,
            // GetNestedType returns null and the call throws.
            get { return (ApplicationContext)ThreadProperty("Context").GetValue(ThreadProperty("Current").GetValue(null)); }
            set { ThreadProperty("Context").SetValue(ThreadProperty("Current").GetValue(null), value); }
        }

        private static PropertyInfo ThreadProperty(string name)
        {
            // All four binding flags are allowed because the same lookup finds the static Current
            // and the instance Context.
            return typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic).GetProperty(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void Dispose()
        {
            // Undoes the constructor's two steps so one test's handler and loop context do not
            // reach the next test.
            Application.ThreadException -= KeepGoing;
            LoopContext = _context;
        }

        #region Records

        /// <summary>
        /// Reads fieldsAndValues in pairs of field name and value. With an odd count, the last i +
        /// 1 is out of range and the call throws. The entity is returned unsaved, so callers link
        /// it first and then call Update.
        /// </summary>
        private Entity New(string family, params object[] fieldsAndValues)
        {
            // The family caption is resolved to its key through a new MetadataReader on each call;
            // an unknown caption fails here.
            Entity entity = Entity.NewEntity(_session, MetadataReader.CreateInstance(_user).EntityFamilies.FindItem(family).Key);
            for (int i = 0; i < fieldsAndValues.Length; i += 2) entity.Fields[(string)fieldsAndValues[i]].Value = fieldsAndValues[i + 1];
            return entity;
        }

        private void Link(string relationship, Entity predecessor, Entity successor)
        {
            // Resolves the relationship family the same way as New and creates the link from
            // predecessor to successor.
            Relationship.NewRelationship(_user, MetadataReader.CreateInstance(_user).RelationshipFamilies.FindItem(relationship).Key, predecessor, successor);
        }

        private Entity Pdm(string mechanism)
        {
            // The mechanism is returned unsaved. Component links it before its own Update, and the
            // tests that use it alone call Update themselves.
            return New("MI_PTDEMECH", "MI_PTDEMECH_DEG_MECH_C", mechanism, "MI_PTDEMECH_DM_METH_C", "RBI Internal Corrosion Evaluation",
                "MI_PTDEMECH_CON_EVAL_USED_1_C", "RBI Consequence Evaluation", "MI_PTDEMECH_CONSE_1_C", "Flammable");
        }

        /// <summary>A component of the asset with internal corrosion as its potential mechanism (its corrosion rate may be missing).</summary>
        private RBIComponent Component(string id, object corrosionRate)
        {
            // Inventory 25000, nominal thickness 0.5, code minimum thickness 0.2 and a start date
            // 20 years back are the same for every component. Only the corrosion rate varies:
            // MakePlant gives C1 6.0 and C2 null, and the tests expect C2's calculation to fail.
            Entity component = New("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", id + "-" + _tag, "MI_RBICOMPO_COMPO_TYPE_C", "Shell", "MI_RBICOMPO_INVEN_N", 25000.0, "MI_RBICOMPO_NOMIN_THICK_N", 0.5,
                "MI_RBICOMPO_CODE_TMIN_N", 0.2, "MI_RBICOMPO_EXP_INT_CORR_RT_N", corrosionRate, "MI_RBICOMPO_COMP_STRT_DATE_DT", DateTime.Today.AddYears(-20));
            Link("MIR_HSPODEME", component, Pdm("Internal Corrosion"));
            // The equipment is the predecessor, so Count(_equipment, "MIR_HSRBICMP") counts this
            // component.
            Link("MIR_HSRBICMP", _equipment, component);
            component.Update();
            return EntityWrapper.WrapEntity<RBIComponent>(component);
        }

        /// <summary>A component C9 of the asset, in no system.</summary>
        private Entity LooseComponent(Entity asset)
        {
            // Linked to the given asset only, with no system. Its equipment field holds the
            // asset's ID, which SelectsComponent types in to find it.
            Entity loose = New("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C9-" + _tag, "MI_RBICOMPO_EQUIP_C", asset.ID);
            Link("MIR_HSRBICMP", asset, loose);
            loose.Update();
            return loose;
        }

        /// <summary>Unit with systems A (holding component 1) and B (holding component 2); the asset holds both components, each with an analysis.</summary>
        private void MakePlant()
        {
            // The order matters. The unit is stored before System uses its key, the equipment
            // before Component links to it, and both components are in their systems before their
            // analyses are created.
            _unit = New("MI Functional Location", "MI_FNCLOC00_FNC_LOC_C", "U-" + _tag);
            _unit.Update();
            _systemA = System("SA");
            _systemB = System("SB");
            _equipment = New("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "E-" + _tag);
            _equipment.Update();
            _component1 = Component("C1", 6.0);
            _component2 = Component("C2", null);
            _systemA.RelateComponentToSystem(_component1);
            _systemB.RelateComponentToSystem(_component2);
            _component1.CreateAnalysis();
            _component2.CreateAnalysis();
        }

        private RBISystem System(string id)
        {
            // CreateNewRBISystem creates the system under the unit. Its ID is then set to the
            // tagged value and saved.
            RBISystem system = UnitPerspective.CreateNewRBISystem(_session, _user, _unit.Key);
            system.Entity.Fields["MI_RBI_SYSTEM_RBI_SYS_ID_C"].Value = id + "-" + _tag;
            system.Entity.Update();
            return system;
        }

        /// <summary>Turns RBI global switches on until disposed (they are off again after).</summary>
        private sealed class Switches : IDisposable
        {
            /// <summary>
            /// The same names are written True on creation and False on Dispose. The values held
            /// before are not restored.
            /// </summary>
            private readonly string[] _names;

            public Switches(params string[] names)
            {
                _names = names;
                Set("True");
            }

            private void Set(string value)
            {
                // Reads the global RBI preference collection for the current user, inserts one
                // system preference for each name and stores them all in one Update.
                PreferenceCollection preferences = new PreferenceManager(BeldaviaApplicationContext.Current.User).GetPreferences("MI_RBI_GLOBALPREFERENCES");
                foreach (string name in _names)
                    preferences.Insert(new Preference("MI_RBI_GLOBALPREFERENCES", name, value) { Type = PreferenceTypes.System });
                preferences.Update();
            }

            public void Dispose() { Set("False"); }
        }

        /// <summary>The stored links of the relationship family from the record to its successors.</summary>
        private int Count(Entity entity, string relationship)
        {
            // Loads a new copy from the store, so only stored links count and changes made only in
            // memory do not.
            Entity stored = Entity.ExistingEntity(_user, entity.Key);
            stored.LoadSuccessorRelationships();
            // Filters the successor links by family ID. For example, after MakePlant the unit has
            // two MIR_HSRBISYS links, one for each system.
            return stored.SuccessorRelationships.Find(RelationshipProperty.FamilyID, relationship).Count;
        }

        #endregion

        #region Pages and the user

        /// <summary>The page, shown in a main window through its URL as the launcher shows it.</summary>
        private sealed class Page<T> : IDisposable where T : ChildFrameworkWindow, new()
        {
            /// <summary>
            /// Window and screen are made in field initializers, which is why T needs a public
            /// parameterless constructor.
            /// </summary>
            public readonly MainFrameworkWindow Window = new MainFrameworkWindow();
            public readonly T Screen = new T();

            public Page(string url)
            {
                Window.Show();
                // The window is shown before the page is activated, so the screen loads inside a
                // visible main window as the launcher would show it.
                Window.ActivateNewPage(Screen, url);
            }

            /// <summary>
            /// The two screens keep their tree in differently named private fields. The type of T
            /// chooses which one is read.
            /// </summary>
            public TreeList Tree { get { return Field<TreeList>(typeof(T) == typeof(UnitPerspective) ? "unitTreeView" : "assetViewTree"); } }

            public TField Field<TField>(string name)
            {
                // Reads a private instance field of the screen by name; an unknown name makes
                // GetField return null and the call throw.
                return (TField)typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Screen);
            }

            /// <summary>Runs a task as its link or button does.</summary>
            public void Do(string handler)
            {
                // Calls the private handler with a null sender and null arguments, as its link or
                // button would. Any modal dialog it opens is answered by a User created before
                // this call.
                typeof(T).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Screen, new object[] { null, null });
            }

            /// <summary>Focuses the first analysis of the component.</summary>
            public void FocusAnalysis(RBIComponent component)
            {
                Focus(component.Entity.ID);
                // The component's first child node is taken as its first analysis. This throws if
                // the component has none.
                Tree.FocusedNode = Tree.FocusedNode.Nodes[0];
            }

            /// <summary>Focuses the node whose text is the ID (depth first).</summary>
            public void Focus(string id)
            {
                // Find returns null when no node matches, and that clears the focus.
                Tree.FocusedNode = Find(Tree.Nodes, id);
            }

            private static DevExpress.XtraTreeList.Nodes.TreeListNode Find(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, string id)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
                {
                    // Checks each node before its children, so a match higher up is found first.
                    // Every node's Tag must be an EntityWrapper, or the cast throws.
                    if (((EntityWrapper)node.Tag).Entity.ID == id) return node;
                    DevExpress.XtraTreeList.Nodes.TreeListNode found = Find(node.Nodes, id);
                    if (found != null) return found;
                }
                return null;
            }

            public List<string> Ids(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
            {
                // Returns the IDs in tree order, which the tests compare with ordered arrays.
                return nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => ((EntityWrapper)n.Tag).Entity.ID).ToList();
            }

            public void Dispose()
            {
                // The window is removed from the application's list before it is closed, and the
                // screen is disposed last.
                BeldaviaApplicationContext.Current.FrameworkWindows.Remove(Window);
                Window.Close();
                Screen.Dispose();
            }
        }

        /// <summary>
        /// Plays the user while a task runs: message boxes are answered in turn with the button of that caption
        /// (their texts kept); each other modal form of a listed type is worked once by its step.
        /// </summary>
        private sealed class User : IDisposable
        {
            /// <summary>
            /// Answers for message boxes, used in the order given. Each box takes one answer, and
            /// once they run out each box gets OK.
            /// </summary>
            private readonly Queue<string> _answers;
            /// <summary>
            /// Each step pairs a form type with a function; it stays in the list until the function
            /// returns true.
            /// </summary>
            private readonly List<KeyValuePair<Type, Func<Form, bool>>> _steps = new List<KeyValuePair<Type, Func<Form, bool>>>();
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Every form a step has touched, kept so Dispose can dispose it.
            /// </summary>
            private readonly List<Form> _worked = new List<Form>();

            public User(params string[] answers)
            {
                _answers = new Queue<string>(answers);
                // OnIdle runs each time a message loop on this thread goes idle, including the
                // modal loop of a dialog a handler is showing.
                Application.Idle += OnIdle;
            }

            public User On<TForm>(Action<TForm> step) where TForm : Form
            {
                // A step that runs once: it is wrapped so that it counts as done on its first
                // call.
                return Until<TForm>(f => { step(f); return true; });
            }

            /// <summary>A step tried on each idle turn until it is done (returns true).</summary>
            public User Until<TForm>(Func<TForm, bool> step) where TForm : Form
            {
                // Steps are kept in registration order. For example, SelectsComponent adds an On
                // and then an Until for SelectComponentForm, and the Until is reached only after
                // the On has run and been removed.
                _steps.Add(new KeyValuePair<Type, Func<Form, bool>>(typeof(TForm), f => step((TForm)f)));
                return this;
            }

            private void OnIdle(object sender, EventArgs e)
            {
                // Only the form on top (the last modal one shown) takes input.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null)
                {
                    if (form is BeldaviaMsgBox)
                    {
                        // The box's single label holds its text, which is recorded in Messages. A
                        // box with no label or several labels makes Single throw.
                        Messages.Add(form.Controls.OfType<Label>().Single().Text);
                        // For example, new User("Yes") answers the first box Yes and every later
                        // box OK.
                        string answer = _answers.Count > 0 ? _answers.Dequeue() : "OK";
                        // Clicks the first button in panel order whose text is either the answer
                        // or OK.
                        form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == answer || b.Text == "OK").PerformClick();
                        return;
                    }
                    // The error dialog is matched by type name. Its text box content is recorded
                    // and the dialog is closed without any answer.
                    if (form.GetType().Name == "ErrorDialog")
                    {
                        Messages.Add(form.Controls.OfType<TextBox>().Single().Text);
                        form.Close();
                        return;
                    }
                    // The first registered step whose type matches the form is used. A form that
                    // no step matches is left as it is.
                    int index = _steps.FindIndex(s => s.Key.IsInstanceOfType(form));
                    if (index < 0) return;
                    // A form is added only once, however many idle turns its step takes.
                    if (!_worked.Contains(form)) _worked.Add(form);
                    // Steps returning false stay in the list and are tried again on the next idle
                    // turn.
                    if (_steps[index].Value(form)) _steps.RemoveAt(index);
                }
            }

            /// <summary>The dialogs worked are disposed too: left to the finalizer, Mono's drop-downs in them fail.</summary>
            public void Dispose()
            {
                // Unsubscribes first so no step runs on a form while it is being disposed.
                Application.Idle -= OnIdle;
                foreach (Form form in _worked) form.Dispose();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by name. Single throws when no control or more than one has
            // that name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Accepts the finder's records whose IDs are given.</summary>
        private static void Pick(FinderDialog finder, params string[] ids)
        {
            // Each row is selected only if its first cell holds one of the IDs. Every other row is
            // deselected.
            DataGridView results = finder.Controls.OfType<DataGridView>().Single();
            foreach (DataGridViewRow row in results.Rows) row.Selected = ids.Contains((string)row.Cells[0].Value);
            // Presses the button whose text equals the finder's AcceptButtonText.
            finder.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == finder.AcceptButtonText).PerformClick();
        }

        #endregion

        #region Unit screen

        private Page<UnitPerspective> UnitScreen()
        {
            // Opens the unit screen for both systems. Their unit becomes the single root of the
            // tree.
            return new Page<UnitPerspective>("beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + _systemA.Entity.Key + "," + _systemB.Entity.Key);
        }

        [Fact]
        public void UnitScreenShowsTheUnitItsSystemsAndTheirComponentsWithTheirMechanisms()
        {
            MakePlant();
            using (Page<UnitPerspective> page = UnitScreen())
            {
                Assert.Equal(new[] { _unit.ID }, page.Ids(page.Tree.Nodes));
                Assert.Equal(new[] { _systemA.Entity.ID, _systemB.Entity.ID }, page.Ids(page.Tree.Nodes[0].Nodes));
                // Only system A's child is checked here: component 1, which MakePlant related to
                // A.
                Assert.Equal(new[] { _component1.Entity.ID }, page.Ids(page.Tree.Nodes[0].Nodes[0].Nodes));

                page.Focus(_component1.Entity.ID);

                // Focusing the component loads it into the datasheet and its mechanisms into the
                // grid. Its only mechanism is the one Component linked.
                Assert.Equal(_component1.Entity.Key, page.Field<Beldavia.Registry.Datasheet.UI.DatasheetControl>("datasheetControl1").DataRecord.Key);
                Assert.Equal("Internal Corrosion", page.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1").GetDataRow(0)["MI_PTDEMECH_DEG_MECH_C"]);
            }
        }

        [Fact]
        public void SystemsAreCreatedUnlinkedAndDeletedOnlyWhenEmpty()
        {
            MakePlant();
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_unit.ID);
                page.Do("createSystemLink_LinkClicked");
                // There are 3 links: the two systems from MakePlant plus the one just created.
                Assert.Equal(3, Count(_unit, "MIR_HSRBISYS"));
                Assert.Equal(3, page.Tree.Nodes[0].Nodes.Count);

                page.Focus(_systemA.Entity.ID);
                // System A still holds component 1. The two messages are the question, answered
                // Yes, and a second box, answered OK. The record must remain afterwards.
                using (User user = new User("Yes"))
                {
                    page.Do("deleteSystemLink_LinkClicked");
                    Assert.Equal(2, user.Messages.Count);
                }
                Assert.NotNull(Entity.ExistingEntity(_user, _systemA.Entity.Key));

                // Unlinking removes the unit's link, 3 to 2, but keeps the system record.
                page.Do("unlinkSystemLink_LinkClicked");
                Assert.Equal(2, Count(_unit, "MIR_HSRBISYS"));
                Assert.NotNull(Entity.ExistingEntity(_user, _systemA.Entity.Key));

                // Node 1 under the unit is expected to be the system created above, which holds no
                // component. Its key is kept to check that it is gone.
                page.Tree.FocusedNode = page.Tree.Nodes[0].Nodes[1];
                long empty = ((EntityWrapper)page.Tree.FocusedNode.Tag).Entity.Key;
                using (User user = new User("Yes"))
                {
                    page.Do("deleteSystemLink_LinkClicked");
                    Assert.Single(user.Messages);
                }
                Assert.Equal(1, Count(_unit, "MIR_HSRBISYS"));
                // ExistingEntity must throw for the deleted key.
                Assert.ThrowsAny<Exception>(() => Entity.ExistingEntity(_user, empty));
            }
        }

        [Fact]
        public void ComponentsAreUnlinkedAndDeletedOnlyWithoutMechanismsAndAnalyses()
        {
            MakePlant();
            // A component with no mechanism and no analysis, placed in system B beside component
            // 2.
            Entity bare = New("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C3-" + _tag);
            Link("MIR_HSRBICMP", _equipment, bare);
            bare.Update();
            _systemB.RelateComponentToSystem(EntityWrapper.WrapEntity<RBIComponent>(bare));
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_component1.Entity.ID);
                using (User user = new User("Yes"))
                {
                    page.Do("deleteRBIComp_LinkClicked");
                    // Component 1 has a mechanism and an analysis. Two messages appear and it is
                    // not deleted.
                    Assert.Equal(2, user.Messages.Count);
                }
                page.Do("unlinkRBIComponentLink_LinkClicked");
                Assert.Equal(0, Count(_systemA.Entity, "MIR_HSRBICMP"));
                // The equipment still holds C1, C2 and C3, so 3 − 2 = 1 shows that unlinking from
                // the system left the equipment link in place.
                Assert.Equal(1, Count(_equipment, "MIR_HSRBICMP") - 2);

                page.Focus(bare.ID);
                using (new User("Yes")) page.Do("deleteRBIComp_LinkClicked");
                // System B goes from C2 plus C3 down to C2 alone, and C3's record is deleted.
                Assert.Equal(1, Count(_systemB.Entity, "MIR_HSRBICMP"));
                Assert.ThrowsAny<Exception>(() => Entity.ExistingEntity(_user, bare.Key));
            }
        }

        /// <summary>Works CreateComponentForm: the asset found (unless given), the criticality family and type Shell.</summary>
        private static User CreatesComponent(User user, string asset)
        {
            if (asset != null)
                user.On<CreateComponentForm>(f => f.BeginInvoke((MethodInvoker)Find<Button>(f, "findButton").PerformClick)).On<FinderDialog>(f => Pick(f, asset));
            // Retried until the family list contains the criticality family. Only then are the
            // family and type Shell chosen and OK pressed.
            return user.Until<CreateComponentForm>(f =>
            {
                ListBox families = Beldavia.Tests.RCM.RcmUi.All<ListBox>(f).Single();
                object component = families.Items.Cast<object>().SingleOrDefault(family => family.ToString() == "RBI Criticality Component");
                if (component == null) return false;
                families.SelectedItem = component;
                Find<ComboBox>(f, "ComboComponentType").SelectedItem = "Shell";
                Find<Button>(f, "OKButton").PerformClick();
                return true;
            });
        }

        /// <summary>Works SelectComponentForm: lists the components of the asset (clicking Run Query as the box is left, if asked) and chooses the one of that ID.</summary>
        private static User SelectsComponent(User user, string asset, string id, bool runQuery = false)
        {
            return user.On<SelectComponentForm>(f =>
            {
                // The single text box inside parameterContainer takes the asset ID.
                TextBox box = Beldavia.Tests.RCM.RcmUi.All<TextBox>(Find<Control>(f, "parameterContainer")).Single();
                box.Text = asset;
                // Calls the protected OnValidated by reflection, so the form reacts as if focus
                // had left the box.
                typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                // With runQuery, the query is started right after validation, which is the order
                // the test of that name checks.
                if (runQuery) Find<Button>(f, "runQueryButton").PerformClick();
            }).Until<SelectComponentForm>(f =>
            {
                // Searches the rows of every grid in the form for a cell equal to the ID. It
                // returns false until the query has filled the grid.
                DataGridViewRow row = Beldavia.Tests.RCM.RcmUi.All<DataGridView>(f).SelectMany(g => g.Rows.Cast<DataGridViewRow>()).FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, id)));
                if (row == null) return false;
                row.Selected = true;
                Find<Button>(f, "linkButton").PerformClick();
                return true;
            });
        }

        [Fact]
        public void ComponentsAreCreatedInASystemAndLinkedToIt()
        {
            MakePlant();
            Entity loose = LooseComponent(_equipment);
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_systemB.Entity.ID);
                using (CreatesComponent(new User(), _equipment.ID)) page.Do("createRBIComponentLink_LinkClicked");
                page.Focus(_systemB.Entity.ID);
                using (SelectsComponent(new User(), _equipment.ID, loose.ID)) page.Do("linkExistingComponentLink_LinkClicked");

                // System B holds 3: C2, the created component and the loose one. The equipment
                // holds 4: C1, C2, loose and created.
                Assert.Equal(3, Count(_systemB.Entity, "MIR_HSRBICMP"));
                Assert.Equal(4, Count(_equipment, "MIR_HSRBICMP"));
                Assert.Equal(3, page.Tree.Nodes[0].Nodes[1].Nodes.Count);
            }
        }

        [Fact]
        public void AnExistingComponentIsLinkedWithRunQueryClickedRightAfterItsAssetIsTyped()
        {
            MakePlant();
            Entity loose = LooseComponent(_equipment);
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_systemB.Entity.ID);
                using (SelectsComponent(new User(), _equipment.ID, loose.ID, true)) page.Do("linkExistingComponentLink_LinkClicked");

                // 2 components: C2 plus the loose one just linked.
                Assert.Equal(2, Count(_systemB.Entity, "MIR_HSRBICMP"));
            }
        }

        [Fact]
        public void ACopyOfAComponentGoesOnTheChosenEquipmentAndInTheSameSystem()
        {
            MakePlant();
            Entity other = New("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "E2-" + _tag);
            other.Update();
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_component1.Entity.ID);
                using (new User().On<FinderDialog>(f => Pick(f, other.ID)))
                    page.Do("componentTemplateItem_LinkClicked");

                Assert.Equal(1, Count(other, "MIR_HSRBICMP"));
                // The copy goes on the other equipment but into system A, beside component 1,
                // which gives 2.
                Assert.Equal(2, Count(_systemA.Entity, "MIR_HSRBICMP"));
                Assert.Equal(2, page.Tree.Nodes[0].Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void MechanismsAreLinkedToAComponentAndUnlinked()
        {
            MakePlant();
            // The tag keeps this mechanism's name unique, so Pick can tell its row apart.
            Entity spare = Pdm("External Corrosion " + _tag);
            spare.Update();
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_component1.Entity.ID);
                using (new User().On<FinderDialog>(f => Pick(f, spare.ID)))
                    page.Do("btnLinkPDM_Click");
                // Internal Corrosion, linked by Component, plus the spare one gives 2.
                Assert.Equal(2, Count(_component1.Entity, "MIR_HSPODEME"));
                DevExpress.XtraGrid.Views.Grid.GridView grid = page.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1");
                Assert.Equal(2, grid.DataRowCount);

                // Row 1 is the spare mechanism added above, and it is the one unlinked.
                grid.FocusedRowHandle = 1;
                using (new User("Yes")) page.Do("btnUnLinkPDM_ItemClick");
                Assert.Equal(1, Count(_component1.Entity, "MIR_HSPODEME"));
                Assert.Equal(1, grid.DataRowCount);
            }
        }

        [Fact]
        public void AComponentOpensInTheComponentScreen()
        {
            MakePlant();
            // Registers the launcher for the RBICLIENT URLs that the handler opens.
            UrlLauncherRegistry.Register("RBICLIENT", typeof(Launcher));
            using (Page<UnitPerspective> page = UnitScreen())
            {
                page.Focus(_component1.Entity.ID);
                page.Do("openCompInAssetViewLink_LinkClicked");

                AssetPerspective screen = Assert.IsType<AssetPerspective>(page.Window.CurrentWindow);
                // The component screen's root must be the equipment that holds the component.
                Assert.Equal(_equipment.ID, ((EntityWrapper)((TreeList)typeof(AssetPerspective).GetField("assetViewTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen)).Nodes[0].Tag).Entity.ID);
            }
        }

        #endregion

        #region Component screen

        private Page<AssetPerspective> ComponentScreen(string viewMode)
        {
            // Opens the component screen for both components, with the view mode taken from the
            // URL.
            return new Page<AssetPerspective>("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + _component1.Entity.Key + "," + _component2.Entity.Key + "&ViewMode=" + viewMode);
        }

        private Analysis AnalysisOf(RBIComponent component)
        {
            // Uses a new session and a new load, so values written by the screen are read from the
            // store.
            RBIComponent stored = EntityWrapper.WrapEntity<RBIComponent>(Entity.ExistingEntity(new EntitySession(_user), component.Entity.Key));
            stored.LoadAllAnalysis();
            Analysis analysis = stored.AllAnalyses[0];
            analysis.LoadEverything();
            return analysis;
        }

        [Fact]
        public void ComponentScreenShowsTheAssetItsComponentsAndTheirAnalysesByViewMode()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                Assert.Equal(new[] { _equipment.ID }, page.Ids(page.Tree.Nodes));
                Assert.Equal(new[] { _component1.Entity.ID, _component2.Entity.ID }, page.Ids(page.Tree.Nodes[0].Nodes));
                // Component 1 shows its one analysis in All mode and none once the view is
                // switched to active analyses.
                Assert.Equal(1, page.Tree.Nodes[0].Nodes[0].Nodes.Count);

                page.Do("ViewActiveAnalysisItem_LinkClicked");
                Assert.Equal(0, page.Tree.Nodes[0].Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void AnAnalysisIsCreatedUnderTheFocusedComponent()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.Focus(_component1.Entity.ID);
                page.Do("createAnalysisItem_LinkClicked");

                // The focused component now has two analyses: the one from MakePlant and the one
                // just created.
                Assert.Equal(2, page.Tree.FocusedNode.Nodes.Count);
                Assert.Equal(2, Count(_component1.Entity, "MIR_RBICRAN"));
            }
        }

        [Fact]
        public void ComponentsAreCreatedOnTheAssetAndExistingOnesAdded()
        {
            MakePlant();
            Entity other = New("MI Equipment", "MI_EQUIP000_EQUIP_ID_C", "E2-" + _tag);
            other.Update();
            Entity loose = LooseComponent(other);
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.Focus(_equipment.ID);
                // With a null asset no finder steps are added. The component goes on the focused
                // equipment, which gives 3 links.
                using (CreatesComponent(new User(), null)) page.Do("createComponentItem_LinkClicked");
                Assert.Equal(3, Count(_equipment, "MIR_HSRBICMP"));

                using (SelectsComponent(new User(), other.ID, loose.ID)) page.Do("addRBICompItem_LinkClicked");
                // The added component brings its asset in as a second root of the tree.
                Assert.Equal(new[] { _equipment.ID, other.ID }, page.Ids(page.Tree.Nodes));
                Assert.Equal(1, Count(other, "MIR_HSRBICMP"));
            }
        }

        [Fact]
        public void AnAnalysisIsDeletedAndAComponentOnlyWithoutMechanismsOrAnalyses()
        {
            MakePlant();
            Entity bare = New("MI_CCRBICOM", "MI_RBICOMPO_COMPO_C", "C3-" + _tag);
            Link("MIR_HSRBICMP", _equipment, bare);
            bare.Update();
            // Shows only component 2 and the bare component, so both can be deleted from this
            // page.
            using (Page<AssetPerspective> page = new Page<AssetPerspective>("beldavia://RBICLIENT?Module=ComponentScreen&EntityKeys=" + _component2.Entity.Key + "," + bare.Key + "&ViewMode=All"))
            {
                page.FocusAnalysis(_component2);
                using (new User("Yes")) page.Do("deleteAnalysis_LinkClicked");
                Assert.Equal(0, Count(_component2.Entity, "MIR_RBICRAN"));
                // The analysis node is removed from the tree, and the stored link count falls to
                // 0.
                Assert.Equal(0, page.Tree.FocusedNode.Nodes.Count);

                using (User user = new User("Yes"))
                {
                    page.Do("deleteComponentItem_LinkClicked");
                    // Component 2 still has its mechanism. Two messages appear and it is kept.
                    Assert.Equal(2, user.Messages.Count);
                }
                page.Focus(bare.ID);
                using (new User("Yes")) page.Do("deleteComponentItem_LinkClicked");
                // Only C1 and C2 remain linked to the equipment.
                Assert.Equal(2, Count(_equipment, "MIR_HSRBICMP"));
                Assert.ThrowsAny<Exception>(() => Entity.ExistingEntity(_user, bare.Key));
            }
        }

        [Fact]
        public void AnAnalysisIsCopiedToTheChosenComponentWithTheChosenMechanisms()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.FocusAnalysis(_component1);
                using (new User().On<FinderDialog>(f => Pick(f, _component2.Entity.ID)).On<DMSelectionForm>(f =>
                {
                    // Every mechanism row of the selection form is marked before OK, so all of
                    // them are copied.
                    foreach (System.Data.DataRow row in ((System.Data.DataTable)Find<DevExpress.XtraGrid.GridControl>(f, "DMgridControl").DataSource).Rows) row["SELECTED"] = "True";
                    Find<Button>(f, "OKButton").PerformClick();
                }))
                    page.Do("analysisTemplateItem_LinkClicked");

                // Component 2 now has its own analysis plus the copy.
                Assert.Equal(2, Count(_component2.Entity, "MIR_RBICRAN"));
                Assert.Equal(2, page.Tree.Nodes[0].Nodes[1].Nodes.Count);
            }
        }

        /// <summary>Calculates the focused analysis; returns the text of the result form.</summary>
        private static string Calculate(Page<AssetPerspective> page)
        {
            string text = null;
            // The step waits until Cancel is enabled, read here as the end of the calculation. It
            // then copies the result text and closes the form.
            using (new User().Until<ResultForm>(f => { if (!f.BtnCancel.Enabled) return false; text = f.TextBoxCalculationResults.Text; f.BtnCancel.PerformClick(); return true; }))
                page.Do("CalculateAnalysisItem_LinkClicked");
            return text;
        }

        [Fact]
        public void CalculatingAnAnalysisShowsItsResultAndTheFailureOfOneMissingItsInputs()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.FocusAnalysis(_component1);
                Assert.Contains("Analysis calculated successfully", Calculate(page));
                // Component 1, with a corrosion rate of 6.0, must be stored as MEDIUM HIGH.
                Assert.Equal("MEDIUM HIGH", AnalysisOf(_component1).CriticalityRating);

                page.FocusAnalysis(_component2);
                // Component 2 has no corrosion rate, and its result text must report the failure.
                string failure = Calculate(page);
                Assert.Contains("Calculation failed", failure);
                Assert.Contains("was not performed", failure);
            }
        }

        /// <summary>Calculates all analyses of the page; returns the result form once done (for each change of its results box, whether another thread made it, goes to offThread).</summary>
        private static ResultForm CalculateAll(Page<AssetPerspective> page, List<bool> offThread)
        {
            page.Do("BulkCalculateAnalysesItem_LinkClicked");
            // Exactly one result form must be open after the handler returns.
            ResultForm form = Application.OpenForms.OfType<ResultForm>().Single();
            Thread own = Thread.CurrentThread;
            // Records, for each change of the results text, whether it came from a thread other
            // than this one. The lock is needed because changes may arrive from any thread.
            if (offThread != null) form.TextBoxCalculationResults.TextChanged += (s, e) => { lock (offThread) offThread.Add(Thread.CurrentThread != own); };
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!form.BtnCancel.Enabled && DateTime.Now < end) Application.DoEvents();
            // The worker then has the page refreshed on this thread.
            for (end = DateTime.Now.AddSeconds(2); DateTime.Now < end; ) Application.DoEvents();
            return form;
        }

        [Fact]
        public void BulkCalculationCalculatesEveryCreatedAnalysis()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                ResultForm form = CalculateAll(page, null);

                // The progress bar reaches 2, one for each analysis, counting component 2's failed
                // calculation.
                Assert.Equal(2, form.PBarCalculate.Value);
                // The failing analysis is still named in the results.
                Assert.Contains(AnalysisOf(_component2).Entity.ID, form.TextBoxCalculationResults.Text);
                Assert.Equal("MEDIUM HIGH", AnalysisOf(_component1).CriticalityRating);
                form.Close();
            }
        }

        [Fact]
        public void BulkCalculationCalculatesAnalysesMadeOnThePage()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.Focus(_component1.Entity.ID);
                page.Do("createAnalysisItem_LinkClicked");
                // Node 1 under component 1 is the analysis just created on the page.
                string made = ((EntityWrapper)page.Tree.FocusedNode.Nodes[1].Tag).Entity.ID;

                List<bool> offThread = new List<bool>();
                ResultForm form = CalculateAll(page, offThread);

                // The bar reaches 3: the two from MakePlant plus the one made on the page.
                Assert.Equal(3, form.PBarCalculate.Value);
                Assert.Contains(made, form.TextBoxCalculationResults.Text);
                // Every change to the results box must have been made on the test's own thread.
                Assert.DoesNotContain(true, offThread);
                form.Close();
            }
        }

        [Fact]
        public void WhatIfAndFutureAnalysesGoUnderTheAnalysisAndAWhatIfUpdatesItsParent()
        {
            MakePlant();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.FocusAnalysis(_component1);
                // The what-if analysis needs only its name. The future one created next also gets
                // a date two years ahead.
                using (new User().On<WhatIfFutureAnalysisForm>(f => { Find<TextBox>(f, "textBoxTA").Text = "TA-1"; Find<Button>(f, "btnOK").PerformClick(); }))
                    page.Do("NavBarItemCreateWhatIf_LinkClicked");
                page.FocusAnalysis(_component1);
                using (new User().On<WhatIfFutureAnalysisForm>(f =>
                {
                    Find<TextBox>(f, "textBoxTA").Text = "TA-2";
                    Find<DevExpress.XtraEditors.DateEdit>(f, "dateEdit1").DateTime = DateTime.Today.AddYears(2);
                    Find<Button>(f, "btnOK").PerformClick();
                }))
                    page.Do("NavBarItemCreateFutureRisk_LinkClicked");

                Analysis parent = AnalysisOf(_component1);
                parent.LoadChildAnalyses();
                // The parent's two child analyses have event types F and W, sorted so the order is
                // fixed.
                Assert.Equal(new[] { "F", "W" }, parent.Analyses.Select(a => a.EventType).OrderBy(t => t));
                Assert.Equal(2, page.Tree.FocusedNode.Nodes.Count);

                // The tags of child analysis nodes are read as Analysis. The W node is focused.
                page.Tree.FocusedNode = page.Tree.FocusedNode.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => ((Analysis)n.Tag).EventType == "W");
                Analysis whatIf = (Analysis)page.Tree.FocusedNode.Tag;
                // The what-if's inventory is stored as 50000. Updating pushes it to the parent,
                // which shows one message.
                whatIf.Inventory = 50000;
                whatIf.Entity.Update();
                using (User user = new User()) { page.Do("NavBarItemUpdateAnalysis_LinkClicked"); Assert.Single(user.Messages); }
                Assert.Equal(50000.0, AnalysisOf(_component1).Inventory);
            }
        }

        [Fact]
        public void MechanismsAreAddedFromThePotentialOnesAndRemoved()
        {
            MakePlant();
            Entity spare = Pdm("External Corrosion " + _tag);
            spare.Update();
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.FocusAnalysis(_component1);
                using (new User().On<FinderDialog>(f => Pick(f, spare.ID)))
                    page.Do("btnAddDM_Click");
                // Internal Corrosion plus the spare mechanism gives 2 on the stored analysis.
                Assert.Equal(2, AnalysisOf(_component1).DegradationMechanisms.Count);

                DevExpress.XtraGrid.Views.Grid.GridView mechanisms = page.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView3");
                Assert.Equal(2, mechanisms.DataRowCount);
                // Row 1, the spare mechanism, is removed. Both the stored analysis and the grid
                // fall back to one.
                mechanisms.FocusedRowHandle = 1;
                using (new User("Yes")) page.Do("btnRemoveDM_ItemClick");
                Assert.Equal(1, AnalysisOf(_component1).DegradationMechanisms.Count);
                Assert.Equal(1, mechanisms.DataRowCount);
            }
        }

        /// <summary>Calculates the first component's analysis and moves it on to Under Development (recommendations are made there).</summary>
        private void Develop()
        {
            // The analysis is calculated before it is moved to MI_UNDERDEVELOPMENT, and then it is
            // stored.
            Analysis analysis = AnalysisOf(_component1);
            analysis.Calculate();
            analysis.Entity.StateManager.AdvanceToState("MI_UNDERDEVELOPMENT");
            analysis.Entity.Update();
        }

        [Fact]
        public void RecommendationsAreGeneratedFromTheStrategyLogicCaseAndReviewedForTheAsset()
        {
            MakePlant();
            Develop();
            // The strategy logic case ties Internal Corrosion to a UT Thickness Survey with
            // interval 5.0, which the recommendation must copy.
            New("MI_STRLOGCS", "MI_STRLOGCS_QUERY_PATH_C", "Public\\Beldavia\\Modules\\Risk Based Inspection\\Strategy Logic",
                "MI_STRLOGCS_QUERY_ID_C", "Internal Corrosion Inspection", "MI_STRLOGCS_REC_INSP_TASK_C", "UT Thickness Survey",
                "MI_STRLOGCS_REC_INSP_INT_N", 5.0, "MI_STRLOGCS_DEG_MECH_C", "Internal Corrosion").Update();
            // The switches are on while the page lives. The page is disposed first, then the
            // switches are set back to False.
            using (new Switches("Risk Mitigation Enabled"))
            using (Page<AssetPerspective> page = ComponentScreen("Active"))
            {
                page.FocusAnalysis(_component1);
                using (User user = new User())
                {
                    page.Do("NavBarItemGenerateRecommendations_LinkClicked");
                    // Generating shows exactly one message.
                    Assert.Single(user.Messages);
                }

                Analysis analysis = AnalysisOf(_component1);
                analysis.LoadRecommendations();
                analysis.DegradationMechanisms[0].LoadRecommendations();
                Recommendation recommendation = Assert.Single(analysis.Recommendations);
                Assert.Equal("UT Thickness Survey", recommendation.TaskType);
                Assert.Equal(5.0, recommendation.RecommendedIntervalScope);
                Assert.Single(analysis.DegradationMechanisms[0].Recommendations);
                // The recommendation is also linked to the equipment, and it appears under
                // mechanism row 0 in the grid.
                Assert.Equal(1, Count(_equipment, "MI Has Recommendations"));
                Assert.False(page.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView3").IsMasterRowEmptyEx(0, 0));

                UrlLauncherRegistry.Register("Registry/RecommendationManager", typeof(Beldavia.Registry.RecommendationManager.UI.RecommendationManagerLauncher));
                // Registers the recommendation manager launcher that the review handler opens. The
                // list's third column must show the mechanism.
                page.Do("NavBarItemReviewRecommendations_LinkClicked");
                Beldavia.Registry.ResultGrid.ResultGridControl list = page.Window.CurrentWindow.Controls.OfType<Beldavia.Registry.ResultGrid.ResultGridControl>().Single();
                Assert.Equal("Internal Corrosion", list.Rowset.Rows[0][2]);
            }
        }

        [Fact]
        public void ARecommendationIsCreatedForTheMechanismChosenInTheWizard()
        {
            MakePlant();
            Develop();
            using (new Switches("Risk Mitigation Enabled"))
            using (Page<AssetPerspective> page = ComponentScreen("Active"))
            {
                page.FocusAnalysis(_component1);
                // The step runs once for each page of the wizard. In order: step 0 selects the
                // first mechanism and clicks Next, making step 1; the next call clicks Next,
                // making step 2; the third clicks Finish, making step 3, and returns true.
                int step = 0;
                using (new User().Until<CreateRecommendationWizard>(f =>
                {
                    if (step == 0) f.pDegMechCombo.SelectedIndex = 0;
                    All(f).OfType<Button>().First(b => b.Text == (step < 2 ? "Next >" : "Finish")).PerformClick();
                    return ++step == 3;
                }))
                    page.Do("createRecommendationItem_LinkClicked");

                Analysis analysis = AnalysisOf(_component1);
                analysis.LoadRecommendations();
                Recommendation recommendation = Assert.Single(analysis.Recommendations);
                Assert.Equal("Internal Corrosion", recommendation.DamageMechanism);
                Assert.Equal(1, Count(_equipment, "MI Has Recommendations"));
            }
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Returns the control followed by all of its descendants, depth first.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        /// <summary>Assesses the focused mechanism's risk in the risk dialog: the factors of the first category.</summary>
        private static void Assess(Page<AssetPerspective> page, string task, params string[] factors)
        {
            using (new User().On<Beldavia.Common.RiskManagement.UI.RiskAssessmentDialog>(f =>
            {
                DataGridView risks = f.Controls.OfType<DataGridView>().Single();
                // Factor values go into row 0 from column 1 onward. Column 0 is left untouched.
                for (int i = 0; i < factors.Length; i++) risks.Rows[0].Cells[i + 1].Value = factors[i];
                f.AcceptButton.PerformClick();
            }))
                page.Do(task);
        }

        [Fact]
        public void TheUnmitigatedRiskOfAMechanismIsAssessedAndTheMitigatedOneStartsFromIt()
        {
            MakePlant();
            using (new Switches("Risk Assessment Enabled", "Override Calculated Unmitigated Risk Enabled"))
            using (Page<AssetPerspective> page = ComponentScreen("All"))
            {
                page.FocusAnalysis(_component1);
                page.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView3").FocusedRowHandle = 0;
                using (User user = new User())
                {
                    // Asking for the mitigated risk before any unmitigated one has been assessed
                    // shows exactly one message.
                    page.Do("MitigatedRisk_ItemClick");
                    Assert.Single(user.Messages);
                }

                Assess(page, "UnMitigatedRisk_ItemClick", "2", "3");
                DegradationMechanism mechanism = AnalysisOf(_component1).DegradationMechanisms[0];
                // Factors 2 and 3 must give an unmitigated rank of 6.0.
                Assert.Equal(6.0, mechanism.UnmitigatedRiskRank);

                // Factors 2, 3 and 0.5 must store one mitigated assessment with rank 3.0.
                Assess(page, "MitigatedRisk_ItemClick", "2", "3", "0.5");
                mechanism = AnalysisOf(_component1).DegradationMechanisms[0];
                mechanism.LoadMitigatedRiskAssessment();
                Assert.Single(mechanism.MitigatedRiskAssessments);
                Assert.Equal(3.0, mechanism.MitigatedRiskRank);
            }
        }

        #endregion
    }
}

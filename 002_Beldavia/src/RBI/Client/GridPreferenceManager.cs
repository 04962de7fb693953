/*
 * Keeps a DevExpress grid view's column layout as a per-user preference, serialized to a byte
 * array under a category and name that the caller sets. LoadPreference restores the saved layout
 * or, when none is stored, builds a default layout from DefaultVisibleFields. SavePreference
 * writes the current layout only when its bytes differ from the stored ones. The constructor hooks
 * the grid's context menu to add a reset item that rebuilds the default layout. After every load
 * or reset, ConfiguringColumnStyle is raised once per column, and a reset also raises
 * ResettingGridStyle.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using System.IO;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Beldavia.Core.Preferences;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;
using System.Windows.Forms;
using Beldavia.RBI.Client.Properties;
using Beldavia.Common.Controls.UI.BeldaviaStyle;

namespace Beldavia.RBI.Client
{
    public class GridPreferenceManager
    {
        #region Fields

        DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private string _preferenceCategory = string.Empty;
        private string _preferenceName = string.Empty;
        List<string> _defaultVisibleFields = new List<string>();


        #endregion

        #region Events

        /// <summary>
        /// Occurs when the values of the column of a grid are being set.
        /// </summary>
        public event EventHandler<GridColumnEventArgs> ConfiguringColumnStyle;

        /// <summary>
        /// Occurs when the style of a grid is being reset.
        /// </summary>
        public event EventHandler ResettingGridStyle;

        #endregion

        #region Constructors

        public GridPreferenceManager(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
			// Handlers are attached to the view immediately, so a null view throws here.
			_gridView = gridView;
            _gridView.ShowGridMenu += new GridMenuEventHandler(_gridView_ShowGridMenu);
            _gridView.ShowCustomizationForm += new EventHandler(_gridView_ShowCustomizationForm);
        }

 #endregion

        #region Properties

        /// <summary>
        /// Set this and PreferenceName before loading or saving, since together they form the
        /// lookup key.
        /// </summary>
        public string PreferenceCategory
        {
            get
            {
                return this._preferenceCategory;
            }
            set
            {
                this._preferenceCategory = value;
            }
        }

        public string PreferenceName
        {
            get
            {
                return this._preferenceName;
            }
            set
            {
                this._preferenceName = value;
            }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                return _gridView;
            }
        }

        /// <summary>
        /// Returns the live list, so callers fill it directly. Its order becomes the left-to-right
        /// visible order on reset.
        /// </summary>
        public List<string> DefaultVisibleFields
        {
            get
            {
                return this._defaultVisibleFields;
            }
        }

        #endregion

        #region Event Handlers

        private void _gridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Nothing is added when no menu is supplied.
            if (e.Menu != null)
            {
                GridHitInfo gridHitInfo = _gridView.CalcHitInfo(e.Point);
                // Only header buttons, column headers and data cells get the reset item; clicks in
                // other areas keep their menu unchanged.
                if (gridHitInfo.HitTest == GridHitTest.ColumnButton ||
                     gridHitInfo.HitTest == GridHitTest.RowCell ||
                     gridHitInfo.HitTest == GridHitTest.Column)
                {
                    string resetGridMenuCaption = Resources.GRIDPREFERENCEMANAGER_MENU_RESET_GRID_STYLE;
                    bool gridMenuItemPresent = false;

                    // The caption check keeps the item from being added twice when the menu
                    // already contains it.
                    for (int i = 0; i < e.Menu.Items.Count; i++)
                    {
                        if (e.Menu.Items[i].Caption == resetGridMenuCaption)
                        {
                            gridMenuItemPresent = true;
                            break;
                        }
                    }

                    if (!gridMenuItemPresent)
                    {
                        DXMenuItem resetGridMenu = new DXMenuItem(resetGridMenuCaption, new EventHandler(ResetGridStyleMenu_Click));
                        // BeginGroup draws a separator above the item.
                        resetGridMenu.BeginGroup = true;
                        e.Menu.Items.Add(resetGridMenu);
                    }
                    
                }
            }
        }

        private void _gridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            // Retitles the column chooser each time it opens.
            _gridView.CustomizationForm.Text = Resources.AVAILABLE_FIELDS;
        }

        private void ResetGridStyleMenu_Click(object sender, EventArgs e)
        {
            // Order matters: columns are rebuilt before ConfigureColumnStyle runs so owners style
            // the new column objects, and ResettingGridStyle is raised last.
            ConfigureDefaultGridColumnPreference();

            //Allow clients to change field captions, column widths and other attributes
            //of column.
            ConfigureColumnStyle();

            if (this.ResettingGridStyle != null)
            {
                this.ResettingGridStyle(this, EventArgs.Empty);
            }
        }
        
        #endregion

        #region Methods

        private void ConfigureDefaultGridColumnPreference()
        {
            // Clearing and then repopulating drops the current layout and creates one column per
            // data source field. BestFitColumns then sizes those columns to their content.
            this._gridView.Columns.Clear();

            this._gridView.PopulateColumns();
            ((GridView)_gridView).BestFitColumns();

            foreach (GridColumn column in this._gridView.Columns)
            {
                // Every column is hidden first, so only fields named in DefaultVisibleFields end
                // up visible.
                column.VisibleIndex = -1;
            }

            // Each default field gets its list position as its visible index, so with defaults A,
            // B the columns for A and B get 0 and 1. A name with no matching column still uses up
            // its index, and a name listed twice ends at its later position.
            for (int i = 0; i < this._defaultVisibleFields.Count; i++)
            {
                foreach (GridColumn column in this._gridView.Columns)
                {
                    if (column.FieldName == this._defaultVisibleFields[i])
                    {
                        column.VisibleIndex = i;
                        break;
                    }
                }
            }
        }

        //This method is being made public 
        //because the side effects of calling it within
        //this class are undesirable (photo caption, custom
        //edit control)
        public void ConfigureColumnStyle()
        {
            // Raises one new GridColumnEventArgs per column; with no subscribers nothing happens.
            foreach (GridColumn column in this._gridView.Columns)
            {
                if (this.ConfiguringColumnStyle != null)
                {
                    this.ConfiguringColumnStyle(this, new GridColumnEventArgs(column));
                }
            }
        }

        public void LoadPreference()
        {  
            // The default layout is used when the collection is missing, the named entry is
            // missing, or its value is null.
            bool preferenceAvailable = false;

            PreferenceManager manager = new PreferenceManager(Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User);
            PreferenceCollection prefCollection = manager.GetPreferences(this._preferenceCategory);

            if (prefCollection != null && prefCollection[this._preferenceCategory, this._preferenceName] != null)
            {
                // The stored value must be a byte array; any other type makes this cast throw.
                byte[] byteStream = (byte[])prefCollection[this._preferenceCategory, this._preferenceName].Value;
                if (byteStream != null)
                {
                    // Columns are populated before the layout is restored from the bytes, and the
                    // grid styles are set up again afterwards.
                    this._gridView.PopulateColumns();
                    this._gridView.RestoreLayoutFromStream(new MemoryStream((byte[])byteStream));
                    BeldaviaStyles.EstablishBeldaviaGridStyles(this._gridView.GridControl);

                    //Allow clients to change field captions, column widths and other attributes
                    //of column.
                    ConfigureColumnStyle();

                    preferenceAvailable = true;
                }
            }

            if (!preferenceAvailable)
            {
                ConfigureDefaultGridColumnPreference();

                //Allow clients to change field captions, column widths and other attributes
                //of column.
                ConfigureColumnStyle();
            }
        }

        public void SavePreference()
        {
            // Nothing is saved when the category returns no collection.
            PreferenceManager manager = new PreferenceManager(Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.User);
            PreferenceCollection prefCollection = manager.GetPreferences(this._preferenceCategory);

            if (prefCollection != null)
            {
                if (prefCollection[this._preferenceCategory, this._preferenceName] == null)
                {
                    // A missing entry is inserted with an empty string value. Because that value
                    // is not a byte array, the comparison below never matches it, so the first
                    // save always writes the layout.
                    prefCollection.Insert(new Preference(this._preferenceCategory, this._preferenceName, string.Empty));
                }

                MemoryStream stream = new MemoryStream();
                this._gridView.SaveLayoutToStream(stream);

                // Update runs only when the serialized layout differs byte for byte from the
                // stored value, so an unchanged layout causes no write.
                if (!ArraysAreEqual(prefCollection[this._preferenceCategory, this._preferenceName].Value, stream.ToArray()))
                {
                    prefCollection[this._preferenceCategory, this._preferenceName].Value = stream.ToArray();

                    prefCollection.Update();
                }
            }
        }

        private bool ArraysAreEqual(object a, object b)
        {
            // Returns true only when both values are byte arrays of equal length with equal bytes
            // at every index. Null or any other type on either side gives false, so two nulls
            // count as different.
            if (a is byte[] && b is byte[])
            {
                byte[] arrayA = a as byte[];
                byte[] arrayB = b as byte[];

                if (arrayA.Length != arrayB.Length)
                {
                    return false;
                }

                for (int i = 0; i < arrayA.Length; i++)
                {
                    if (arrayA[i] != arrayB[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
        #endregion
    }
}

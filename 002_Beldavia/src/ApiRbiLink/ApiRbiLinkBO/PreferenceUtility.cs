using System;

using Beldavia.Core.Preferences;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Reads, creates, saves and deletes user preferences.
    /// </summary>
    public class PreferenceUtility
    {
        /// <summary>
        /// Every read, save and delete calls GetPreferences for the given category and name, so
        /// each operation works on a collection loaded just for that pair.
        /// </summary>
        private PreferenceManager _pm;

        /// <summary>
        /// Initializes a new instance of the PreferenceUtility class 
        /// that leverages a preference manager initialized with the 
        /// specified user.
        /// </summary>
        /// <param name="user">The user</param>
        public PreferenceUtility(Beldavia.Core.Security.ApplicationUser.ApplicationUser user)
        {
            _pm = new PreferenceManager(user);
        }

        /// <summary>
        /// Initializes a new instance of the PreferenceUtility class 
        /// that leverages the specified preference manager.
        /// </summary>
        /// <param name="pm">A preference manager</param>
        public PreferenceUtility(PreferenceManager pm)
        {
            _pm = pm;
        }

        /// <summary>
        /// Load preference from the database for specified category 
        /// and name while automatically creating the preference if 
        /// it doesn't exist. A preference created here is not a 
        /// system preference.
        /// </summary>
        /// <param name="category">Category of the preference to load.</param>
        /// <param name="name">Name of the preference to load.</param>
        /// <returns>Preference value</returns>
        public Object LoadPreference(string category, string name)
        {
            return LoadPreference(category, name, false);
        }

        /// <summary>
        /// Loads a preference from the database for specified category and name 
        /// while automatically creating the preference if 
        /// it doesn't exist
        /// </summary>
        /// <param name="category">Category of the preference to load</param>
        /// <param name="name">Name of the preference to load</param>
        /// <param name="isSystem">Is System status for record only used if record must also be created</param>
        /// <returns>Preference value</returns>
        public Object LoadPreference(string category, string name, bool isSystem)
        {
            Preference pref;
            // A lookup that threw has shown the error dialog and returns an empty value, so only a
            // preference that is truly missing falls through to creating and saving a new one.
            if (!TryGetPreference(category, name, out pref))
            {
                return string.Empty;
            }
            if (pref != null)
            {
                return pref.Value;
            }            
            else
            {
                // A new preference starts with an empty string value, and that empty string is
                // what callers get back on first load.
                Preference newpref = new Preference(category, name, string.Empty);
                // The system type is set before saving so the stored record carries it; it only
                // applies when the record is created here, never to an existing one.
                if (isSystem)
                {
                    newpref.Type = Core.Preferences.DataClasses.PreferenceTypes.System;
                }
                SavePreference(category, name, newpref);
                return newpref.Value;
            }
        }

        /// <summary>
        /// Get Preference object with corresponding category and name values
        /// </summary>
        /// <param name="category">Category of the preference to be retrieved</param>
        /// <param name="name">Name of the preference to be retrieved</param>
        /// <returns>Preference object with corresponding category and name values</returns>
        public Preference GetPreference(string category, string name)
        {
            // Errors are shown to the user and swallowed, so callers cannot tell a failed lookup
            // from a missing preference; both yield null.
            Preference pref;
            TryGetPreference(category, name, out pref);
            return pref;
        }

        /// <summary>
        /// Looks the preference up (null when it is missing); a lookup that throws shows the error
        /// dialog and returns false.
        /// </summary>
        private bool TryGetPreference(string category, string name, out Preference pref)
        {
            pref = null;
            try
            {
                pref = this._pm.GetPreferences(category, name)[category, name];
                return true;
            }
            catch (Exception err)
            {
                new Beldavia.Common.Exception.UI.ErrorDialog { Exception = err }.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// create or update preferences with corresponding parameters
        /// </summary>
        /// <param name="category">category of the preference to be created or updated</param>
        /// <param name="name">name of the preference to be created or updated</param>
        /// <param name="val">the value of the preference to be created or updated</param>       
        public void SavePreference(string category, string name, object val)
        {
            try
            {
                PreferenceCollection pc = this._pm.GetPreferences(category, name);
                Preference pref = pc[category, name];
                // Insert happens only when the collection has no entry for this category and name,
                // so a repeat save updates the existing record instead of adding a duplicate.
                if ( pref == null )
                {
                    pref = new Preference(category, name, val);
                    pc.Insert(pref);
                }
                // Assigned on both paths; for a new preference it repeats the constructor value,
                // for an existing one it is the actual update.
                pref.Value = val;
                // Changes stay in the collection until Update, which runs even when nothing was
                // inserted.
                pc.Update();
            }
            catch (System.Exception ex)
            {
                new Beldavia.Common.Exception.UI.ErrorDialog() { Exception = ex }.ShowDialog();
            }
        }

        /// <summary>
        /// create or update preferences with corresponding parameters
        /// </summary>
        /// <param name="category">category of the preference to be created or updated</param>
        /// <param name="name">name of the preference to be created or updated</param>
        /// <param name="pref">new preference object to be inserted into database</param>
        public void SavePreference(string category, string name, Preference pref)
        {
            try
            {
                PreferenceCollection pc = this._pm.GetPreferences(category, name);
                
                // The preference is inserted without first checking whether the collection already
                // holds one with this category and name; a null preference only triggers Update.
                if ( pref != null )
                {
                    pc.Insert(pref);
                }
                
                pc.Update();
            }
            catch (System.Exception ex)
            {
                new Beldavia.Common.Exception.UI.ErrorDialog() { Exception = ex }.ShowDialog();
            }
        }

        /// <summary>
        /// Delete preferences with corresponding parameters
        /// </summary>
        /// <param name="category">category of the preference to be deleted</param>
        /// <param name="name">name of the preference to be deleted</param>
        public void DeletePreference(string category, string name)
        {
            try
            {
                PreferenceCollection pc = this._pm.GetPreferences(category, name);
                Preference pref = pc[category, name];
                // Deleting a preference that does not exist is not an error; Update still runs on
                // the unchanged collection.
                if ( pref != null )
                {
                    pc.Delete(pref);
                }
                pc.Update();
            }
            catch (System.Exception ex)
            {
                new Beldavia.Common.Exception.UI.ErrorDialog() { Exception = ex }.ShowDialog();
            }
        }
    }
}

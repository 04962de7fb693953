/*
 * Maps component type codes to component family ids through one static Hashtable that the property
 * fills on first access and then hands back unchanged on every later call. Many codes share a
 * single family id: all piping codes map to one id, all rotating equipment codes to another, and
 * the vessel, column and exchanger shell and tube side codes to a third. Callers look a code up
 * with the Hashtable indexer; a code that is not in the table yields null, not an exception.
 */
using System.Collections;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// Maps component types to their component family ids.
	/// </summary>
	public class FamilyIDHashTables
	{
		/// <summary>
		/// Stays null until the first read of the property, which builds and stores the table.
		/// </summary>
		private static Hashtable _e2gComponentTypeToCompFamilyID;

		public static Hashtable E2gComponentTypeToCompFamilyID
		{
			get
			{
				// Builds the table only once; every later read skips straight to the return.
				if (_e2gComponentTypeToCompFamilyID == null)
				{
					// A non-generic Hashtable with the default comparer, so keys are matched
					// case-sensitively and values come back as object that callers must cast to
					// string.
					_e2gComponentTypeToCompFamilyID = new Hashtable();

					#region Fired Heater
					_e2gComponentTypeToCompFamilyID.Add("FINFAN", "MI_ARBIFFC0");
					#endregion

					#region Piping
					// The piping codes cover selected sizes only, so a code such as "PIPE-3" is
					// not a key and a lookup for it returns null.
					_e2gComponentTypeToCompFamilyID.Add("PIPE-1", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-10", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-12", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-16", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-2", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-4", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-6", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPE-8", "MI_ARPIPCOM");
					_e2gComponentTypeToCompFamilyID.Add("PIPEGT16", "MI_ARPIPCOM");
					#endregion
					#region Rotating Equipment
					// All five compressor and pump codes resolve to the same family id.
					_e2gComponentTypeToCompFamilyID.Add("COMPC", "MI_ARBIPCC0");
					_e2gComponentTypeToCompFamilyID.Add("COMPR", "MI_ARBIPCC0");
					_e2gComponentTypeToCompFamilyID.Add("PUMP1S", "MI_ARBIPCC0");
					_e2gComponentTypeToCompFamilyID.Add("PUMP2S", "MI_ARBIPCC0");
					_e2gComponentTypeToCompFamilyID.Add("PUMPR", "MI_ARBIPCC0");
					#endregion
					#region Pressure Vessel
					// Adding a key that is already present would make Add throw on first access,
					// so each new code must differ from every code listed here.
					_e2gComponentTypeToCompFamilyID.Add("COLBTM", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COLMID", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COLTOP", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-1", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-10", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-2", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-3", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-4", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-5", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-6", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-7", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-8", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("COURSE-9", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("DRUM", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("FILTER", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("HEXSS", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("KODRUM", "MI_ARBISHC0");
					_e2gComponentTypeToCompFamilyID.Add("REACTOR", "MI_ARBISHC0");
					#endregion
					#region Tank 650
					_e2gComponentTypeToCompFamilyID.Add("TANKBOTTOM", "MI_ARBITBC0");
					#endregion
					#region Tube Side
					// The tube side code shares the pressure vessel family id, so that id alone
					// cannot tell shell side and tube side components apart.
					_e2gComponentTypeToCompFamilyID.Add("HEXTS", "MI_ARBISHC0");
					#endregion
					#region Tube Bundle
					_e2gComponentTypeToCompFamilyID.Add("HEXTUBE", "MI_ARBITBCO");
					#endregion
				}

				// Returns the same stored instance every time, so any entry a caller adds or
				// removes is seen by all later callers.
				return _e2gComponentTypeToCompFamilyID;
			}
		}
	}
}

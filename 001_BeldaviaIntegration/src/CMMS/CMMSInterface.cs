/*
 * Wraps one record of the MI_CMMSINTF entity family. Its stored fields appear as typed properties:
 * getters read through GetStringValue or GetBooleanValueUseDefault, and setters write straight
 * into Entity.Fields. InterfaceType converts between a stored short code and the InterfaceTypes
 * enum. The two Clear properties encrypt and decrypt the stored passwords with one shared helper
 * and the class key. CMMSMappings loads successor relationships on first use and caches a
 * collection of CMMSMapping records.
 */
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Internals;
using System;
using System.Security.Cryptography;

namespace Beldavia.Integration.CMMS
{
	/// <summary>
	/// This class is the wrapper class for the EntityFamily "MI_CMMSINTF".
	/// </summary>
	[EntityFamilyWrapper("MI_CMMSINTF")]
	public class CMMSInterface : EntityWrapper
	{
		/// <summary>
		/// ClearPassword and ClearNetworkPassword share this key, so text stored under one key
		/// value no longer decrypts to the original after the value changes.
		/// </summary>
		private const string ENCRYPTION_KEY = "ENCRYPTION_KEY_PLACEHOLDER";
		/// <summary>
		/// Each wrapper instance gets one helper built on TripleDESCryptoServiceProvider, and both
		/// Clear properties go through it.
		/// </summary>
		private SymmetricEncryption _encryptionUtility = new SymmetricEncryption(new TripleDESCryptoServiceProvider());

		#region Data Fields
		[DataFieldProperty("MI_CMMSINTF_CLASS_C")]
		public string Class
		{
			get { return GetStringValue("MI_CMMSINTF_CLASS_C"); }
			set { Entity.Fields["MI_CMMSINTF_CLASS_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_CONN_STR_C")]
		public string ConnectionString
		{
			get { return GetStringValue("MI_CMMSINTF_CONN_STR_C"); }
			set { Entity.Fields["MI_CMMSINTF_CONN_STR_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_ENABLED_F")]
		public bool Enabled
		{
			get { return GetBooleanValueUseDefault("MI_CMMSINTF_ENABLED_F"); }
			set { Entity.Fields["MI_CMMSINTF_ENABLED_F"].Value = value; }
		}
				
		/// <summary>
		/// Unlike its neighbours, this property has no DataFieldProperty attribute. It reads and
		/// writes MI_CMMSINTF_INTF_TYPE_C as a code string that matches the values in Constants. A
		/// null code gives Undefined. An exact, case-sensitive match on WR, EE, WHD, WH or FLE
		/// gives the matching value, so "wr" or any unlisted code throws. A new code must be added
		/// to both branches.
		/// </summary>
		public InterfaceTypes InterfaceType
		{
			get 
			{
				string strValue = GetStringValue("MI_CMMSINTF_INTF_TYPE_C");
				if (strValue == null)
					return InterfaceTypes.Undefined;
				else if (strValue == "WR")
					return InterfaceTypes.WR;
				else if (strValue == "EE")
					return InterfaceTypes.EE;
				else if (strValue == "WHD")
					return InterfaceTypes.WHD;
				else if (strValue == "WH")
					return InterfaceTypes.WH;
                else if (strValue == "FLE")
                    return InterfaceTypes.FLE;
				else
					throw new Exception("Interface type specified is not supported.");
			}
			set
			{
				// This is the inverse of the getter, and Undefined stores null. An enum value
				// outside the six handled, such as one cast from an unlisted integer, reaches the
				// final branch and throws before anything is written.
				if (value == InterfaceTypes.Undefined)
					Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = null;
				else if (value == InterfaceTypes.WR)
					Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = "WR";
				else if (value == InterfaceTypes.EE)
					Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = "EE";
				else if (value == InterfaceTypes.WHD)
					Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = "WHD";
				else if (value == InterfaceTypes.WH)
					Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = "WH";
                else if (value == InterfaceTypes.FLE)
                    Entity.Fields["MI_CMMSINTF_INTF_TYPE_C"].Value = "FLE";
				else
					throw new Exception("Interface type specified is not supported.");
			}
		}
		
		[DataFieldProperty("MI_CMMSINTF_NET_DOMAIN_C")]
		public string NetworkDomain
		{
			get { return GetStringValue("MI_CMMSINTF_NET_DOMAIN_C"); }
			set { Entity.Fields["MI_CMMSINTF_NET_DOMAIN_C"].Value = value; }
		}

		/// <summary>
		/// Assigning here stores the string exactly as given. Only writes through
		/// ClearNetworkPassword put encrypted text in this field.
		/// </summary>
		[DataFieldProperty("MI_CMMSINTF_NET_PWD_C")]
		public string NetworkPassword
		{
			get { return GetStringValue("MI_CMMSINTF_NET_PWD_C"); }
			set { Entity.Fields["MI_CMMSINTF_NET_PWD_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_NET_USER_ID_C")]
		public string NetworkUserID
		{
			get { return GetStringValue("MI_CMMSINTF_NET_USER_ID_C"); }
			set { Entity.Fields["MI_CMMSINTF_NET_USER_ID_C"].Value = value; }
		}

		/// <summary>
		/// Assigning here stores the string as given, while ClearPassword stores the encrypted
		/// form.
		/// </summary>
		[DataFieldProperty("MI_CMMSINTF_PWD_C")]
		public string Password
		{
			get { return GetStringValue("MI_CMMSINTF_PWD_C"); }
			set { Entity.Fields["MI_CMMSINTF_PWD_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_PROJ_PATH_C")]
		public string ProjectPath
		{
			get { return GetStringValue("MI_CMMSINTF_PROJ_PATH_C"); }
			set { Entity.Fields["MI_CMMSINTF_PROJ_PATH_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_PROXY_PORT_C")]
		public string ProxyPort
		{
			get { return GetStringValue("MI_CMMSINTF_PROXY_PORT_C"); }
			set { Entity.Fields["MI_CMMSINTF_PROXY_PORT_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_PROXY_URL_C")]
		public string ProxyURL
		{
			get { return GetStringValue("MI_CMMSINTF_PROXY_URL_C"); }
			set { Entity.Fields["MI_CMMSINTF_PROXY_URL_C"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_USE_NET_CRED_F")]
		public bool UseNetworkCredentials
		{
			get { return GetBooleanValueUseDefault("MI_CMMSINTF_USE_NET_CRED_F"); }
			set { Entity.Fields["MI_CMMSINTF_USE_NET_CRED_F"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_USE_PROXY_F")]
		public bool UseProxy
		{
			get { return GetBooleanValueUseDefault("MI_CMMSINTF_USE_PROXY_F"); }
			set { Entity.Fields["MI_CMMSINTF_USE_PROXY_F"].Value = value; }
		}

		[DataFieldProperty("MI_CMMSINTF_USER_ID_C")]
		public string UserID
		{
			get { return GetStringValue("MI_CMMSINTF_USER_ID_C"); }
			set { Entity.Fields["MI_CMMSINTF_USER_ID_C"].Value = value; }
		}

		/// <summary>
		/// The getter decrypts the stored Password on every read and caches nothing. The setter
		/// encrypts the value and assigns it through Password.
		/// </summary>
		public string ClearPassword
		{
			get { return _encryptionUtility.DecryptString(Password, ENCRYPTION_KEY); }
			set { Password = _encryptionUtility.EncryptString(value, ENCRYPTION_KEY); }
		}

		public string ClearNetworkPassword
		{
			get { return _encryptionUtility.DecryptString(NetworkPassword, ENCRYPTION_KEY); }
			set { NetworkPassword = _encryptionUtility.EncryptString(value, ENCRYPTION_KEY); }
		}

		#endregion

		#region Successor relationships
		
		/// <summary>
		/// This field stays null until CMMSMappings is first read.
		/// </summary>
		private RelatedEntityCollection<CMMSMapping> _cMMSMappings;

		public RelatedEntityCollection<CMMSMapping> CMMSMappings
		{
			get
			{
				if (_cMMSMappings == null)
				{
					// Successor relationships must be loaded before the collection is built over
					// relationship MIR_HSCMMSM. Later reads return the cached collection and skip
					// this reload.
					this.Entity.LoadSuccessorRelationships();
					_cMMSMappings = new RelatedEntityCollection<CMMSMapping>(this, "MIR_HSCMMSM", true);
				}
				return _cMMSMappings;
			}
		}

		#endregion
	}
}

/*
 * Shared base for device views such as CEthDevice. It holds the device id and the property-change
 * callback, and it derives subtype, profile, readiness, editability and module status from
 * getSubType, getProfile and getIdentifiedBy. Addresses, parent and routing are left to
 * subclasses. Dispose() runs the virtual Dispose(true), which subclasses override for their
 * cleanup, and then suppresses finalization.
 */
using System;

namespace CFEthNetworkUiWpfDataModel
{
	internal abstract partial class DeviceBase : IDevice
	{
		private readonly string mDeviceId;

		private PropertyChangedDel mPropertyChangedDel;

		public virtual string Id
		{
			get
			{
				return mDeviceId;
			}
		}

		public abstract string Type { get; }

		/// <summary>
		/// A plain numeric cast from getSubType, so it relies on the subtype numbers lining up with
		/// the order of SubtypeEnum.
		/// </summary>
		public virtual SubtypeEnum Subtype
		{
			get
			{
				return (SubtypeEnum)getSubType();
			}
		}

		public virtual ProfileEnum Profile
		{
			get
			{
				return (ProfileEnum)getProfile();
			}
		}

		public abstract EthAddressStruct[] IP_Address { get; set; }

		public abstract EthAddressStruct[] SubnetMask { get; set; }

		public abstract EthAddressStruct[] SNMP_Address { get; }

		public virtual IdentifiedByEnum IdentifyingBy
		{
			get
			{
				return (IdentifiedByEnum)getIdentifiedBy();
			}
		}

		public abstract EthAddressStruct[] NTP_Server_Address { get; }

		public abstract SNTPStateEnum NTP_Server_State { get; }

		public virtual string Hyperlink
		{
			get
			{
				return "";
			}
		}

		public abstract string ParentId { get; }

		public abstract bool IsScanner { get; }

		public virtual bool IsDeviceReady
		{
			get
			{
				// Ready means one of the four ready subtypes: device or module, with or without
				// gateway.
				switch (getSubType())
				{
				case NetMgrSubType.SubType_DO_RDY:
				case NetMgrSubType.SubType_MO_RDY:
				case NetMgrSubType.SubType_DO_GTWY_RDY:
				case NetMgrSubType.SubType_MO_GTWY_RDY:
					return true;
				default:
					return false;
				}
			}
		}

		public virtual bool IsEditable
		{
			get
			{
				// SubType_MO_RDY is ready and so editable. SubType_DID is editable though not
				// ready. SubType_MO_DID and SubType_MO_GTWY are neither ready nor editable.
				return IsDeviceReady || getSubType() == NetMgrSubType.SubType_DID;
			}
		}

		public virtual bool IsEditableProperty(string aPropertyName)
		{
			// Returns false for every name unless a subclass overrides it.
			return false;
		}

		public abstract bool IsIsolated { get; }

		public abstract bool IsRouted { get; set; }

		public abstract string RouterId { get; set; }

		public abstract bool HasRoutingFunction { get; }

		public abstract bool HasExtendedRoutingFunction { get; }

		public abstract EthAddressStruct IPAddressDevice { set; }

		public abstract EthAddressStruct IPAddressExtended { set; }

		public abstract bool CanBeRouted { get; }

		public virtual void SetPropertyChangedDelegate(PropertyChangedDel aPropertyChangedDel)
		{
			mPropertyChangedDel = aPropertyChangedDel;
		}

		public virtual void RaisePropertyChanged(string aPropertyName)
		{
			// SetPropertyChangedDelegate must run first, because with no delegate stored this call
			// throws NullReferenceException.
			mPropertyChangedDel(aPropertyName);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected bool IsModule()
		{
			// These are the same four module subtypes that make the subclasses' Type return the
			// "Module" text.
			switch (getSubType())
			{
			case NetMgrSubType.SubType_MO_DID:
			case NetMgrSubType.SubType_MO_RDY:
			case NetMgrSubType.SubType_MO_GTWY:
			case NetMgrSubType.SubType_MO_GTWY_RDY:
				return true;
			default:
				return false;
			}
		}
	}
}

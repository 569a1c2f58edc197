/*
 * Shared base for scanner views such as CScannerDevice. It matches DeviceBase in its id, callback,
 * subtype, profile, readiness, editability and module logic. IP_Address, SubnetMask, IsRouted and
 * RouterId are declared setter-only here.
 */
using System;

namespace CFEthNetworkUiWpfDataModel
{
	internal abstract partial class ScannerDeviceBase : IDevice
	{
		/// <summary>
		/// Readonly, so it can only be set during construction, and Id returns it unchanged.
		/// </summary>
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

		public virtual SubtypeEnum Subtype
		{
			get
			{
				// Reinterprets the number from getSubType, and a value outside SubtypeEnum's range
				// of 0 to 12 still casts without error.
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

		public abstract EthAddressStruct[] IP_Address { set; }

		public abstract EthAddressStruct[] SubnetMask { set; }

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
				// Only SubType_DO_RDY, SubType_MO_RDY and their two gateway forms count as ready.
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
				// A SubType_DID device is editable even though it is not ready, while a gateway
				// subtype without the ready suffix is not.
				return IsDeviceReady || getSubType() == NetMgrSubType.SubType_DID;
			}
		}

		public virtual bool IsEditableProperty(string aPropertyName)
		{
			return false;
		}

		public abstract bool IsIsolated { get; }

		public abstract bool IsRouted { set; }

		public abstract string RouterId { set; }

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
			// Throws NullReferenceException if SetPropertyChangedDelegate has not stored a
			// delegate.
			mPropertyChangedDel(aPropertyName);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			// Dispose(true) runs the subclass cleanup first, and only then is finalization
			// suppressed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected bool IsModule()
		{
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

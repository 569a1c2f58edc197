/*
 * Read-only view of a non-scanner Ethernet device, keyed by Id. Its addresses and parent id are
 * read from CNetRoot. SNMP, NTP and routing values have fixed answers: null, Disabled, false or
 * empty.
 */
namespace CFEthNetworkUiWpfDataModel
{
	internal class CEthDevice : DeviceBase
	{
		public CEthDevice(string aId) : base(aId)
		{
		}

		public override string Type
		{
			get
			{
				// The four module subtypes map to the localized "Module" text, and every other
				// subtype, SubType_DID included, gets "Device".
				switch (getSubType())
				{
				case NetMgrSubType.SubType_MO_DID:
				case NetMgrSubType.SubType_MO_RDY:
				case NetMgrSubType.SubType_MO_GTWY:
				case NetMgrSubType.SubType_MO_GTWY_RDY:
					return Resources.GetString("Module");
				default:
					return Resources.GetString("Device");
				}
			}
		}

		/// <summary>
		/// A plain device's values are not edited: this setter and the routing ones change
		/// nothing.
		/// </summary>
		public override EthAddressStruct[] IP_Address
		{
			get
			{
				// Each read queries CNetRoot again by Id and property name, and nothing is kept
				// between calls.
				return CNetRoot.GetAddresses(Id, NetMgrPropertyName.ePropertyIPAddress);
			}
			set
			{
			}
		}

		public override EthAddressStruct[] SubnetMask
		{
			get
			{
				return CNetRoot.GetAddresses(Id, NetMgrPropertyName.ePropertySubnetMask);
			}
			set
			{
			}
		}

		public override EthAddressStruct[] SNMP_Address
		{
			get
			{
				// Callers must handle null here and in NTP_Server_Address.
				return null;
			}
		}

		public override EthAddressStruct[] NTP_Server_Address
		{
			get
			{
				return null;
			}
		}

		public override SNTPStateEnum NTP_Server_State
		{
			get
			{
				return SNTPStateEnum.Disabled;
			}
		}

		public override string ParentId
		{
			get
			{
				// CScannerDevice always returns an empty string here, but this class reads the
				// parent id from CNetRoot.
				return CNetRoot.GetValue<string>(Id, NetMgrPropertyName.ePropertyParentID);
			}
		}

		public override bool IsScanner
		{
			get
			{
				return false;
			}
		}

		public override bool IsIsolated
		{
			get
			{
				return false;
			}
		}

		public override bool IsRouted
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public override string RouterId
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		public override bool HasRoutingFunction
		{
			get
			{
				return false;
			}
		}

		public override bool HasExtendedRoutingFunction
		{
			get
			{
				return false;
			}
		}

		public override EthAddressStruct IPAddressDevice
		{
			set
			{
			}
		}

		public override EthAddressStruct IPAddressExtended
		{
			set
			{
			}
		}

		public override bool CanBeRouted
		{
			get
			{
				return false;
			}
		}
	}
}

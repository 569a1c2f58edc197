/*
 * Scanner view of a device, keyed by Id. SNMP and NTP server addresses, the SNTP state and the
 * isolation and routing flags are read from CNetRoot on each call. ParentId is always empty, and
 * every setter shown here discards its value.
 */
namespace CFEthNetworkUiWpfDataModel
{
	internal class CScannerDevice : ScannerDeviceBase
	{
		public CScannerDevice(string aId) : base(aId)
		{
		}

		public override string Type
		{
			get
			{
				// The same module subtypes as in CEthDevice give "Module", and any other subtype
				// is labelled "Scanner" instead of "Device".
				switch (getSubType())
				{
				case NetMgrSubType.SubType_MO_DID:
				case NetMgrSubType.SubType_MO_RDY:
				case NetMgrSubType.SubType_MO_GTWY:
				case NetMgrSubType.SubType_MO_GTWY_RDY:
					return Resources.GetString("Module");
				default:
					return Resources.GetString("Scanner");
				}
			}
		}

		/// <summary>
		/// The configured and the current address, in that order.
		/// </summary>
		public override EthAddressStruct[] SNMP_Address
		{
			get
			{
				return CNetRoot.GetAddresses(Id, NetMgrPropertyName.ePropertySNMPAddress, NetMgrPropertyName.ePropertySNMPAddressCurrent);
			}
		}

		public override EthAddressStruct[] NTP_Server_Address
		{
			get
			{
				// The configured address comes first and the current one second, as with
				// SNMP_Address.
				return CNetRoot.GetAddresses(Id, NetMgrPropertyName.ePropertyNTPServerAddress, NetMgrPropertyName.ePropertyNTPServerAddressCurrent);
			}
		}

		public override SNTPStateEnum NTP_Server_State
		{
			get
			{
				// Numeric cast: 0, 1 and 2 map to Disabled, NTPClient and NTPServer, and any other
				// number passes through as an unnamed enum value.
				return (SNTPStateEnum)getSNTPState();
			}
		}

		public override string ParentId
		{
			get
			{
				// Always empty, whereas CEthDevice reads its parent id from CNetRoot.
				return "";
			}
		}

		public override bool IsScanner
		{
			get
			{
				return true;
			}
		}

		public override bool IsIsolated
		{
			get
			{
				return CNetRoot.GetFlag(Id, NetMgrPropertyName.ePropertyIsIsolated);
			}
		}

		public override bool HasRoutingFunction
		{
			get
			{
				// Each flag is a separate CNetRoot lookup by Id and property name.
				return CNetRoot.GetFlag(Id, NetMgrPropertyName.ePropertyHasRoutingFunction);
			}
		}

		public override bool HasExtendedRoutingFunction
		{
			get
			{
				return CNetRoot.GetFlag(Id, NetMgrPropertyName.ePropertyHasExtendedRoutingFunction);
			}
		}

		public override bool CanBeRouted
		{
			get
			{
				return CNetRoot.GetFlag(Id, NetMgrPropertyName.ePropertyCanBeRouted);
			}
		}

		/// <summary>
		/// A plain scanner's values are not edited: these setters change nothing.
		/// </summary>
		public override EthAddressStruct[] IP_Address
		{
			set
			{
			}
		}

		public override EthAddressStruct[] SubnetMask
		{
			set
			{
			}
		}

		public override bool IsRouted
		{
			set
			{
			}
		}

		public override string RouterId
		{
			set
			{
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
	}
}

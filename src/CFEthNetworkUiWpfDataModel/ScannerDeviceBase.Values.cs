/*
 * Reads a scanner's values from the host through CNetRoot by its stored id, asking again on every
 * read. Unlike DeviceBase, the IP address and subnet mask come back as arrays that list several
 * host properties in a fixed order. The routing values (IsRouted, RouterId, device and extended
 * address) are also readable here. The explicit IDevice setters forward to this class's own
 * members of the same name. The gateway and identifier setters do nothing.
 */
namespace CFEthNetworkUiWpfDataModel
{
	/// <summary>
	/// The values that the host holds for the scanner, read by its id.
	/// </summary>
	internal abstract partial class ScannerDeviceBase
	{
		protected ScannerDeviceBase(string aDeviceId)
		{
			mDeviceId = aDeviceId;
		}

		public virtual string Name
		{
			get
			{
				return CNetRoot.GetValue<string>(mDeviceId, NetMgrPropertyName.ePropertyDeviceName);
			}
		}

		public virtual TopoAddressStruct TopoAddress
		{
			get
			{
				return CNetRoot.GetTopoAddress(mDeviceId);
			}
		}

		public virtual bool DHCP_Enable
		{
			get
			{
				return CNetRoot.GetFlag(mDeviceId, NetMgrPropertyName.ePropertyDHCPEnable);
			}
		}

		/// <summary>
		/// Static, DHCP, current and pending address, in that order.
		/// </summary>
		EthAddressStruct[] IDevice.IP_Address
		{
			get
			{
				// The array has four entries. Index 0 is the static address, and it is the entry
				// CheckDeviceData validates and the edit setters replace.
				return CNetRoot.GetAddresses(mDeviceId, NetMgrPropertyName.ePropertyIPAddressStatic, NetMgrPropertyName.ePropertyIPAddressDHCP,
					NetMgrPropertyName.ePropertyIPAddressCurrent, NetMgrPropertyName.ePropertyIPAddressPending);
			}
			set
			{
				// The setter forwards to the class's own IP_Address member rather than to itself,
				// so it does not recurse.
				IP_Address = value;
			}
		}

		/// <summary>
		/// Configured, current and pending mask, in that order.
		/// </summary>
		EthAddressStruct[] IDevice.SubnetMask
		{
			get
			{
				return CNetRoot.GetAddresses(mDeviceId, NetMgrPropertyName.ePropertySubnetMask, NetMgrPropertyName.ePropertySubnetMaskCurrent,
					NetMgrPropertyName.ePropertySubnetMaskPending);
			}
			set
			{
				SubnetMask = value;
			}
		}

		/// <summary>
		/// A scanner's gateway is not edited: the setter changes nothing.
		/// </summary>
		public virtual EthAddressStruct GatewayAddress
		{
			get
			{
				return CNetRoot.GetAddress(mDeviceId, NetMgrPropertyName.ePropertyGatewayAddress);
			}
			// Any value set here is dropped, so the value read back is always the host's gateway.
			set
			{
			}
		}

		public virtual string Identifier
		{
			get
			{
				return CNetRoot.GetValue<string>(mDeviceId, NetMgrPropertyName.ePropertyIdentifier);
			}
			set
			{
			}
		}

		/// <summary>
		/// A regular expression that the identifier must match.
		/// </summary>
		public virtual string IdentifierRule
		{
			get
			{
				return CNetRoot.GetValue<string>(mDeviceId, NetMgrPropertyName.ePropertyIdentifierRule);
			}
		}

		public virtual string IdentifierRuleHumanReadable
		{
			get
			{
				// The key is built as in DeviceBase: an IdentifyingBy of 2 looks up
				// "IdentifierRule2".
				return Resources.GetString("IdentifierRule" + IdentifyingBy);
			}
		}

		public virtual bool IsHSBY
		{
			get
			{
				return CNetRoot.GetFlag(mDeviceId, NetMgrPropertyName.ePropertyIsHSBY);
			}
		}

		bool IDevice.IsRouted
		{
			get
			{
				// The host stores the flag as an int, so the 0 given to new devices in the example
				// reads as false.
				return CNetRoot.GetFlag(mDeviceId, NetMgrPropertyName.ePropertyIsRouted);
			}
			set
			{
				IsRouted = value;
			}
		}

		string IDevice.RouterId
		{
			get
			{
				// The router id comes straight from the host. It is an empty string until an edit
				// sets one, as with "router-7" in the example.
				return CNetRoot.GetValue<string>(mDeviceId, NetMgrPropertyName.ePropertyRouterID);
			}
			set
			{
				RouterId = value;
			}
		}

		EthAddressStruct IDevice.IPAddressDevice
		{
			get
			{
				return CNetRoot.GetAddress(mDeviceId, NetMgrPropertyName.ePropertyIPAddressDevice);
			}
			set
			{
				IPAddressDevice = value;
			}
		}

		EthAddressStruct IDevice.IPAddressExtended
		{
			get
			{
				return CNetRoot.GetAddress(mDeviceId, NetMgrPropertyName.ePropertyIPAddressExtended);
			}
			set
			{
				IPAddressExtended = value;
			}
		}

		protected NetMgrSubType getSubType()
		{
			return CNetRoot.GetValue<NetMgrSubType>(mDeviceId, NetMgrPropertyName.ePropertySubType);
		}

		protected int getProfile()
		{
			return CNetRoot.GetValue<int>(mDeviceId, NetMgrPropertyName.ePropertyProfile);
		}

		protected int getIdentifiedBy()
		{
			return CNetRoot.GetValue<int>(mDeviceId, NetMgrPropertyName.ePropertyIdentifyingBy);
		}

		/// <summary>
		/// The NTP server state is returned as the host's raw int, with no mapping applied here.
		/// </summary>
		protected int getSNTPState()
		{
			return CNetRoot.GetValue<int>(mDeviceId, NetMgrPropertyName.ePropertyNTPServerState);
		}
	}
}

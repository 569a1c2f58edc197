/*
 * Contract shared by every device view: identity, type, subtype and profile, addresses,
 * identification, time-server and routing data, plus a property-change callback. Every bool
 * getter, IsEditableProperty's result and the IsRouted setter are marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace CFEthNetworkUiWpfDataModel
{
	public interface IDevice : IDisposable
	{
		string Id { get; }

		string Name { get; }

		string Type { get; }

		SubtypeEnum Subtype { get; }

		ProfileEnum Profile { get; }

		TopoAddressStruct TopoAddress { get; }

		bool DHCP_Enable { [return: MarshalAs(UnmanagedType.U1)] get; }

		/// <summary>
		/// Callers index into this array: DeviceNodeCompareByIPAddress reads element 0 for
		/// non-scanners and element 2 for scanners.
		/// </summary>
		EthAddressStruct[] IP_Address { get; set; }

		EthAddressStruct[] SubnetMask { get; set; }

		EthAddressStruct GatewayAddress { get; set; }

		IdentifiedByEnum IdentifyingBy { get; }

		string Identifier { get; set; }

		string IdentifierRule { get; }

		string IdentifierRuleHumanReadable { get; }

		EthAddressStruct[] SNMP_Address { get; }

		EthAddressStruct[] NTP_Server_Address { get; }

		SNTPStateEnum NTP_Server_State { get; }

		string Hyperlink { get; }

		string ParentId { get; }

		bool IsScanner { [return: MarshalAs(UnmanagedType.U1)] get; }

		bool IsDeviceReady { [return: MarshalAs(UnmanagedType.U1)] get; }

		bool IsEditable { [return: MarshalAs(UnmanagedType.U1)] get; }

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsEditableProperty(string aPropertyName);

		bool IsHSBY { [return: MarshalAs(UnmanagedType.U1)] get; }

		bool IsIsolated { [return: MarshalAs(UnmanagedType.U1)] get; }

		bool IsRouted { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		string RouterId { get; set; }

		bool HasRoutingFunction { [return: MarshalAs(UnmanagedType.U1)] get; }

		bool HasExtendedRoutingFunction { [return: MarshalAs(UnmanagedType.U1)] get; }

		EthAddressStruct IPAddressDevice { get; set; }

		EthAddressStruct IPAddressExtended { get; set; }

		bool CanBeRouted { [return: MarshalAs(UnmanagedType.U1)] get; }

		/// <summary>
		/// Store the callback before any RaisePropertyChanged, because both base classes invoke the
		/// stored delegate without a null check.
		/// </summary>
		void SetPropertyChangedDelegate(PropertyChangedDel aPropertyChangedDel);

		void RaisePropertyChanged(string aPropertyName);
	}
}

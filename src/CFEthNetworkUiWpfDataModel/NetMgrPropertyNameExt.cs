/*
 * Maps each network property name to a fixed string key. Several variants of one setting share a
 * key: the plain, static, DHCP, current and pending IP address forms all give "IP_Address". The
 * plain, current and pending subnet masks give "SubnetMask". The plain and current SNMP and NTP
 * server addresses likewise each share a key. Any value not listed falls through to an empty
 * string.
 */
using System;

namespace CFEthNetworkUiWpfDataModel
{
    internal static class NetMgrPropertyNameExt
    {
        public static String ToPropertyKey(this NetMgrPropertyName aProperty)
        {
            switch (aProperty)
            {
                case NetMgrPropertyName.ePropertyDeviceID:
                    return "Id";
                case NetMgrPropertyName.ePropertyDeviceName:
                    return "Name";
                case NetMgrPropertyName.ePropertySubType:
                    return "Subtype";
                case NetMgrPropertyName.ePropertyProfile:
                    return "Profile";
                case NetMgrPropertyName.ePropertyTopoAddress:
                    return "TopoAddress";
                case NetMgrPropertyName.ePropertyDHCPEnable:
                    return "DHCP_Enable";
                // For example, ePropertyIPAddressCurrent and ePropertyIPAddress return the same
                // key, so the key alone cannot tell which variant was asked for.
                case NetMgrPropertyName.ePropertyIPAddress:
                case NetMgrPropertyName.ePropertyIPAddressStatic:
                case NetMgrPropertyName.ePropertyIPAddressDHCP:
                case NetMgrPropertyName.ePropertyIPAddressCurrent:
                case NetMgrPropertyName.ePropertyIPAddressPending:
                    return "IP_Address";
                case NetMgrPropertyName.ePropertySubnetMask:
                case NetMgrPropertyName.ePropertySubnetMaskCurrent:
                case NetMgrPropertyName.ePropertySubnetMaskPending:
                    return "SubnetMask";
                case NetMgrPropertyName.ePropertyGatewayAddress:
                    return "GatewayAddress";
                case NetMgrPropertyName.ePropertyIdentifyingBy:
                    return "IdentifyingBy";
                case NetMgrPropertyName.ePropertyIdentifier:
                    return "Identifier";
                case NetMgrPropertyName.ePropertyIdentifierRule:
                    return "IdentifierRule";
                case NetMgrPropertyName.ePropertySNMPAddress:
                case NetMgrPropertyName.ePropertySNMPAddressCurrent:
                    return "SNMP_Address";
                case NetMgrPropertyName.ePropertyNTPServerAddress:
                case NetMgrPropertyName.ePropertyNTPServerAddressCurrent:
                    return "NTP_Server_Address";
                case NetMgrPropertyName.ePropertyNTPServerState:
                    return "NTP_Server_State";
            }
            // Any value not named in the switch returns an empty string rather than throwing, so
            // callers that need a real key must check for an empty result.
            return "";
        }
    }
}

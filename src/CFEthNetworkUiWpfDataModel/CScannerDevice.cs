namespace CFEthNetworkUiWpfDataModel
{
	/// <summary>
	/// Scanner node. IsScanner is always true and ParentId is empty. The SNTP state comes from the
	/// native value.
	/// </summary>
	internal class CScannerDevice : ScannerDeviceBase
	{
		public override string Type
		{
			get
			{
				// A module subtype still gets the Module label even in this class.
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

		public override SNTPStateEnum NTP_Server_State
		{
			get
			{
				// Direct cast, so the native values must line up with Disabled, NTPClient and
				// NTPServer in that order.
				return (SNTPStateEnum)getSNTPState();
			}
		}

		public override string ParentId
		{
			get
			{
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
	}
}

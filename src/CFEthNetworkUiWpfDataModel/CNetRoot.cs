using System.Collections.Generic;
using std;

namespace CFEthNetworkUiWpfDataModel
{
    public static partial class CNetRoot
    {
        /// <summary>
        /// The host's start of the model: it keeps the host's three interfaces, starts an empty
        /// device list and registers the calls that the host makes back.
        /// </summary>
        internal unsafe static void Initialize(ICFEthNetRoot* aICFEthNetRoot, ICFEthNetServices* aICFEthNetServices,
                                               ICFEthNetEditor* aICFEthNetEditor)
        {
            sICFEthNetRoot = aICFEthNetRoot;
            sICFEthNetServices = aICFEthNetServices;
            sICFEthNetEditor = aICFEthNetEditor;
            sDeviceCollection = new List<TreeNode<IDevice>>();

            aICFEthNetRoot->RegisterCallbacks(&OnDeviceAddedOrRemoved, &OnSelectEntry, &OnFilterBySubtype,
                                              &OnPropertyChanged, &OnApplyModifications);
        }

        internal unsafe static T GetValue<T>(string aDeviceId, NetMgrPropertyName aProperty)
        {
            return sICFEthNetServices->GetValue<T>(aDeviceId, aProperty);
        }

        internal static bool GetFlag(string aDeviceId, NetMgrPropertyName aProperty)
        {
            return GetValue<int>(aDeviceId, aProperty) != 0;
        }

        internal unsafe static EthAddressStruct GetAddress(string aDeviceId, NetMgrPropertyName aProperty)
        {
            EthAddress lEthAddress = GetValue<EthAddress>(aDeviceId, aProperty);

            return Module1.ToEthAddressStruct(&lEthAddress);
        }

        internal static EthAddressStruct[] GetAddresses(string aDeviceId, params NetMgrPropertyName[] aProperties)
        {
            EthAddressStruct[] lAddresses = new EthAddressStruct[aProperties.Length];

            for (int lIndex = 0; lIndex < aProperties.Length; lIndex++)
            {
                lAddresses[lIndex] = GetAddress(aDeviceId, aProperties[lIndex]);
            }
            return lAddresses;
        }

        internal unsafe static TopoAddressStruct GetTopoAddress(string aDeviceId)
        {
            NetMgrTopoAddress lTopoAddress = GetValue<NetMgrTopoAddress>(aDeviceId, NetMgrPropertyName.ePropertyTopoAddress);

            return new TopoAddressStruct(&lTopoAddress);
        }

        internal unsafe static void SetValue<T>(string aDeviceId, NetMgrPropertyName aProperty, T aValue)
        {
            sICFEthNetEditor->SetValue(aDeviceId, aProperty, aValue);
        }

        internal unsafe static void CommitDevice(string aDeviceId)
        {
            sICFEthNetEditor->Commit(aDeviceId);
        }

        /// <summary>
        /// Orders one child list: by topological address when all of them have one, else by IP
        /// address.
        /// </summary>
        private static void DevicesFlattening(List<TreeNode<IDevice>> aDeviceNodes)
        {
            aDeviceNodes.SortByTopoAddressOrIPAddress();
        }

        unsafe private static void OnSelectEntry(char* aDeviceId, NetMgrPropertyName aProperty)
        {
            sSelectEntryDel(new string(aDeviceId), aProperty.ToPropertyKey());
        }

        private static void OnFilterBySubtype(NetMgrSubType aSubType)
        {
            sFilterBySubtypeDel((SubtypeEnum)aSubType);
        }

        /// <summary>
        /// A host property that has no key is not shown, so its change is not passed on.
        /// </summary>
        unsafe private static void OnPropertyChanged(char* aDeviceId, NetMgrPropertyName aProperty)
        {
            string lPropertyKey = aProperty.ToPropertyKey();

            if (lPropertyKey != "")
            {
                GetDevice(new string(aDeviceId)).RaisePropertyChanged(lPropertyKey);
            }
        }

        /// <summary>
        /// The host applies the modifications: when any cell is in error, all errors are shown in
        /// one dialog box and the answer is false; else every modified device is committed.
        /// </summary>
        unsafe private static bool OnApplyModifications()
        {
            List<IDevice> lDevicesList = sDeviceCollection.Flatten();
            DeviceErrorDisplayHelper lDeviceErrorDisplayHelper;

            Module1.bdg(&lDeviceErrorDisplayHelper.mText, false, 0u);
            var lAddErrorMsgFunctorObject = new DeviceErrorDisplayHelper_AddErrorMsg_Functor(&lDeviceErrorDisplayHelper);
            lDevicesList.ForEach(lAddErrorMsgFunctorObject.GetAction());

            char* lErrorText = Module1.c_str(&lDeviceErrorDisplayHelper.mText);
            bool lResult = *lErrorText == '\0';

            if (!lResult)
            {
                fixed (char* lCaption = Resources.GetString("ErrorDialogCaption"))
                {
                    sDisplayModalDialogBoxDel(lErrorText, lCaption);
                }
            }
            else
            {
                foreach (IDevice lDevice in lDevicesList)
                {
                    if (IDeviceExt.HasModifiedData(lDevice))
                    {
                        ValidationResult lValidationResult;

                        ((IEditableDevice)lDevice).CommitChanges(&lValidationResult);
                        CppString.Destroy(&lValidationResult.mMessage);
                    }
                }
            }

            CppString.Destroy(&lDeviceErrorDisplayHelper.mText);
            return lResult;
        }
    }
}

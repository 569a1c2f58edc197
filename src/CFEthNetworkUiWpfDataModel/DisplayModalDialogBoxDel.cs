/*
 * Callback receiving message text and caption as raw character pointers.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public unsafe delegate void DisplayModalDialogBoxDel(char* lpText, char* lpCaption);
}

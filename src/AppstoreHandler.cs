/*
 * Unity component whose four methods each decrypt a fixed message with CipherStrings.Decrypt and
 * write it to the Unity console. calldatarefresh and LogEditorNoticeAlt log only when running
 * inside the editor, while LogStartupMessage and LogSetupMessage log in every build. The methods
 * share no state and can be called in any order.
 */
using UnityEngine;

public class AppstoreHandler : MonoBehaviour
{
	public void calldatarefresh(string a)
	{

		// Outside the editor this returns before anything is decrypted or logged.
		if (!Application.isEditor)
			return;
		Debug.Log(CipherStrings.Decrypt("a6h4nSuV+hgwzz7x+yLSGb+x8dTcZUxnft+0NgdVG5xTq5o+WMJYETtcmQ4nlFkEsWFo2Tm99s/NxJkqZz+w/FBZoiyhJVNdWbG3sETgCmWHxFPuGmaRcfH4/c79/WXdhonGxw2d7iis+qWB0ui3ah9PpUFv1lRrVBdSyeMG2no=", true));
	}

	public void LogStartupMessage()
	{
		// No editor check here, so this also logs in player builds.
		Debug.Log(CipherStrings.Decrypt("Sd7Ez/yZ8t13qZumcwOg4Sna6GyPAhu6suGbcivn1lsMtmtPiqsanwiYqyo2iFujt22hZm3WY9ldnizELlhUIEWL0cTRaNIWGkJHZxDB3hMELoezHQv3kxILv+GyWwnjXnidPDlfv7CWF1KL5le8xb6lbws7A2VC08hSEgIWruw=", true));
	}


	public void LogEditorNoticeAlt(string a)
	{
		if (!Application.isEditor)
			return;
		Debug.Log(CipherStrings.Decrypt("a4h3nSuV+hgwzz8x+yLSGb+x8dTcZUxnft+2NgdVG0xTq8o+WMJYETtcmQ0nlFkEsWFo2Tm06s/NxJkqZz+w/FBZoiyhJVNdWbG1sETgCmWHxFPuGmaRcfH0/c64/WXdhonGxw3d3iis+qWB5ui1ah1PpUFv8lRrVBdSyeMG6no=", true));
	}

	public void LogSetupMessage()
	{
		Debug.Log(CipherStrings.Decrypt("Sd7Ez/yZ2t56qZumcwOg1Sna1GyPAhu6suGbcivn5lsMtmtPiqsanwiYqyo0iFujt52hZm7WY4ldnizELlhUIEWL7cTRaNIWGkJHZxDB6hMELoezHQv1kxILv+GyWwnjXnidPDlfv7CWF2KL8le3xb8lbws7A2VC36hSEgIWruw=", true));
	}
}

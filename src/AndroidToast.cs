/*
 * Shows a short message on Android by calling a static Java method through Unity's
 * AndroidJavaClass bridge. It passes the text, the current activity and a duration flag to that
 * method. GetCurrentActivity reads a static field of another Java class to get the activity object
 * the call needs. All class, method and field names come from CipherStrings.Decrypt at call time.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public static class AndroidToast
{
    /// <summary>
    /// [Optional] without a default lets callers omit duration; it then arrives as false.
    /// </summary>
    static public void ShowToast(string text, [Optional]bool duration)
    {
        // A new Java class handle is made on every call, and nothing is cached between messages.
        AndroidJavaClass toastClass = new AndroidJavaClass(CipherStrings.Decrypt("M8NNurHVtbgOwVN0RsnrxsDiKELRw77f3WlW7XTLFd03FC3kyRGZ+AiyK3sscHgGGYnLwO71eJ/wNEHSpZLJRj/iFtSjZp04mXSi3olIJJtq1SUy+bK2qf8qtXYTnMuYgPC1Z7RdO6sppXRCPP3eNxaTsg+BKQP04Ru68awW+fU=", true));
        toastClass.CallStatic(CipherStrings.Decrypt("ESSIY42N371DSHQyIyA/YeYs4OSfKu4rbbU80t3xvpdsYC5VEtLJ+8Z6j53VzaIS6rYx2rTvPJd+E7lsvlRZtLSojuimE8u+B54wvIwEcnrtnC2H4vOGKQzuDcyrstoyshzadrVP/070gOYtUBi2rsc/zbcJNOCavLUx5NgW8P4=", true), text, GetCurrentActivity(), duration);
    }

    private static AndroidJavaObject GetCurrentActivity()
    {
        AndroidJavaClass up = new AndroidJavaClass(CipherStrings.Decrypt("Ofr47EUaojk6wvPCtkfPIvKmWZyRkTA0Z2SSaPxVGO0iHFgPa6wtSDr7ZL/G8yYjaF1oz7PrfeBATaTTBXQqgy2hUWXbeJWOc4FW7R68vCwbbEWXc4c00FlgsOFT503MAr5JILBDGhmBWHjpwKQ+BsmmcDoWOhGjrH2eLOhUyrc=", true));
        // The object read from this static field goes straight into ShowToast as the second
        // argument after the text.
        return up.GetStatic<AndroidJavaObject>(CipherStrings.Decrypt("Gb3DMTjZwokgatm54CUqNb/+cjKVirQX2/A4A/TrL1EyjzwPkvq/NBXTQeQ76BjvBZzSPklqYbh8fNrfPSoJEPjnCNyPQFOXX84GrY2UL3iONFZABMGKYVCrLa+RPH8ie8glzlZ3YEUIZNmmFuBYuZ1qV16KZX2gD40+Xj625M1=", true));
    }
}

/*
 * Calls a static Java method from Unity through the Android bridge, passing the text, the current
 * activity and a boolean flag. Each Java class, method and field name comes from
 * CipherStrings.Decrypt at runtime.
 */
using UnityEngine;

public static class AndroidHelper
{
    /// <summary>
    /// The flag defaults to false and is passed unchanged as the last argument of the Java call.
    /// </summary>
    public static void ShowAndroidToast(string text, bool duration = false)
    {
        AndroidJavaClass unity = new AndroidJavaClass(CipherStrings.Decrypt("M2NNurHVtbgOwVN1RsnrxsDiKELRw44f3WlW0XTLFd45FC5kyRGZ+AiyK2sscHgGGYnLwO19eJ/wNEHSpZLJRj/iFtSjZp25mXSi0olIJJtq0SUy+bK3qf1qtXYTnMuYgPC2Z7RdO4sppXRCPP3eNxaTsg+BKQP06Ru65awW+fU=", true));
        if (unity != null)
            unity.CallStatic(CipherStrings.Decrypt("ESSIY76N602DSHQyIyA/YeYs6OSfKu4rbbU93t8xvpdsYC7VEtLJ+5Z6j57VzaIS7rYx4rTvPJd+E8lsvlRZtLSojuimE4u+B32wvIwEcnrtnC9H9vOGKQzuDcyrstoyshzadrVP/196gOYtUBi1rsc/zbcJNOCavLUx5NgW1P4=", true), text, GetCurrentActivity(), duration);
    }

    /// <summary>
    /// Looks up a Java class and reads one of its static fields as an object. That object is the
    /// activity argument for the call above.
    /// </summary>
    static AndroidJavaObject GetCurrentActivity()
    {
        AndroidJavaClass actClass = new AndroidJavaClass(CipherStrings.Decrypt("Ofr42EUaojk7wvPCtkfPIvKmWZyRkTA3Z4SSaPxVGO8iHFgPa3wtSDr4ZL/G7yYjaF3oz3PrfeBATaTTBXQqgy4hUWXbeJWOc5FW3R29vCwbbEWXc2c42FlgsOFT749MAr3JILBDGhmBWHjpwKQ+BsmmcDoWOhGjrH2eLOhUyrc=", true));
        return actClass.GetStatic<AndroidJavaObject>(CipherStrings.Decrypt("Gb6DMTjZwokgatm66CUqNb/+cjKVirQX5/A9A/TrL0EyjzwPkvq/NBXTQeQ94BjvBZzSPklqYbh4fNrfPSoJEPjnCNyPQFOXX61GrY4UL6iONFZABMGKYVCrLa+RPH9ie7glzlZ9YEUIZNmmFuBYuZ6qV37KZX8gD23+Xj282M4=", true));
    }
}

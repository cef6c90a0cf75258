using UnityEngine;

/// <summary>
/// AdsBridge's other half: the Java bridge it calls, and the agent calls written here.
/// </summary>
public partial class AdsBridge : IAdsAgent
{
    public AndroidJavaObject GetBridge() {
        if ( androidBridge == null ) {
            using ( var bridgeClass = new AndroidJavaClass( AndroidBridgeClass ) ) {
                androidBridge = bridgeClass.CallStatic<AndroidJavaObject>( "getInstance" );
            }
        }
        return androidBridge;
    }

    public void loadBanner( BannerSize size, BannerPosition position ) {
        loadBanner( size, position, string.Empty );
    }

    public void onApplicationPause( bool pause ) {
        GetBridge().Call( pause ? "onPause" : "onResume" );
    }
}

/*
 * Forwards ad-related requests from Unity C# code to a native Java object. Each public method gets
 * that object from GetBridge() and calls a method on it whose name comes from
 * CipherStrings.Decrypt at run time, passing the C# arguments in an object array. Methods that
 * need an answer use the generic Call<T> to get a bool or string back; the void ones ignore any
 * result. Structured data crosses the boundary as JSON text: dictionaries are serialized with
 * JsonUtil before sending, and a placement description returned as JSON is parsed back into a
 * PlacementInfo. The three init methods share a two-step order, sending plugin and engine version
 * data before the app key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AdsBridge {
    /// <summary>
    /// Being static readonly, this is decrypted once, when the class is first initialized, and then
    /// shared by every instance.
    /// </summary>
    private static readonly string AndroidBridgeClass = CipherStrings.Decrypt("lPfju+bZJeoNpYeHgvp0V17NS2ecn3tXV/Tr0VpE+sKPLH1xJGynNBADdv2xkiCNXQo8Ga1loLznjds/HkO/Pd+z/Ozf+jr41euOhvsy1rHZvvCXQNRQYsryfvETwsO8fCaW201iiViWhlFFA3k+HGyE4WWzkN65klxbXQIkYZo=", true);

    /// <summary>
    /// Static, so one reference is held for the whole process and shared by every AdsBridge
    /// instance rather than kept per object.
    /// </summary>
    private static AndroidJavaObject androidBridge;

    // ----- PUBLIC METHODS ----- //

    //Age	
    public void setAge( int age ) {
        // The int is boxed into the argument array and arrives on the Java side as a primitive
        // int.
        GetBridge().Call( CipherStrings.Decrypt("fqTo3N7ykQdJLS6K0OoK2zuAuoMkj3M3mV+jwji2Y/XHkH+Mhp/6RZngR5yjRH8efTnhrMUrC5SZpiaJtFGbd7roAlNWNWhJELxoxhsYjEJiUfFie7nlVCsJAZY+KQPhWAG4KFu4eZ0lrC26GsD8et7jEDliaaeZkOOS3o1x1WU=", true), new object[]{ age } );  
    }

    /// <summary>
    /// Overload that takes both an instance id and a placement name; the single-argument version
    /// below passes only the instance id.
    /// </summary>
    public void showISDemandOnlyInterstitial( string instanceId, string placementName ) { 
        GetBridge().Call( CipherStrings.Decrypt("fU6fWuTPKOmC0FnnnleZKwHa/GTW30HtW/26AtAPHNI3j6+Syo81/qx6KchW0DET2Np+UdF7sBQrDrsyQfDs1vW7mXOJeCNgk13EKAGtdLOO1Uo3u2yK5NDiiy+P3tqoadanCX8HvRuU4X4h+MLWdAV4JwaiEtVIrZKgMMCt0zU=", true), new object[]{ instanceId, placementName } ); 
    }

    /// <summary>
    /// Sends the banner size as three separate values (description, width and height) because the
    /// native method receives plain fields rather than the C# BannerSize object.
    /// </summary>
    public void loadBanner( BannerSize size, BannerPosition position, string placementName ) {
        // The position is cast to int because a C# enum has no Java counterpart in the argument
        // conversion, so only its numeric value can be sent.
        GetBridge().Call( CipherStrings.Decrypt("da8VClvKyr3NozSojWa8AyZcVr/MM/zkj0h5DUNMrd3q+AzAw21eU3lNRtTKUypZvJ34uw8HAZ1XkMs2N0SKyagIlo1a/P7/V7UdCKZ2g3tsNh682Zhy2WJvpJXoRW/lbs2J3P+el5muFitkkmjVPEHq44HoItqSGn07ycqxapo=", true), new object[]{
            size.Description, size.Width, size.Height, ( int ) position, placementName
        } );
    }

    // Gets the Advertiser ID   
    public string getAdvertiserId() { 
        // No argument array is given here; the params parameter of Call<T> then receives an empty
        // array, which behaves like passing new object[0].
        return GetBridge().Call<string>( CipherStrings.Decrypt("TMhTPlSTHQ1WlVgSf+VmiYbOBUYT5IXMs/yfVFxmjR3z0ewWd7ijnpDvBWm+tWBpxcBN/Ke81qIU324JebIY8+QEHxfVjYbHoqiWEg7/Cn8CO2BFdfaD/7YPLs3+/l5+mMVeq1WJomVStYy7ZgeNOBpeMdx1xBTzXUXTwNgIPM2=", true) );
    }  

    //Integration helper to verify SDK is imported correctly
    public void validateIntegration() { 
        // An empty array is passed explicitly so the named native method is called with no
        // arguments.
        GetBridge().Call( CipherStrings.Decrypt("aO18imQxRmcIMT01mX78p1nAZjgYBcxYidYznP4hzoftzn80ha/z1uArGT42baHYMo/C1ztNAiHnBtLH2cbVm/6wBukKLmCIgRlmvsKprnne5GHetpn/+TWZ4uHuHdw6BsFo1vWa4iG4T0x+QzN1sMMWDjsmoMS5uKWiiKvzQ8I=", true), new object[0] );
    }

    //Network Connectivity
    public void shouldTrackNetworkState( bool track ) {
        // The bool is sent as a Java boolean primitive.
        GetBridge().Call( CipherStrings.Decrypt("Klqz8MEwzhoKW3gHkRCpvIorqfVyuNvSM+nJADVBANmgz2eJ2MCqpKHurXAZHkRMIImMkms5PsaGWLAfP3f7gVRT6dnGGrxUVwn8+LG0SH1idADGJ74Kkohbg2apJ4vs84AR3obq4J3YTiWxDFuoDnVuqvR+7ZuIIEinZmMazjw=", true), new object[]{ track } );  	
    }

    /// <summary>
    /// Unlike setUserId, this returns the bool produced by the native call, so the caller can tell
    /// whether the id was accepted.
    /// </summary>
    public bool setDynamicUserId( string dynamicUserId ) { 
        return GetBridge().Call<bool>( CipherStrings.Decrypt("GvxXGZPuJl+Yua1zg1sXBoAEglnYeXuKmOPJM3I5O7PUFLWINRkXiuUZy4OU85DLTPPHSIElA7F12Daawo/WwuhIaGy1xgrL/HI6pTL63Y064DE2JTW0tIihWev7I6d883eI2KZ/kfuqH2JbBwm+wt5snc50ncAhthREfVjwfCg=", true), new object[]{ dynamicUserId } );
    }

    //Offerwall
    // Shows the Offerwall view
    public void showOfferwall() { 
        // Parameterless overload; showOfferwall(string) below sends a placement name instead.
        GetBridge().Call( CipherStrings.Decrypt("KIzvMUYXtShCqx4W7UEn6IJ0hJYxy8pRGNplytqiOTxvH0CXDwj546pBYsAD2wg3utZzA4uPzxkTtsQLhdF0jAgFGRQi1rIEkXJGuYX8p4Br6sDl5IezXb+lgHMARyR26bdoWo1DjFgiJCDW/25NRf2el8/RyMO2PYuYTi76FHQ=", true), new object[0] );
    }

    //Publisher API
    // Sets the user ID for S2S Offerwall integration     
    public void setUserId( string userId ) { 
        // The user id string is sent unchanged; nothing on the C# side checks it.
        GetBridge().Call( CipherStrings.Decrypt("j8Z/eBEkHx4osAuUaYp83cTkTIclYVxlu2YTJV30ypASyPVI1mjLd3MWTJAlqPClRCK64DvhXjdf1gxH4J3Q+XYAqOrpFl+EeDa3J66F0kl76gP2AzDTBUNzBvYGdRoAoZO6HU8P6JWcXXKlQDPjjACFnFryuJRpk5VWOVKjKPg=", true), new object[]{ userId } ); 
    }

    // ----- SDK API ----- //

    //Init

    // *The parameter that represents the App Key.
    public void init( string appKey ) {
        // First step of init: sends a decrypted string together with the plugin version and engine
        // version from AgentHost, before the app key is handed over in the next call.
        GetBridge().Call( CipherStrings.Decrypt("PCP1f0Dvd7is+h+Jtj1Qd3W6H5RThqPioiu++ouh7xOKuiXOR7N0KrWaFx1r/N8kRWXPEwBJpV/ePIRwCcoyBhSLQds6j7plqHJB0FoEvPOI2eU/zAImotGnr2WDq2tKeS7omS/btsez03DQyd5kQY/BQp41g6tVl1p74Faf8jk=", true), new object[]{
            CipherStrings.Decrypt("Pb8u3EJMJovmduoAF+v5xnkWHwPX1b3fkrsM1/4vBjYOFQVaD2qPHn2Bq34U2jEDkiFOnggSGDUYU7UnsEQll52Zqp0uidW01djqRnD71o4wjs4bq2rLPSe87F/2BiGFER4YKJXF84p0gmhuqhYuSJoaOA7PZLRr324PKx2Y/DE=", true), AgentHost.GetPluginVersion(), AgentHost.GetEngineVersion()
        } );
        // Second step: the app key alone is sent only after the version data, so the native side
        // already holds it when this call runs.
        GetBridge().Call( CipherStrings.Decrypt("WWpvDitFtJKcpTarMQMZPE5HxA94R60lnQCj2fJLilIVNrjx2h4D0nMlvpqHHKuSRQcR9hvUjSCn9hWOPCkeqTLymaW6tn4sFbJGPlHEsXcqY9UZFuQzgOsNmd0LX5Aht0qTJkzTpp/jSGoD1boJIB8A1OOGdUs74uneIJ9FsAo=", true), new object[]{ appKey } );
    }

    //init + adUnits Support
    // *The first parameter that represents the App Key.
    // *The second parameter that represents the Ad Units array.
    public void init( string appKey, string[] adUnits ) {
        // Same first step as the single-argument init, with its own decrypted string.
        GetBridge().Call( CipherStrings.Decrypt("Hq758O27rOh4Y44e8xb6pYY2t6Tm+BZD74xplGe+e3tnGdSSOStD0nmSAWWTwGfJ82VKFj1guMQy6kac7F21KJrhKwWiNk21N7h0pwqsfbWxnP5VEMwzRNDK4+Wojy6gpuOsBCt8F7YCf7qkaEFXUTa5ixRFMwB8pACP6Hh8Nt3=", true), new object[]{
            CipherStrings.Decrypt("kbp+EbQkppUqB52vXbI2S1AZMSsJlfHduCtEDRnJSXQGXdM3yu3B6p4gPpfUdYy5k8uCuUuyew14waebQ3MYUD4bx0Bw3BNOpUC1IMCqc0JrCNWLPDvEtBkXB/7xHWt32WLpqXeKSctDpNdhfEBB1Bc5kgDnibOGkaBlh0bX7V5=", true), AgentHost.GetPluginVersion(), AgentHost.GetEngineVersion()
        } );
        // The string array goes across as a Java string array beside the key, so the ad units list
        // reaches the native side in one call.
        GetBridge().Call( CipherStrings.Decrypt("Wqhacdj3ETrNKoSvOOnsXgbKCM0ANpmaFJ+RRW6jovmjlCiwq/yLt/0vJ4vGFB70lASGJ3zoPP5L5hM1cA2Jo8kbkfS8xVOeWy1yrv8YqXhMk13I46YTika+1aspC8kmoMIL06J9/qxMFgjZ5TPd4mBpbeanXdN2/JXfVnW/W/8=", true), new object[]{ appKey, adUnits } );
    }

     /// <summary>
     /// Follows the same two-step order as both init overloads: version data first, then the key
     /// together with the ad units.
     /// </summary>
     public void initISDemandOnly( string appKey, string[] adUnits ) {
        GetBridge().Call( CipherStrings.Decrypt("asI/lw6EPxJVWkpD+UdpcHE8Kc2TaK0Colf5P0EIIQmyOOFLNmQB+3+2qDI7FXgQvXFyI7JTd036aCn2g+XwkaJ5vaM2WXLlg2TuzehmwCl0VQz5ptiExyYY+1K/4RxnxDNMsa7bWtPfMlAqO2r3GJwwOmVDJep1Qfz5inYyhDs=", true), new object[]{
            CipherStrings.Decrypt("VD0HnWKSxQvEGow1npaZ7a4dSd3JoG5M4uTuInpltItWBsoQIFu+XAyhJfsue1fca0z3laHbz6K1NyLvuUeM5WuQHG4nMnqREUNWFb6L0dABNckO4ltbsKIwWAS4azP7DCuRRdv57NQ4CPeEF+zsilUGnqj7MjUchOE4pc0Iqrc=", true), AgentHost.GetPluginVersion(), AgentHost.GetEngineVersion()
        } );
        // Passes the key and ad unit array exactly as init(string, string[]) does, but to a
        // different native method.
        GetBridge().Call( CipherStrings.Decrypt("B6hl47j2DpUT9yERgFoxB/oz3QeRDh5+u9Wd9FFd9jmbjV6oeQ0AVoz/YT+hl71x0fPaSVqyPlrLVjipAYpCXONGXSbNuQOAmYzSsh9FAmF0t2iAAANKopqCfisH4QAJrOHRcXYXdsIO0Y6CppbddPCYuFjxT7KhTjBDwXewhEP=", true), new object[]{ appKey, adUnits } );
    }

    /**
     *   Shows the Video
     */
    public void showRewardedVideo( string placementName ) {
        // Overload that names a placement; showRewardedVideo() further down sends no arguments.
        GetBridge().Call( CipherStrings.Decrypt("bNHPGPbpz00R7c3X2NPpOTxCbtpsHS8F+HXUoxxMdHOkudYESFVOGC3g3y3qJXAeNUQyZHOzeADeRik/621kPd4E0RQNtLQMjLBFUvbGAOjU5q10zT11Ur/dLu77qAvSYsGlebQ7sHPaY40HrJki2KSwsKMeFiW0XZYmCCD/qt0=", true), new object[]{ placementName } );
    }

    /**
     *   Returns true if a video is available  
     */
    public bool isRewardedVideoAvailable() {
        // The bool is whatever the native call returns at this moment; nothing is cached on the C#
        // side, so each call asks again.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("mEcMf4fARpJmyHeIcMzrU7GP+CBkd3Oet6A+YyWtAUG02DV4FlcFzonYAMMOtt6ZletPyRO8ucQz2RwFx+HaLR2sicqstYJ6NToupY8PQxT0dBmg0dhc6en2hqTQSiUM6/+aJVZyRDxVz3RXQ578Ms8cpG08svPIpa5yNaKHVHA=", true) );
    }

    /**
     * Is Rewarded Video Placement Capped 
     * */
    public bool isRewardedVideoPlacementCapped( string placementName ) {
        // The placement name is the only argument; the answer comes straight from the native call.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("ZoYcDCh2Ecjjr8UxEzPlR8dEMM6YLAJNV2jY53tmJQgDy6D1PTBd6NLpkbEzNLKS45wpFZxJuTzf2rjtZnp3xOu2xWM3OPz2Xscs+TLsjd4hlQgFVxXwRpi1+qOk1DLpECReRwlifzJzl1QL7Jj/yepVaCKOBQ8HbgJT12EICGs=", true), new object[]{ placementName } );
    }

    /**
     * Returns a PlacementInfo object that has all the information of the given placement  
     * */
    public PlacementInfo getPlacementInfo( string placementName ) {
        string json = null;

        // The native side returns the placement description as JSON text, which is parsed below.
        json = GetBridge().Call<string>( CipherStrings.Decrypt("W/CtY/SC1kyRpdvQkFkrAS+2js+hdZRlStGcxczdkNt367MuyRV4V6ZR5tLgaXmoM3mtKNH7tkwxufQZ8GtXuWZIJInuRfu44XFxOxOkjy0nadcUoYvVp7IuTSOCpwclKOfCvPz4zoY3bprHNUWILnINqIo/Ck77EQtdDgNU+hs=", true), new object[]{ placementName } );

        // if empty
        if ( json == null ) {
            // A null from the native call is passed on as a null PlacementInfo, so callers must
            // check the result before using it.
            return null;
        }

        // Convert to Dictionary
        System.Collections.Generic.Dictionary<string, object> jsonPlacement = JsonUtil.Deserialize( json ) as System.Collections.Generic.Dictionary<string, object>;

        // Get the current fields
        string placementN = jsonPlacement[CipherStrings.Decrypt("dIlw/KCO4j/VmNajIdK4cLbdKLvKN6SXkuzvP1WIIEm26Cd6koCWtvNw5RvWSOk2kTOZdkUAmeXoW0BoEdpzO1QtiQnVtUnZGZaMEFLJpfJMN4KCIc2IvAPS5TlA7UNWYstEZWY3uw1ORSoFKo7zLOb/CP5KOzsdgtxnwyZcOLE=", true)].ToString();
        // Each field is read by a decrypted key; the Dictionary indexer throws
        // KeyNotFoundException if a key is absent from the JSON.
        string rewardN = jsonPlacement[CipherStrings.Decrypt("c2cHbCXb2+k07gYQhQdOAMc+3MX86VySvjSUZ+aLm50LL1j4axIn4j54Ti80mm6+BH+8/PFHGatl6RYcACtdLFn5pQ2rWoyxM+lzaBoq/ZJVWA6IkvhnG6dL1ZT3Fufcw1i7ZUVDm1XN1TJPGyAMq5Q2xIDyXD2LfIgvc3pN/1c=", true)].ToString();
        // The amount goes through ToString before Convert.ToInt32, so a value parsed either as a
        // number 10 or as the text "10" becomes 10; text such as "10.5" or with letters throws
        // FormatException.
        int rewardAmu = System.Convert.ToInt32( jsonPlacement[CipherStrings.Decrypt("LZpZtFsr2wJVh3uIdL8MEkhiBEz87mFCS04lp70nnDZ0zp/CDXEKSipULbvg82LokQlBkZVFNlMP3F3/T8O3eMPpZsdo0vvKoKxU20rasVq1OUFYGK2tlw8+77ow4cFnk0EdIFN0iGWwe/pt7Sq6Cb+8v5Nf6GDdUkvN45J4H56=", true)].ToString() );

        // return
        return new PlacementInfo( placementN, rewardN, rewardAmu );
    }

    /**
    * Sets parameters that are sent with the server-side verification.
    **/
    public void setRewardedVideoServerParams( System.Collections.Generic.Dictionary<string, string> parameters ) {
        // The dictionary is turned into one JSON string, e.g. a single entry a → 1 gives text like
        // {"a":"1"}, because the native method receives a string rather than a map.
        string json = JsonUtil.Serialize( parameters );
        // Only the JSON text is sent; the dictionary itself is not kept on the C# side.
        GetBridge().Call( CipherStrings.Decrypt("Ft3xzD8r2hxmZXtn+XFQm4yKE0SYWUC6iIXluQVsdThq5rbiKfxUYfIjlXR7PH3/a2BIhHr8xJd5laJA0eJPAOpb54s43jTrd44+Yh8QzxiwKWVqs/24YuluTd1+pxPLoveGxkSIQ3HDxqPf+vRJ+P1UEmm7M7rrk4CVie8BkEk=", true), new object[]{ json } );
    }

    /**
    * Clears the parameters that were set to be sent with SSV.
    **/
    public void clearRewardedVideoServerParams() {
        // Called with no argument array, so the params parameter is empty and no arguments are
        // sent.
        GetBridge().Call( CipherStrings.Decrypt("Qz4/7UTmmf/ua4/Yn5dfn1ITcn1f6xk/icAWNXCeqB8ELKkkGyBLFIEWANqHueiec5SsNrSncU7ObCD3Eg+LiZORRJlNJP+ubxe4z2X0pv/esGgn16gHFyzgoVbYNxXMPdB/lzLNhAZ35DCcy/izXT/+wn54cdxqVY8i51lZvGQ=", true) );
    }

    /// <summary>
    /// Parameterless overload of showRewardedVideo(string placementName) above.
    /// </summary>
    public void showRewardedVideo() { 
        GetBridge().Call( CipherStrings.Decrypt("OctNANkrOAoLoysuNkhumetmchYHzG1DB4IPSCWYjOkCtPdnDfDC/GaIjMDX4vrk2W1dRPyUGH3GsTEol2B4jkFJbCSe2hjEA/JSl73yVj8b16kWYACfBdZdiCe3jUkgAzFh24b7IJV8dCc2KVd0uhw6egkfLGMDFoCwMWe7cVo=", true), new object[0] );
    }

    /// <summary>
    /// Two-argument overload; the one-argument showISDemandOnlyRewardedVideo at the end of the
    /// class sends only the instance id.
    /// </summary>
    public void showISDemandOnlyRewardedVideo( string instanceId, string placementName ) {
        GetBridge().Call( CipherStrings.Decrypt("F/ZjNPW+oQyP/SoZE7SpcuOi0PIhA42Iu/SYBcU/B4DyQLIuKWz60rXJeVYKbcTpL5XUGO6s7dgAcc4G5kGyr3sIck4bMmxey10oGcje+RQHCK6KRE5Yqbfs4V6fXZlcA2Lc4LnZMuE7S5Y4hUnxyjr4m0/MlDpSdi2Nv3KYn7U=", true), new object[]{ instanceId, placementName } );
    }

    /**
    IsISDemandOnlyRewardedVideoAvailable Returns true or false if a ISDemandOnlyRewardedVideo
    is ready to show for a given instance Id.
    */
    public bool isISDemandOnlyRewardedVideoAvailable( string instanceId ) {
        // The instance id selects which ad is checked, and the native bool is returned unchanged.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("jU0Vt8g/ZQeachfTtHHAofS3YJL/qnvW03awr6FDWWcxz6gPJ7MAIqdYfCp1nSBYznQWikZla7mEGeIZd2AwLGtDLrX3gpJq40IQC2BHgnWw/YLXBj0uDyXUs01zN6m46AuIcmc6qWybDKbQbsBw1sRj3JjPOS/nl07SHcUpHu5=", true), new object[]{ instanceId } ); 
    }

    /// <summary>
    /// The gender is sent as free text; no C# check limits its value.
    /// </summary>
    public void setGender( string gender ) {
        GetBridge().Call( CipherStrings.Decrypt("C+Q/CkW05onxYm0A6q/RAYQHPicnWIHB2uLO/RlWkug2dcNgtxVwc5TLlzpWsh11gkc+Yzan6P6aAFHzkmU2dgyY/CBJkZodON5w6Z8TgLLy3h11XIIVFcWjVT6Dw7TEhHTwEUTYLoNHbZps+OuXWqyps23kqhuxtqcmksMGGz2=", true), new object[]{ gender } );  	
    }

    /// <summary>
    /// Parameterless overload; showInterstitial(string) below adds a placement name.
    /// </summary>
    public void showInterstitial() {
        GetBridge().Call( CipherStrings.Decrypt("meuXF5yPwQOzfPbeYhujl4VnrH+LUfVjrhX5fAkF+EhbjdHO2glPSoh6SLvHXK3X5B+17x6X3YqG4XsrqDokymIWGKLcfy0Z57nDJyfLm5dmN6gUSYE05lcZx82++OBcY3TKnZZoJ5v2zOb2dzjz1i7GgKmWnpL5s/XR0CacjB5=", true), new object[0] );
    }

    /**
    * Shows an interstitial ad for the given placement.  
    */
    public void showInterstitial( string placementName ) { 
        GetBridge().Call( CipherStrings.Decrypt("YqgFLmmPnrJSUMRLI5AfkRCFu2gkyjceQO06Ho6MSquw5Aqstc2K5rcV2BmST3jfg7zT7/2ADsS0yLwWoN2KDq//BeY8K8p2rXRpWsfWPThlp+CwFIbw2WaMnLiPF/xJ6PR8K7rMgxHoE62qznieZ1Wxl/k24aCF751yE1/VXbs=", true), new object[]{ placementName } ); 
    }

    /**
    * Returns true or false if an interstitial is ready to show.  
    */
    public bool isInterstitialReady() {
        // Ready state is queried fresh on each call rather than stored here.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("WweFrzFOPatskrm0WLyg7pgPLGKJPj++anqVmZeesvbxMhwy4awx8xYu5Tcs1B0rtBGRLGX3Zr8vdhyZN53QLGCBjHDFRajPdSn7a+ENPF80X4grE+KeyqYrEYyoXIPlEhXdBNlnkjcFnx6QSZURRmGJHVcA2/nEzsu00T5TIZI=", true) );
    }

     /**
    * Returns true or false if an interstitial is capped for the current session.  
    */
    public bool isInterstitialPlacementCapped( string placementName ) { 
        // Returns the native answer for the named placement as it is.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("d8tgvYIZHq+YrxqFDymKO0J/a7TBq3vAOBcB5u3L4LypFfxrX7rlqFFUE0P3UNt123teQ630ewse3IG+ml+siXHNidmuwcYi8kV6QobfBmJcDuox1zNH51BGuvnhz2yd0rX+mVfaBcWrKMgieIiEMfgLsju8EK6Ja77p5lAL7kA=", true), new object[]{ placementName } ); 
    }

    /**
     * Loads an interstitial ad for the given instance Id.
    */
    public void loadISDemandOnlyInterstitial( string instanceId ) { 
        // Loads by instance id only; showISDemandOnlyInterstitial and
        // isISDemandOnlyInterstitialReady take the same id to refer to this ad.
        GetBridge().Call( CipherStrings.Decrypt("hcTPo80uLi4/GsShejpx+OId78Abkf+M64Pa6rNJWynkrrDqIGRnpZp4Bj5UROFjeom/Y7TKtJAkAtmdnMibS05H6AJ0obkeTcM2OetK/RBy5g7QpoEMUbH1vGmEiCGwflBoCersndVw6Cbf7/4sWn4jnhlXRC1ebkVwtCWdNrk=", true), new object[]{ instanceId } ); 
    }

    /**
     * Shows an interstitial for a given Instance id. 
    */
    public void showISDemandOnlyInterstitial( string instanceId ) { 
        // Single-argument overload of the two-argument showISDemandOnlyInterstitial near the top
        // of the class.
        GetBridge().Call( CipherStrings.Decrypt("ZaFt6NpRUjYIPHhfmeGgSyhhXGFPkI8S40DJnc3BEXImVaHxbasBCRGZt7o762aIgMpEdGNnOFgw4WHBqO+mfsaX4RptnhjGH15UN5cFzb5wp1UjuHZ+VifR3yoZm+flTQFwEfdaxiaJNJBryGKObAnXirzd4P7V0K3B0TPIczY=", true), new object[]{ instanceId } ); 
    }

    /**
    * Loads a new interstitial ad.  
    */
    public void loadInterstitial() { 
        // Sends no arguments; isInterstitialReady and showInterstitial are the matching query and
        // show calls.
        GetBridge().Call( CipherStrings.Decrypt("VMd3X7kDUBs6bb/gKkKvee0O1YHTlk3zG841vapQyRR02duK/adQVBOagTc2q/0DITYQpL/a8YoRcQ+H+4njwn88ObEAhkCP0CdAo5kcVhUOdw2Gq4PS45wri7Ntb6FvZeXJiRUfPVVYjFJncqBeARfo3W6lEIEiYm7Cgdmj7bI=", true), new object[0] ); 
    }

    /**
     * Returns true if an interstitial ad for a given instance Id is ready to show. 
    */
    public bool isISDemandOnlyInterstitialReady( string instanceId ) {         
        // The same instance id given to loadISDemandOnlyInterstitial is used to ask about that ad.
        return GetBridge().Call<bool>( CipherStrings.Decrypt("JUu4oK/W1j061tgOfuPRkK4j1l4e7l5mvU605hmwc8CY31UihnD8WI0UfX2p65OdjWTOHfh7pvI0YJOgOxwkTnIEbNTkqi6pUC5sjPEfR1r8jc+0aHDwFqH787dtA6uS8bHQYyFbcMFKtBql6pz/o/0CPhO8zUtMFEtUeHabcac=", true), new object[]{ instanceId } ); 
    }

    /// <summary>
    /// The bool flag is forwarded as a Java boolean primitive.
    /// </summary>
    public void setAdaptersDebug( bool enabled ) {
        GetBridge().Call( CipherStrings.Decrypt("cOmo1/XDmPVIZ4MoS7EePbJtWyumow7ap6NPIU2bvBSulg44Qr+LXMA2MIA3PrS/0yeEzYFCnmQyHIR1O60FkJddbqNYfg2hUuYWN1J4dN3FLCqk1nfsgW5fVlTXnp2+jfgO7YK/oB7QUA2GHIF56wLNYUaQAP3FJOKs5Ig+Dfk=", true), new object[]{ enabled } );  
    }

    /// <summary>
    /// Overload of the parameterless showOfferwall, adding a placement name.
    /// </summary>
    public void showOfferwall( string placementName ) {
        GetBridge().Call( CipherStrings.Decrypt("Nv6ARvu/TydqPhDhzdy5r4CI1+oqh1GNKjZhvV/YGvwaSPnAlMSUArUJLk0fy7UDbcSubwEZxlOT3w0KgXJ1AddpoKC//Y+lnQw+scgWcDrExQ6mjfhJ1OQd1DgERXveNU3eHQkhGFdN4H705xkzCYIk3xF5mENUzhKDn8YfGMs=", true), new object[]{ placementName } ); 
    }

    /// <summary>
    /// Returns nothing to the caller; any credit information is not passed back through this
    /// method.
    /// </summary>
    public void getOfferwallCredits() {
        GetBridge().Call( CipherStrings.Decrypt("G5U/qZwhUBsk8LQWZWY1w0/4K4FNCsWUxNXKOt/LSoxu3CEzc6X5d2aS5dVnf0Yk+Ur3y6MfMEeoyd5oi0unv801LzWYZZuztj1tK20xVWUz0IIvdwOBAZ6Vy6wWQUZCC6YMbZ0l2LNMqNWNxIxeAA1LZUZWzKDVIdDtGO6Ou5M=", true), new object[0] );
    }

    /// <summary>
    /// The availability bool comes straight from the native call.
    /// </summary>
    public bool isOfferwallAvailable() { 
        return GetBridge().Call<bool>( CipherStrings.Decrypt("JuC5KVA1+QVBlJX4EJJYkJHg0HCR4La0aVjmP35HIn8RHFdia7um2ILe7tB/T/Zp0LjMUuxpoH3Lc0hQRJFpeeXWRhj1hdD6s/Justc7PkUR0GVruW8vIfOdbs3GWYHsdN1Yeux7f2mFBsJ8PxJw66BRoxPxhqG8eEHNBMDxkSQ=", true) );
    }
    
    /// <summary>
    /// The segment string is sent unchanged.
    /// </summary>
    public void setMediationSegment( string segment ) {
        GetBridge().Call( CipherStrings.Decrypt("G1D381wTE5pwgzEFKFz7PlC6D1rIMAzyoC1Azcoq5oxhRnvqKSEiwqMuE+FHN8NOvf3aCWlHmZ0BlRdBcL6idXWaIDNsqehO5CjyhWsDyNaOI3OFs2aBYFM/jIbY3a7aSG8w0/vVNGLftmcVBZAWk4l0lqPH1b7X866YaCDyRbQ=", true), new object[]{ segment } );  
    }

    /// <summary>
    /// destroyBanner, displayBanner and hideBanner take no arguments, so they act on whatever
    /// banner the native side holds from loadBanner.
    /// </summary>
    public void destroyBanner() {
        GetBridge().Call( CipherStrings.Decrypt("MieYHba3RjHC6J010YS/6f877CigtLu42ly/WJLED8llkYmsw/cUqIF3B/y0WUbjsWnL1ZwxzIdmBEYHlfD5XSx18FvTIP4Vedh54joV2EIbKENWsFY6kqqMUNvVDPH1pZpufYobXKjw+QKGy45Xe+Oy88eNBKV5TEgLDZiu6ts=", true), new object[0] );
    }

    public void displayBanner() { 
        GetBridge().Call( CipherStrings.Decrypt("WKCjMKuo2EVmVyf/jtlMWlMv3mQ4fQv7PHLIasBP2QhksWc0/LM7eskyoQVTmJVI1TDDKTBPB8KqJ4Y6onPnCTDGiFDyJoBaU8t6uhSbtbYLN/KNkgnLCfSWmvomzN62C6d5qNE0ppVuVbWyusQBP6f66a4mGmH7d3GIHI4s02I=", true), new object[0] ); 
    }

    public void hideBanner() {
        GetBridge().Call( CipherStrings.Decrypt("ixWrPAXz1DOL7iLDvkNJNyxzL8IPQYqf7rOuOJ//MW7GnOGVANMhkL+/7rvlWib3apyvDua7ztXj2mw1ySEXpAZFyZQs5tyslGinfhWtfAxYtZbe7ZBE3X8JELvxMoZEl0hhvQ2kAJvBaPy/ydnZZgQyKpML7Dpg8nrwZdNPdZQ=", true), new object[0] );
    }

    /// <summary>
    /// Same pattern as the interstitial and rewarded video capped checks, with the placement name
    /// as the only argument.
    /// </summary>
    public bool isBannerPlacementCapped( string placementName ) { 
        return GetBridge().Call<bool>( CipherStrings.Decrypt("MLc8TEii3GWm2yHDYq6nLwRlqeKH4aREZejpQDzWcYRqe3sxeArRLifbM6rq0Vq/lACafWNIW/Pk6oo7NjR/nvSrkHIgw4FipO4QHJuFR0Jyh0N88glqNfFcEEAb+jYf1VACRPWKku34vTp4mhESpfaaUiYm5JSwbg5VKgrpTug=", true), new object[]{ placementName } );
    }

    public void setSegment( AdSegment segment ) {
        // The AdSegment is first turned into a string dictionary so it can be serialized the same
        // way as the server params.
        System.Collections.Generic.Dictionary<string, string> dict = segment.GetSegmentDictionary();

        // Serializing gives one JSON string, for example one entry k → v becomes text like
        // {"k":"v"}, which is all the native method receives.
        string json = JsonUtil.Serialize( dict );

        // Only the JSON text crosses to the native side; the segment object stays in C#.
        GetBridge().Call( CipherStrings.Decrypt("GJ8FfE7giuzITbnFK2we3jNs2iHhJXHQmPxVa2N2jj3gi0sy3pWTZWTEQWA1B4BpL8JFYxM5Q11kprRN8jkBlFRTKXk0hZLjajx5/cywP3271XHcXw62O7epxRH4pUtG/0JJAlsZbsVEhnsPnYvzasS67Cs0pArrjAKGNJITUHU=", true), new object[]{ json } );        
    }

    /// <summary>
    /// The consent flag is passed as a Java boolean primitive.
    /// </summary>
    public void setConsent( bool consent ) {
        GetBridge().Call(CipherStrings.Decrypt("glOsMoOxYPOGUOBW4pgKxUrTquSV7/JiqcnIalBRuJoUL4qRA1T7JHFMC7szdQXnLs8SqBkhXw+a/E1Pv51g61+11lqFjP2+yKurhyT8XV26RDS3qiPjs+z7ijsHIUbqk47uqa7rb5OaacLbX4hVzlAOUaxJBc8pGABJ/Y6lZvc=", true), new object[]{ consent } );
    }

    /// <summary>
    /// Single-argument overload of showISDemandOnlyRewardedVideo(string, string) above; no
    /// placement name is sent.
    /// </summary>
    public void showISDemandOnlyRewardedVideo( string instanceId ) {
        GetBridge().Call( CipherStrings.Decrypt("M5QltjTqT/xAYBYFAh+bQ1ynS8dLyvTK7y30n3ym3IeHMTizANBPGTR7gINFTfbHyl0CpxPbMUwhYSqELa0mitufpLq8vagfVRMQe7EnJ5deVPMabPsBGSaGI48aq7IbjxV1DIfveoCx8UpixO7KxbGY0ZL/F5deJOOJ2gAGfM1=", true), new object[]{ instanceId } );       
    }

}

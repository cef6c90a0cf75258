/*
 * Coordinates three ad loader components on the same GameObject (AdmobLoadAds, FacebookLoadAds and
 * IronSourceLoadAds) and decides which one loads or shows each banner, interstitial and rewarded
 * ad. Awake collects the loaders and Start looks up the SceneController. The first time the
 * network is reachable, it fetches a Firebase Remote Config JSON and schedules LoadALlADs two
 * seconds later. The config's android section replaces the ad IDs, enable flags, interstitial
 * interval and category list. Banner and interstitial loads pick a provider by matching
 * AdsCategories at CatIndex or InterCatIndex, and are skipped when a PlayerPrefs flag equals 1.
 * Showing an interstitial or reward tries the providers in a fixed order and falls back to a scene
 * reload or a toast; several public methods share identical bodies, so a change to one path
 * usually has to be mirrored in its twin.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using Firebase.Extensions;
using Firebase.RemoteConfig;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Minimum gap in milliseconds between a stored timestamp and now before an interstitial may
    /// show. It stays 0 until UpdateRemoteConfigValueString parses the remote value, so before that
    /// any positive gap passes the check.
    /// </summary>
    private long time_show_ads;
    /// <summary>
    /// Filled only by UpdateRemoteConfigValueString and handed to AdmobLoader.SetAdIds; it is null
    /// until a successful fetch.
    /// </summary>
    private string[] admobTestDevices;
    /// <summary>
    /// Counterpart handed to FacebookLoadAds.ConfigureAdIdsAlt, also null until a successful fetch.
    /// </summary>
    private string[] fbTestDevices;
    /// <summary>
    /// Index into AdsCategories that the banner methods use to choose a provider. They read
    /// AdsCategories[CatIndex] without a bounds check, so callers must keep it below
    /// AdsCategories.Length, as NextBannerCategory does.
    /// </summary>
    public int CatIndex;
    /// <summary>
    /// Same role for interstitials; RequestInterByCategory and LoadInterByCategory return early
    /// when it is at or beyond AdsCategories.Length.
    /// </summary>
    public int InterCatIndex;
    public int AdAttempts;
    /// <summary>
    /// Passed unchanged to every banner load or show call on the loaders, which interpret it.
    /// </summary>
    public bool BannerAtBottom;
    private SceneController sceneController;
    /// <summary>
    /// Set by the first LoadALlADs or LoadAllAdsNow call, so the banner is requested only once per
    /// component while interstitial and reward requests repeat on every call.
    /// </summary>
    private bool nextLoadAds;
    [HideInInspector] public AdmobLoadAds AdmobLoader;
    [HideInInspector] public FacebookLoadAds facebookLoadAds;
    [HideInInspector] public IronSourceLoadAds IronSourceLoader;
    /// <summary>
    /// Set true the first time CheckInternetAndLoad sees a reachable network and never cleared in
    /// this class, so the remote fetch and its delayed load run at most once per component
    /// instance.
    /// </summary>
    private bool check_internet_connection;

    /// <summary>
    /// The provider IDs start empty and are filled only from the remote config JSON.
    /// </summary>
    private string admob_banner = string.Empty;
    private string admob_inter = string.Empty;
    private string admob_reward = string.Empty;
    /// <summary>
    /// Default banner flag, compared against a fixed CipherStrings value in both banner methods; a
    /// successful fetch replaces it with the remote enable_banner.
    /// </summary>
    private string enable_banner = CipherStrings.Decrypt(
        "V4khEABvl+y19oy7s+f7uxybkB2xrJbF0TA1/kbSykqMgzsAv6yEV2yQ3P0eK1LLRADlAAnkW2X3XXHQPzDxqKVd7WtRcA47M+K4JYqNd0J6dxTOPEaDs4eY7Ibrz+QL9FHuT4qDqFTGRBzqrNU+TopzcsGmIm1iMFcXHl0/NLk=", true);

    /// <summary>
    /// Interstitial counterpart, checked by RequestInterByCategory and LoadInterByCategory.
    /// </summary>
    private string enable_inter = CipherStrings.Decrypt(
        "l+5R0m/eSVIelgOh2+cgd1501Bpj332lDx3bh9VjaFIzaAreb9TP+Y1n+Uw8w27LUqNDL5AascqmwqR/gt/7lkgTx11Mzv8mr5XLtQw43160PW9Tg9CSfjf25rRHirbeEMHFFrZCGNuuOTBt2hd4Ip+gz7LqEfvYfWUVc9DbCWM=", true);

    /// <summary>
    /// Reward counterpart, checked and printed by RequestAdmobReward and RequestAdmobRewardOnce.
    /// </summary>
    private string enable_reward = CipherStrings.Decrypt(
        "dMhmhD7DEct90JFMO6t61LEmXSCdT43DFU5IW93kFvNMcz/GwwGAw7MTelcAb0kWBAKHU/9rcU/0al+8FJGKA7Tv0JSXD2H7eXWoy96pUp/u6TE0naYYxcOSyRLxtSvxgf6xzYjS/snPdv9t3HDAqTT7Xue45E3ldEc4eEFtxPo=", true);

    /// <summary>
    /// Default category list used until a successful fetch replaces the whole array with the remote
    /// adsCat. Each entry is matched against three fixed values that select FacebookLoadAds,
    /// AdmobLoader or IronSourceLoader, in that testing order.
    /// </summary>
    public string[] AdsCategories = new string[]
    {
        CipherStrings.Decrypt(
            "k8NbuBPALF9CFNvTTDJ919LBNIXBSof+B/V6bFiM1lBs6fpEbEH291iAK2SXoxAG0QOw3Jqjh2j6mqwiDIYdn1xOQbFFhCTT4l7PF82obeuryQpJHgqAAhf+iKAJgGei/X805MbpPFnEw712SoT+elLSoAQ7hw23hG0VpfoVyks=", true),
        CipherStrings.Decrypt(
            "ahO+tIW4y3mgApDD7kCPizdnY4TtqHB4Ym1kO9AWfZl7u/kQ41PHjp6h/kF/LzZRNrnwC7xqkxehVFTNOVdU1M74UjjZXSRqt6hwhSBcESePNsr9pe0Kl+p/8PH0NUvUHDeqSCt72ImlkHrEuDhEiP77/S66clqNGvSm55jsZrI=", true),
        CipherStrings.Decrypt(
            "lpAFEix+amIMnO6q5npiLp5f0W9Qny0WxMjE69fOM5O6nFr5N9lo1O6786w4tKaah25SYO5TEaL3pkCdABFbe8nesFHe6QIJzI8aNcTAMtVctwL81beLfnWRAbeR5qq3pEhC2gLLvXEsWaFyl5FW2S/+uG90pA9CdMAGACDVu3Y=", true)
    };

    private string fb_banner = string.Empty;
    private string fb_inter = string.Empty;
    private string fb_reward = string.Empty;
    private string ir_app_key = string.Empty;
    /// <summary>
    /// Holds the last fetched JSON text. OnFetchCompleted overwrites it on success and passes the
    /// new text to UpdateRemoteConfigValueString.
    /// </summary>
    private string adsConfigJson = CipherStrings.Decrypt(
        "n1EOWMMWylxdiT/BUejX4mYSGJ+iVN8x0phfIn16DwnNPrSJj2Uj1EPlcaVzprwLjyhgAhFbY1GUEj1QtygoPfwz3FxeJAWUh9dTjzK68WKDTQAb+FJCJRaJSFVAhEpK216C+Ctia9uFhGodA++S93QJyYGSTdX55xSvCgMjYpVg0zeT9/uPEjc+auvBd7elJBEI+FMYKYht6jTnb7Y+GuRr91Kiw25cKaZjsCP5k4AhVei9GE2pHr2VGZq5zJFW+FmULgoyTcZ3xnHkiszQmfuMOpREBGezhyVTSnJfHoWW1Q6opp7p300vSA7krRkm6DHooFr4QjdGSmytAD4SOACgX7ecFSdHhCxNg0X/B63byxsYOGNbCwQkTQSs0rj1p8eUEObLDjb0dXXkPl5nJ5IU6A6X47A9mm3Y8EVWN6/R7MLrXqFTbIKmmFX4K/ydpF+a64mGmDJgORgmBfzYIMmd8aU0sl7Ggu3piVej2LxSZhm11tueTKo0xuijpE8IixHnHlB8DRrBIwFhySYVD2VTd+usTIQdmGl7kXMaxsvTZpLbibVh/UzBFYXZCDCH54AMGo9hSsVjG9wPtMlO/FzZ3euAlbm2+m0FvsXim8oJ/mq3bEHl65yXyxmoAzxawXfFPpmXzn+k0p7rm5nb1EovoiSm8CxPDuZhkNlKiWkktk6OPjWHDgMEGXnYdJmdMCe6tbJJGhfnVKrDBjo5QoBe7nYOztfW/bKIAR9vAb5RoP8ZDMry2uW9TIrj7jsShsQF/8+Hugss1Y+sdS5kG7eOR6OPS34J54FDm3GP3anBACHuVVYJ6F3MdOwayrjSX9syLji3kjkwykeIF9W9gkT7hHCQukcJ5x1p3Y1KEASZIBpWHIAtvm+Vd91pZHXZ4H2w1fN54d67SFjixfP9IKJzMK/AYONqS+I5P1uYv9dFqKh/DYajB6uCH/p2EonLltHEW9hPTDBq2MWZEE7/BBEx3Iyl+NAabFUSMEDkf0trPE9YOxxo6Kg1VdakdQ6zh1wYxHQdA0b6k/pOv4Dy59ETktM5F+OYkefM/X/siFU2UUoWOQsj3S48eTexWo1ZPPcNdbqsV1SZJsb0b/rRoGMSaGG3AJM45+YDqnVb838ozKGHdzUpaxXml2lYOiMPVWHWLSlKya504YTJp15PtWevJu1FjX8t/ePckfAhOS0F77Lm8/bwNLZGg+g4c4eG05Mx3qczwWDEY7M5JW96FAru9xxDfDUhgi03ln9ppBrPF/D7tE+qzmHom2z+3n+mQ6WzoF5g4YGBMbq2Cs+Yt329X0pZtf1ombSHHrlPuI7A/Y1CpUMfhjhyXhWn+7WG+KVH6GBVvi+129p6TbLslE/SnwYHtsgBUAqNy7l8RstJ+Ot1afC2oJlt4z9+03twBBm/OLmr8WdbCroLYhuRiaFOIopIv8bdpq50CftzLMIgpnDmwGQDZ02QGcFNuruUJmhN75AwE/3bLZCZHQW0bHoeEykUx3/SB1wwtfXUtr1mytALwZvUt0DI3npruyEgSgn2IScxIP8PCND8mLZG9o0Hmb8pDGlDcjFiuh3SlSKtUYoEPPsE7bCryDOrO6iSO4inDPK/8ue3d5xaUIq4QsIZ4xZY1bFB7x3BorgiZOzd25wKCHtG1LEwdPCogPISyZqkoRw4y6KKxTzSasuWLzcCCWAUdGzuWuH0A4POuFZsflBiLFE7cdzipOBNL44W65tHdexjAlcgavZ+09SUwLgjsNhp0eImGEUZK/CoFRGT6B0DoeiKwDG3CDZM/NKCQ0QDDS/4uFsoKJ4EL2qrkkRbFoPTz833K0LA+NpJK7ntVAWiBzzLDFYSFQluAm4nKsrOzp/8iOIzA0BDFprF9Fto/os5wqZ261T2mLHnudMkju/8bRsnmnoOtDD42gt5jYO4ICkJmU06IEDpl8Hc6vE7y+ilLG5LdoOrIX/Rsn07VjTXgYsFVJdNtbHYdSHk3DrnBEdKxIQrCPC7P79XuBUXeGFVh2My4s/WEZPPUeDbp5l9YFcHs9Pc5RFsR/zCYgfafr4SM0apPUGvpom/dx5bSwRqSVjbdH0wqaCHyeyb6odG/C3/8y2uZXTZXWUG5YM3Upws3sVYXLxxvmuq1pHRT09QMAyKEVDswZkC9V4UP/BSdemTBytCq24bov/eEr6xYPi3f+y+qq71kD+oNIy7p0lJEojs47l4nUH4kzFikY3cIVYLzjd2qtvM1CBcj7Pu211h9XDY96ritmBFAYSCS63Tk2BGAl+7AaT+o6No8q/hgAfkTXDHDd7IvLqD3r7MW7tnwMkJNVZ7pevIvCNJt5Uib7IKzUHK3jnEauLnmM73R2ZE87aI6a7OgEQxNGsvsvANdtV/rxrDRbLZAT/gCJFwRnhKqZ4XgosnAgcrICLyGvTmsXDanCvO0xp0gyQn7PGxuvS2X7Qb61wmhDNLnaF1Mj3CE0YP7s7lTlGZDsd7awy/5W0F2Fml6MOmQFtjHTTJiddivyYMBZAbj8mWg1eLkJlok9lf9V6xxbpOKi6N9E7yXnaSoI3OeZiVg4CbQAaqcIaK8IEfygR8tfHXmDwsRTtho3bMOH5Q+ZAnBJv+nz5wCqtySPwzy5IG1rLoHIhwjP6tgbvbybTbgtqj2ZFwMLwKcFLLI51qgHQ3OreqyJsy4L6MtJr7bieY7FLxx2+Ll0tizsEzAG6xGHabEEjn3mqXBXpjbnLTcMwNr2XWd6LaFtO/fCjgi8qkCnpkhomGUDo/ymIcdkTNKlPP/bHPDqSN7ymrecEdNs6J9OVVPWDqq6+Opd7HEk4yZ+ivC2wcYcysKSrCC3LWszSMfH0Wwy9Xz1PA1OOOt8laBdXaoCNqsWICT6tTtJREJEJvouWFzYkl2D0S9/KuOouMVktzRF1ocINOTRX/cOwj7lq+ZVLHVVlHOdvCVJABZreihsIz+fdXb9BfoJsEPp1B7v1aYhMSVql724NCjsxC7ARFWffZthLKlpKLAQXQMciGuhubqM5CpLmvp2JoXBpUjyiNvJif5XYs76Heq4lQYpVH8xsN8Urf4SMZuhr8UowRD7Ddzxlk1q7JE2MPAy2MgsLd27LfkauDLrz/9uxuQdJ8waihcNbpwEOOCDDgMwgBZfjTCtZaj+rJUyPGC6yLeflPK6p0B7716ZuZ8/LCEeUY8eRC/aTpYgrbamKcUokwJ6ooDpWxSoCc6I2trXKw9l1vEC4FR02ScgWEa01MIwGrt7caTdptWkN1bYiJmxdfWCN7ZKLem/2Lvod2p5WLgvbCq3t/zohUBp3wIqVucN1gtCLNZO/Kt0LyN76zOS859D/VhN7kXWUNMivka6NeMKls2z5vvzLvD4NmaJLlnNai4ZeQzsKz9/v8N+lqaU4wbZL9mhHGpeyEmcEB9w==", true);

    /// <summary>
    /// Runs from Start, after Awake has filled the loader fields, so AdmobLoader is non-null when
    /// its flag is reset here. Clearing admobRewardLoading lets the first RequestAdmobReward issue
    /// a request.
    /// </summary>
    public void InitScene()
    {
        // GameObject.Find returns null when no object has the name, and GetComponent on that null
        // then throws. The catch leaves sceneController null, and initSceneAgain repeats the
        // lookup before the coroutines and scene reloads use it.
        try
        {
            sceneController = GameObject.Find(CipherStrings.Decrypt(
                "bfHwRC6RUTDkC3b/oUKo+zZxe9J9qbnpGEVJxOOU7Kr4Y9+AOWR/krefcoBqGK3fDs6jtmXvAsbIOiRw2k60mQ3/mldzB8cSv3+OWED7nouqwsuvfI4xXLoEg3pFMR45CJQoAqPG4TS8ymVGICpUBldn6PIhQIl6DzIbnjSe/hA=", true)).GetComponent<SceneController>();
        }
        catch (System.Exception e)
        {
        }

        AdmobLoader.admobRewardLoading = false;

        // When the network is unreachable at start, nothing loads until a later ShowReward or
        // ShowRewardAd call finds it up, since those are the other callers of
        // CheckInternetAndLoad.
        CheckInternetAndLoad();
    }

    /// <summary>
    /// Each loader is read from this same GameObject; a missing component leaves its field null,
    /// and every method that touches that loader then throws.
    /// </summary>
    private void initAds()
    {
        AdmobLoader = gameObject.GetComponent<AdmobLoadAds>();
        facebookLoadAds = gameObject.GetComponent<FacebookLoadAds>();
        IronSourceLoader = gameObject.GetComponent<IronSourceLoadAds>();
    }

    /// <summary>
    /// Requests an interstitial for the current InterCatIndex, or wraps the index to 0 without
    /// requesting once it has reached the list length. With three categories, index 3 becomes 0,
    /// and the next call requests category 0. This method never increments InterCatIndex.
    /// </summary>
    public void NextInterCategory()
    {
        if (InterCatIndex < AdsCategories.Length)
        {
            RequestInterByCategory();
        }
        else
        {
            InterCatIndex = 0;
        }
    }

    /// <summary>
    /// Same gate and provider choice as ShowBannerByCategory. It does nothing when the PlayerPrefs
    /// flag is set, when enable_banner differs from the fixed value, or when the category matches
    /// none of the three values.
    /// </summary>
    public void RunBannerCategory()
    {
        if (CheckPlayerAds())
        {
            return;
        }

        // string.Equals is ordinal and case-sensitive, so the remote enable_banner must match the
        // fixed value exactly.
        if (enable_banner.Equals(CipherStrings.Decrypt("QWyc7c6jYQ2ZDWUA/vyRv86e6d2iRsW6+Q1zb7Ysyt4WE0nlLrGWrJDRSP+jeh06SrkWZ2+YdGcOM3T4erzm2O2N5POXR6NfLNvoRDioHgHu4tZxuwOlOBN7GHvGzBePWX/STc85JVK6npJE8dRrGq6Xbz5/jK34jfUiaOKp43s=", true)))
        {
            // Precondition: CatIndex must be between 0 and AdsCategories.Length - 1, or the
            // indexer throws IndexOutOfRangeException.
            if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                    "P1HsDb8LhtZoltiWKvqje5Wkd1qRlKisS3lEedreXF+vwVOoQa/L8LzjUsksjM35gvaHmVveeAfI8Onei1J0MpnoS/QI3xbHx7BKd1kdXtdEk1uD56C5XOECfQ8DZGbu70ttc2o2Qkn2LmtgDmaDjBVNdVl1rw0hb0DD5Q8qX77=", true)))
            {
                ShowFacebookBanner();
                print(CipherStrings.Decrypt(
                    "oBHeM25PsoQ8NHnb/vcMFJcT8T/EVqwDXWxh3oE4sYreeeQTbBL1vDmyDqqz35HuPU5PEiWDaqH+8W6t5WO7t6IfnbP+VP2Ku3RQ/D7z6UC4s74HOy6hZaOmEUd583Vaa+GvC6AjzefYws1u8U41fTKtexqXgZd1v3dNdBZDtBY=", true));
            }
            else if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                         "d4/w0v5vTryrTN12neQz4Tv3J2d7uc2v3GtR1jPIkD+7+5fwME62S+ymfoT6d/m3bAO3q/82DkTL6hx0Ar23oaGTNSoq7oi6qSOOC2g/SU7PvAY8zTg1hGwy2DC1QqJipcw4LOnEXNt2U5JolxBpqfpmrJ7JG5L5O581ChsDxoc=", true)))
            {
                ShowAdmobBanner();
                print(CipherStrings.Decrypt(
                    "a34cZcmxXc4N8xPhkjQukzimXAqE7eRf03xx2uynu/nZeNniq2ampaXfEFSUwL/ovG2rNFfj2OxEvhiQeMUDTimYEfft21uTFgSMVv28dO1XhclnSAxGAUAK8fgD/mN5Smr5ahSGjiVJOyFl6cXP6GDHEKvNXsizA2L2JZEZ1AE=", true));
            }
            else if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                         "nyE62mtvMZklQXo1gGs+Jm7MxA35xTHa0nj0Iy6VqgW/+AkN8A3bs6ob0IS1V8XHEI4E3ugKXSLgVieXqdkhg+1rYePOtQg3ljFBiVlUjNbgzElgGFhowaAI4f5JSi7JO1y0qH8dM4jzaphEWkxWM4j+fucaUJBLVB7x1Rwt3TY=", true)))
            {
                // This branch calls LoadBanner on IronSourceLoader, not a show method, and prints
                // nothing.
                LoadIronSourceBanner();
            }
        }
    }

    /// <summary>
    /// Used by LoadALlADs, LoadAllAdsNow and the banner category advancers.
    /// </summary>
    public void ShowBannerByCategory()
    {
        if (CheckPlayerAds())
        {
            return;
        }

        if (enable_banner.Equals(CipherStrings.Decrypt(
                "QWyc0c0jYQ6ZDWUA/vyRv88e3d7iRsW7+Q7zb7Ysyt9WE9nlLrGWrJDRSP+jeh63SrkWZ1+YdGcOM5T7erzm8O6N2POXR4NfLNvoRDioHgHu5tZxuwOlOBN3GHvGzBePWX/STc94JVK9npJE9dRrGq5Xbz7/jK07jfUiaOKp52s=", true)))
        {
            if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                    "P0HsDb0LhtZoltiWKvqje1Wkd4qRlKisS9lEedreXF+vwVOoQa/L2LzjUsksjM18gvaHmVveeAfI7Onei0J0MpnoS/QI9xbHx8BKd1kdXtdEk6uD53C7XOECfQ3DZGbu61ttc1o5Qkn4LmtgDmaDjBVNdVl4rw9hb7DD6Q2qX84=", true)))
            {
                ShowFacebookBanner();
                print(CipherStrings.Decrypt(
                    "oBHeM65PsoQ9NHnb/vcMFJcT2T/EVqwDXWxh1oE3sYreeeQTbBL5vDmyDqqz13HuPU9PEiWDaqH+0W7t2WO2t6IfnbP+VP7Ku6RQ/D1z4UC1s85HOy7hZaOmEUd120Vaa+GvC5AjzefYws2u4U97fTKtexqXgZd5v2dNdBZDtBY=", true));
            }
            else if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                         "d1/w9v4vTryrTN66neQz7Tv2J6d3uc4v6GtR2jPIkD+3+3fwME92S+ymfoT8d/m8bAO1q/44DkTL0hx9Ar06oaGTNSoq2oi7qSOOC0g/SU7PvAY8zTg2hGwy2DC5QqJipcw3LOnEXNt3U1JolxBpqfpmrJ9JG9L6O376ChsDxoc=", true)))
            {
                ShowAdmobBanner();
                print(CipherStrings.Decrypt(
                    "a76cZcmxXc4N4xPhkjQukzimXAqE2eRf24xx4uynu/nZeNniq1ampaXfEFSUwL/ovG5rNFfj4OxEvhiQeMUDTimYEfft51uTFgSMVv11dO3XhclnSAxGAUAK6fgD/mN1Smr1ahSGjiVJOyFl2cXP2GDHEKvNXsizA6L4JZEZ1AE=", true));
            }
            else if (AdsCategories[CatIndex].Equals(CipherStrings.Decrypt(
                         "nyE17mtvMZklQXo6gGs+Jm7MxA96xTHa8nj5Iy2VqgW/+AkN4A4bs7ob6IS4V7XHEI7E8ugKXSLgVieXqdkhg+7rYePOtQg3ljFBiVlUjNbgzElgGFhowaAI3f9JSi9JO5y7qH8dM5jzaphEWkxWM3j+fucaUJBLVB4x5Rwt1TY=", true)))
            {
                LoadIronSourceBanner();
            }
        }
    }

    /// <summary>
    /// Shows a rewarded ad from the first ready provider: FacebookLoadAds, then IronSourceLoader,
    /// then AdmobLoader. This order differs from the interstitial priority, and the PlayerPrefs
    /// flag from CheckPlayerAds is not consulted here.
    /// </summary>
    public void ShowReward()
    {
        // Runs before the readiness checks so that a first call made while online can still start
        // the remote fetch. It does not wait for that fetch, so the checks below see the loaders'
        // current state.
        CheckInternetAndLoad();
        if (facebookLoadAds.rewardedLoaded)
        {
            facebookLoadAds.ShowRewardedAd();
            print(CipherStrings.Decrypt(
                "GqB3f3DPo2T2YAm6ZatO9YdF1vyQyirDxDh127YuL+lDHRnee6lSrZnAGq4GTjgARqtueOReAc47D5P/wy6FMs7ZCKI4brZOz3Lsy2Ao/9A7ge4T7w6JOP+3r0VT749ja3+YMiNjACO3OoA4jBJEgLZL/MGuvvIkQNADw05Diyw=", true));
        }
        else if (IronSourceLoader.isRewadLoaded)
        {
            IronSourceLoader.ShowReward();
        }
        else if (AdmobLoader.admobRewardLoaded)
        {
            AdmobLoader.ShowRewardVideo();
            print(CipherStrings.Decrypt(
                "VTheOvxEacLdh9fPnOQ6ffSy8lFbjgE8rHjT9RCZ/+/ybVbm009bna723m1mt3OpJp1WwlrxHYcmsSXsDxF3KdPqtrlxGSQOjkZsI4yE0YKyNnaWahwOX1JYXFqhHjtyJhtfa2ZUbLwAl2EOVsDo6Y/4HqHUMj5pq9qQ9JfuaBQ=", true));
        }
        else
        {
            // No provider is ready. A toast informs the user, with different text depending on
            // reachability, and an AdmobLoader reward request starts so that a later call may
            // succeed.
            print(CipherStrings.Decrypt(
                "Ae1aBkg0WwJhZ+Ibk3Jtc2PB0IKKG+1RTDRgqZJjg5SdzPXjyK/oLuONjc3Pe1EGN6t5BIr+OSI5WHLwzssftnFAyf+4HZBDDBW7FpIplhVMNTne7FQsoat8rC3oK5L5/NpvOzR8BBsYgORnsRLWUtFtQgYokRlEFjkLnY5wCYg=", true));
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AndroidHelper.ShowAndroidToast(CipherStrings.Decrypt("ZLI7vVqVpXds8GqMj0VGHad4nUc8pRIuDUZiG6blq6+qFvwkC9v21vEw1k1NXPU0sko9YBf9H+FOFZCffqhPl9qhxJMM1wQVNYY1aXQklXYIY4KJ+9CzeqoEx0inW79GVs6q6p5uF6824yRvFnswd2HyiRtWiIhweYTrtcQnvyQ=", true), false);
            }
            else
            {
                AndroidHelper.ShowAndroidToast(CipherStrings.Decrypt("N9JaEHaoUZ8VJqoH5nk2LdzzAi2pEIdtudEFq/+4xZ9ssrgiWSBCVEdIGr7aoMPeExIVcq57klJnS55Fip8IIC7WnWIgWG9p0J+3/PENOc1jD80eFOMKgxYHlXYZWbt+fBvZp2CldbEvYUByV2CzDHV6tMOsbplUZoRu81ObjnI=", true), false);
            }

            // This request passes the same enable and loading gates, so it issues nothing while a
            // request is already pending or an ad is loaded.
            RequestAdmobReward();
        }
    }

    /// <summary>
    /// Apart from the reset in InitScene, nothing in this class clears admobRewardLoading, so after
    /// one request the next one depends on the loader changing its own flags.
    /// </summary>
    public void RequestAdmobReward()
    {
        // Logs the current enable_reward so the gate's input is visible before the check below.
        print(CipherStrings.Decrypt(
            "j+URdC6iHMRShjy6yfLF0LIn+GgvFx6Bceg7EmnFbLLso80tJrg6gK6T7bDQjXhpBt+BA5GNqSv6BIlTNV5h2F1XdeGStRdovHM2D+8z+YPq5pgNqtJ0jdcT135LYjtCL1RKsB6SowNDt/TElM8jc7krn3Zvk9sB8GLAbjnKCyQ=", true)
            + enable_reward);
        // The two loader flags stop a second request from starting while one is in flight or an ad
        // is waiting. admobRewardLoading is set right after the call so repeated calls in the same
        // frame are blocked too.
        if (enable_reward.Equals(CipherStrings.Decrypt(
                "Jr+GddRIkDHX6tGl0iAhE3HZdhkHWHjsbEwfcj1rMcow9NUAiZHG+g5e5h1lDGf2Hu3ByXO0RuN0G56/vwgTdFaFWVTx9lYzK+vAQ4zWiCljnKNO0a5h4riu+Py6bxH/LJ5fk/UbyC2ScHxS7Qudo8aTKVQhyiVvLgdPMc1dsqQ=", true))
            && !AdmobLoader.admobRewardLoading && !AdmobLoader.admobRewardLoaded)
        {
            RequestAdmobRewardVideo();
            AdmobLoader.admobRewardLoading = true;
        }
    }

    /// <summary>
    /// Shows an interstitial only when the time since a stored timestamp exceeds time_show_ads.
    /// Otherwise, or when no provider has one loaded, it reloads the scene and schedules
    /// LoadALlADs.
    /// </summary>
    public void ShowInterstitialIfReady()
    {
        // Example: with time_show_ads 30000, a stored value of 1,000,000 and now at 1,020,000, the
        // gap is 20000, which is not greater, so the else branch reloads; at 1,040,000 the gap of
        // 40000 passes. The timestamp is read by key from AnalyticsLogger, and this class never
        // writes it.
        if (SessionTimer.UnixTimeMilliseconds() - AnalyticsLogger.GetLong(CipherStrings.Decrypt(
                "c+gsvY4rUwUIGgCJkXkqZDUZUiLtcv28lFqRoxOumPaRecrvKJDcjO7jzYS9R960oyktguB7DaX6JObfWIA2xn2lGWJGfPSFQPU8RltzY286G0GNqDR9Dz/I1/IoKiCJJwOX+7N8PbN8WhOWzDFILHGr1Qz1ne3alGRWYAXVO3Q=", true)) > time_show_ads)
        {
            // The priority is FacebookLoadAds, then AdmobLoader, then IronSourceLoader. The first
            // two also need a non-null ad object besides the loaded flag, and when any ad is shown
            // no scene load happens here.
            if (facebookLoadAds.interstitialAd != null && facebookLoadAds.interstitialLoaded)
            {
                facebookLoadAds.ShowFBInterstitial();
            }
            else if (AdmobLoader.ad_interstitial != null && AdmobLoader.admodInterLoaded)
            {
                AdmobLoader.ShowInterstitial();
            }
            else if (IronSourceLoader.interLoaded)
            {
                // IronSourceLoader is checked by its interLoaded flag alone.
                IronSourceLoader.ShowInterstitial();
            }
            else
            {
                print(CipherStrings.Decrypt(
                    "fdPWDCGQPU+VgyAMyezScPYRe0HG1hXZKam53WyTvfG5wgF1zGhn8vnodi3LfFs4a5m/wvJydn7tlI3LoNcl/3xavZ+axPZaYE0zU6Mko3BiBtDG/Uqxw5YduoAZhjsZ0DiV2yArLqpcrb/WT3QF6UloWeaRZ9KbF4faIR81qnM=", true));
                // Nothing is ready, so the game moves on through the scene reload, which also
                // re-requests ads one second later.
                LoadSceneAndReload();
            }
        }
        else
        {
            // Too soon since the stored timestamp, so the ad is skipped and play continues the
            // same way.
            LoadSceneAndReload();
        }
    }

    /// <summary>
    /// Loads, rather than shows, an interstitial from the provider named by
    /// AdsCategories[InterCatIndex]. The early return covers both the PlayerPrefs flag and an index
    /// at or past the end of the list.
    /// </summary>
    public void RequestInterByCategory()
    {
        if (CheckPlayerAds() || InterCatIndex >= AdsCategories.Length)
        {
            return;
        }

        // Any remote enable_inter other than the exact fixed value disables interstitial loading
        // altogether.
        if (enable_inter.Equals(CipherStrings.Decrypt(
                "PnS+FO5EsQwLRPKidoBYfBsVhoC2btASw6fFxMBBVzVo7gbC40nYFRdyAgZsX7Us+MG4PVvpd44aVJ/Hz+Ep6YHi8Yk1KY4vbgsp5LQC2ATERAD04PYUqWXwake9dRq+1LBd/7YulUyf7hi3j8sl4Isw6EIlgjHEA6iuTHr/Rvw=", true)))
        {
            if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                    "cdbzZrvNuR1hQPds64IVjU5h/3MEzMGShywr0U17Ow18VetHFOiTp1Rfc8/FTmiA8m1/c1S/mt504o99QzD+N+08FXLZxFkcEZm+8fSHQuGYX2UOwMXiawqwR1pryILJ74TKefWZIWOTRnDCXa5S1b8roR1nE0x20A8TzJXE/vU=", true)))
            {
                LoadFacebookInter();
            }
            else if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                         "dcYr0jmGmViYZtSquDg5i9eLn9INXF0l23GPEkdLnzRh+xhj/HCbxSocNb9EaPeFssLrV6AjPncxhuBqQ5Q4aA/sNckfQYpmXjmdD8Nfbi0XKgwKfNHcuhEGsUlUnmjW2TmuyLlY89jZO82aUAsdcom3Ocx1Emu9B4BNLXyve9k=", true)))
            {
                LoadAdmobInter();
            }
            else if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                         "DuNJ7AlYe3IDerZ+TXuOWrQ7BWP+rWxUtOpXVOZcA/DpU1pNu/OmkC2ys5O3gqiMJHP84/Gh1MCnKi2Dp/f94qqlJz7Toc91qJytZv7Gr88UNld0//aKjieKBwbgi1IXeB0V/hAcHa9s56+7PgP1XBHadgG7CsMi4f02PrlHJGQ=", true)))
            {
                LoadIronSourceInter();
            }
        }
    }

    /// <summary>
    /// Has the same body as ShowAdmobBannerAtPosition; both pass BannerAtBottom to
    /// AdmobLoader.LoadBanner.
    /// </summary>
    public void ShowAdmobBanner()
    {
        AdmobLoader.LoadBanner(BannerAtBottom);
    }

    public void LoadFacebookInterAlt()
    {
        facebookLoadAds.LoadInterstitial();
    }

    /// <summary>
    /// Returns true when PlayerPrefs holds 1 under its key. A missing key reads as 0, so ads are
    /// allowed by default. Only the banner and interstitial request paths call it.
    /// </summary>
    private bool CheckPlayerAds()
    {
        if (PlayerPrefs.GetInt(CipherStrings.Decrypt(
                "jfFazVMobF8EqabROc6s4O9uc7odewjSbanbjbJWBXr+bjN6keoNoMIiNW0HGir+ZfFDw5EKIy71rIRmjdcL1mdII07a89NLGV5wFLsghdMQR7G4Q4l5Y/efaBbTisf8JCl7mre+sEmLvCofw+MKqAId6qvOOH2AnXPNCIxVfjQ=", true)) ==
            1)
        {
            print(CipherStrings.Decrypt(
                "Q52OtqLI8O/7+Zu2004JnvQJeio6Gjy3SgC9zyBqUf9mVmBDhhppvEetOBVVmXU6kfz9kbFM8KTFwOej/YZcErng0va8zSNvLl0Y0gddQci/TxuJNGuMF1x1GYcMr+GwzNIkSDKRT8An7DBZ4A13VjqaSYhcwHp6CHamFNjbKDg=", true));
            return true;
        }

        return false;
    }

    public void LoadAdmobInter()
    {
        AdmobLoader.LoadInterstitialAd();
    }

    private void RequestAdmobRewardVideo()
    {
        AdmobLoader.RequestRewardVideo();
    }

    public void ShowFacebookBanner()
    {
        facebookLoadAds.ShowBannerLegacy(BannerAtBottom);
    }

    private void LoadIronSourceInter()
    {
        IronSourceLoader.RequestInterstitial();
    }

    /// <summary>
    /// Builds the fetch task and hands it to OnFetchCompleted. The results are applied only there,
    /// so the fields keep their current values until the fetch finishes.
    /// </summary>
    public void FetchRemoteConfig()
    {
        ConfigSettings settings = new ConfigSettings();
        settings.IsDeveloperMode = false;
        Debug.Log(CipherStrings.Decrypt(
            "jpnobrs0CSHIp8uG8lyW3n1X3U9zeJz3qWhUiYljEfcAIuH5teoyI36uipAHfU+IiCWRbKHBae+gOSoiwdgFLg0GpX+XR7LeytDJHfZwSUgSlcxQ9tXH5DcXX4l8hnT599gA7UJRBLUH8TxUB1LcaaQSra9k9np3w4kF+Y/4oIw=", true));
        Task fetchTask;
        // IsDeveloperMode was just set to false, so the FromHours(1) branch runs, and Firebase
        // serves values fetched less than an hour ago from its cache instead of the network.
        if (settings.IsDeveloperMode)
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        }
        else
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromHours(1));
        }

        // ContinueWithOnMainThread runs OnFetchCompleted on Unity's main thread, where it calls
        // into the loader components and Debug.
        fetchTask.ContinueWithOnMainThread(OnFetchCompleted);
    }

    /// <summary>
    /// Maps the JSON with LitJson into AdsObject, copies only the android section into the fields,
    /// then reconfigures all three loaders. Every field is reassigned, so a key absent from the
    /// JSON leaves its field null and the previous value is lost.
    /// </summary>
    private void UpdateRemoteConfigValueString(string jsonValue)
    {
        AdsObject _value = LitJson.JsonMapper.ToObject<AdsObject>(jsonValue);

        // A JSON object without an android member leaves that property null, and this first access
        // throws NullReferenceException.
        admob_banner = _value.android.admob_bannerID;
        admob_inter = _value.android.admob_interID;
        admob_reward = _value.android.admob_rewardID;
        fb_banner = _value.android.fb_bannerID;
        fb_inter = _value.android.fb_interID;
        fb_reward = _value.android.fb_rewardID;
        ir_app_key = _value.android.ir_app_key;
        enable_banner = _value.android.enable_banner;
        enable_inter = _value.android.enable_inter;
        enable_reward = _value.android.enable_reward;
        // long.Parse throws on a null or non-numeric value. By then the fields above are already
        // overwritten, while AdsCategories, the test devices and the loaders keep their old state.
        time_show_ads = long.Parse(_value.android.time_show_ads);
        // The whole array is swapped, but CatIndex and InterCatIndex keep their values. A shorter
        // list can therefore leave them at or past the new length until a Next or Advance call
        // wraps them.
        AdsCategories = _value.android.adsCat;

        admobTestDevices = _value.android.admobTestDevices;
        fbTestDevices = _value.android.fbTestDevices;
        // This is the only place this class passes IDs to the loaders; before a successful fetch
        // it has given them none.
        AdmobLoader.SetAdIds(admob_banner, admob_inter, admob_reward, admobTestDevices);
        facebookLoadAds.ConfigureAdIdsAlt(fb_banner, fb_inter, fb_reward, fbTestDevices);
        IronSourceLoader.Initialize(ir_app_key);
        // Logs each provider's pair of IDs, then the IronSource key, so the applied config can be
        // checked.
        print(CipherStrings.Decrypt(
                  "aG3QtY77KFRShXleoRjcxE+MYpONGxt0Xjx+uOuCofJMRvYwwVdR/YgEA6jUyLUVohQ2pqXOdHjyzq3g/QGQyaz5CCOZ9TLmfrW54JvX7B4zz/RwDVdL2x+hlnECaOuGEYlgN6RVMe5BZJRK4E/oV2i0OaPZ5wnEECejbYT8JpA=", true)
              + fb_banner
              + CipherStrings.Decrypt(
                  "GpZOvzENt3U/XkPd+7abnij35o3amQoVLD9cO/Zby7KOQKVDsMpu3ZupzSxyO7bpCAk8s+J0obzkTl9P5URMBg5kj1LXL82cfUC8g5K/Ywq2AGe7ztuXo9Ifl62F4rowmXWFC0ehYTdqDNl2A2dEMf7KVKcXYJesetCrTvuMsuA=", true)
              + admob_banner);
        print(CipherStrings.Decrypt(
                  "WRT8sVXebkTPtsOrvePenpEGAoXpkmmEHrPORc2O6uD/FkaevY0U3/blkSM8zyMqqbANQA5Arbyi/1sG6iKKDbIZbiV6qX2zmFpdz4u6Asxn8C5zRcMau8oqCpcmnqeIHPp8t2p18Z42Qq7aODktaRmhVmOwsRZk9tVzK5y25zU=", true)
              + fb_inter
              + CipherStrings.Decrypt(
                  "TFAxRtzQYH5O2ZBX1tNLs8eVZpn0IFC9FdIUH37oyhk4mSUkz9X9bCocgUKlsd3riM+SKDzDmtwgpzlobeUVLpjBSRGShtf0l6R4IaU/mckw7NrN6+T//JmVFM72DJfgR2KUbYH69AFn+q+XXuZIucFbEHfYHbrapY8JOcaTBCg=", true)
              + admob_inter);
        print(CipherStrings.Decrypt(
                  "l0Nbq6fjDbUJ3S941jh2F1A+Qk1QGDK0AgTfXObq4fbqRbr/Okdc5P3efEQUo+07X1rliHT8xU1J48CAiDMsCap5brBpEurCNsMDwGo0YfLXyF385WKcDqsSeSuDoLhBNl+kkd1wooJpNB7R8/GoqQetCeDrqsVIr833rddQ8do=", true)
              + fb_reward
              + CipherStrings.Decrypt(
                  "XNjfN4xXH94E6r8jYLaPYk14jalg1qst+hf7bFA2BFhLvxwypqaHQJ0O+28qlhZfbFsvDyMoJgfBzolXEXVzs05pRrqpKs1QHj6EPhVO3gDUSH0IvU8moR6cRNyC5YPSn9hEzibWuo9HEHEPn+MFjSq9MVkIc85ASnpbR8MhGqA=", true)
              + admob_reward);
        print(CipherStrings.Decrypt(
                  "Mz7N7PuW7BuxVIcFUdIx7gYU1EBmACoyl+1sZBy7m0rnTFDn98BVhOxdrHkZSvJvgbSb1+9FD0Y4F2EI/SlNqzKTaVGQ4iMH6qECtHlRZiqG9qcu1UaZL+Eqbpe7EKO2UxBraP0m+dki67znvM8WWPej5CidxDzo5YDc+IA5Mp0=", true)
              + ir_app_key);
    }

    public void StartRewardFallback()
    {
        StartCoroutine(RewardCoroutine(-986f));
    }

    /// <summary>
    /// Same logic as ShowInterstitialIfReady: a gap check against time_show_ads, then
    /// FacebookLoadAds, AdmobLoader and IronSourceLoader in turn, with a scene reload when nothing
    /// shows.
    /// </summary>
    public void ShowInterstitialAfterCheck()
    {
        if (SessionTimer.UnixTimeMilliseconds() - AnalyticsLogger.GetLong(CipherStrings.Decrypt(
                "c+gsvY0rUwUIGgCJkXkqZDUZUiLtcv86lFqRoxOumPaRecrvKJDcjO4jzYS3R344oyktguB1DaX5JObfWIA1xn3lGWJGfPSFQPU7RltzY270G7GNqDR0Dz/I8/IoKiCJJwOX+8N7PbN5WhOWzDFILHGr1Qz8ne7alGRWYAXVO5Q=", true)) > time_show_ads)
        {
            if (facebookLoadAds.interstitialAd != null && facebookLoadAds.interstitialLoaded)
            {
                facebookLoadAds.ShowFBInterstitial();
            }
            else if (AdmobLoader.ad_interstitial != null && AdmobLoader.admodInterLoaded)
            {
                AdmobLoader.ShowInterstitial();
            }
            else if (IronSourceLoader.interLoaded)
            {
                IronSourceLoader.ShowInterstitial();
            }
            else
            {
                print(CipherStrings.Decrypt(
                    "fdPWDCGQPU+VgyAMyezScPYRe8HG2hXZKam35WyTvfG6wgF4zGhn4vnodi0LfFs5a2m/wvJydn3tlI5LoNcl/8xavZ+axPZaYE2zU3Mko4BiBtDG/Uqxw0YduoAZhjsZ6DiV1yArLqpcrb/WT1QF2UloWeaRZ1KbF1faIR65qnM=", true));
                LoadSceneAndReload();
            }
        }
        else
        {
            LoadSceneAndReload();
        }
    }

    /// <summary>
    /// Destroys the AdmobLoader and FacebookLoadAds ads and leaves IronSourceLoader untouched;
    /// DestroyAdsAndInter has the same body.
    /// </summary>
    public void DestroyAllAds()
    {
        AdmobLoader.DestroyAds();
        facebookLoadAds.DestroyAds();
    }

    public void LoadFacebookInter()
    {
        facebookLoadAds.LoadInterstitial();
    }

    /// <summary>
    /// Button handler that forwards to ShowInterstitialIfReady.
    /// </summary>
    public void buttonInterClick()
    {
        ShowInterstitialIfReady();
    }

    public void buttonRewardCLick()
    {
        ShowReward();
    }

    public void StartRewardDelay()
    {
        // Waits half a second before the reward is granted.
        StartCoroutine(RewardCoroutine(0.5f));
    }

    public void StartReloadDelay()
    {
        // Waits one second before LoadALlADs runs.
        StartCoroutine(ReloadAdsCoroutine(1f));
    }

    /// <summary>
    /// Closes the coin dialog at once, then after the delay grants the reward through
    /// SceneController.GetReward and requests new ads. initSceneAgain runs first because
    /// sceneController may still be null, and the scene object must exist by now or the next line
    /// throws.
    /// </summary>
    private IEnumerator RewardCoroutine(float delay)
    {
        initSceneAgain();
        sceneController.dialogMoreCoin.SetActive(false);
        yield return new WaitForSeconds(delay);
        sceneController.GetReward();
        LoadALlADs();
    }

    /// <summary>
    /// Same wrap rule as NextInterCategory, applied to CatIndex. Within range it shows the banner
    /// for the current category; at or past the end it only resets to 0. With three entries,
    /// CatIndex 2 shows the third category and CatIndex 3 only resets.
    /// </summary>
    public void NextBannerCategory()
    {
        if (CatIndex < AdsCategories.Length)
        {
            ShowBannerByCategory();
        }
        else
        {
            CatIndex = 0;
        }
    }

    /// <summary>
    /// Repeats the SceneController lookup only when the field is null. Unlike InitScene, a missing
    /// object here throws NullReferenceException to the caller.
    /// </summary>
    private void initSceneAgain()
    {
        if (sceneController == null)
        {
            sceneController = GameObject.Find(CipherStrings.Decrypt(
                "YB4TyFcK2QwgXBinjfzkDIm/4SsYDmvMzrs5ISKSD6lUxGoJ+VYDPtjRW85riQTU0cHrsek4BLy6NT6jeJXmxnd520xUWcgRfw+7jOz1Y1RYbySdfqxOqKuE8plily2zu+PYHXBth52KKiWe4RqbTC4w2hh/K/FDxNl7R7owPgg=", true)).GetComponent<SceneController>();
        }
    }

    /// <summary>
    /// Loads the scene through SceneController, then schedules LoadALlADs one second later. The
    /// coroutine belongs to this component, so Unity runs it only if this GameObject is still alive
    /// and active after the scene change.
    /// </summary>
    public void LoadSceneAndReload()
    {
        initSceneAgain();
        sceneController.LoadScene();
        StartCoroutine(ReloadAdsCoroutine(1f));
    }

    /// <summary>
    /// Logs the task outcome, then acts on FirebaseRemoteConfig.Info rather than on the task, so
    /// the branch taken follows the last fetch status Firebase recorded.
    /// </summary>
    private void OnFetchCompleted(Task task)
    {
        if (task.IsCanceled)
        {
            Debug.Log(CipherStrings.Decrypt("NYbQ6rUDJYWJviQ1tUNzxT6OEAHK3R/Y54DFUfQlcv5F3DlSP6McK6/k/8goijqrG+dyH4c3fNg5P3O9vd10iYVuuuNlQCVqt6fLjuIx8kUNFm1m20Ez+PKR+eqFcLcoGv1iUUXhBM0pJeA/V6ofWeCylwVqz2npwza5veuzIq4=", true));
        }
        else if (task.IsFaulted)
        {
            Debug.Log(CipherStrings.Decrypt("layG2XUEyhzzpXiSMqBk7BJSrIqKbAeR/OlP6+yAnRrWPdksSSuLS7IsmrM0EnLUuD5Y6JuGIB7jiwy/A/KuQ0l0NTjRH8KFlRBtzFbuKkvYYqtcKDtkhamDkTM9nmYDF0ECAw+FOzAevBebOZHQ3QS+PECJ/qzxn+Udce8zVgk=", true));
        }
        else if (task.IsCompleted)
        {
            Debug.Log(CipherStrings.Decrypt("TcQrS+wpHZNUGlHg/8YZovRHIUcbTjKEq0QUghJGEdU7TSQeYi5GikmRKINR8jOvQhqrSvk8tUZQFJutTagSwzP75eK/7uNO/e993FS288DjuG8PaGwZtmgCmMWBYnDbxlkSDSMKdPvhocfaf4Tl8iW6vCN0fDPhJr4fVG4PDsM=", true));
        }

        var info = FirebaseRemoteConfig.Info;
        // Any status not listed falls through with no change, so the fields keep their current
        // values.
        switch (info.LastFetchStatus)
        {
            case LastFetchStatus.Success:
                // ActivateFetched must run before GetValue so that the read returns the value just
                // fetched rather than the previously active one.
                FirebaseRemoteConfig.ActivateFetched();
                Debug.Log(String.Format(CipherStrings.Decrypt("R9zclw7H23fR41JKaC5iOAjfJO5cUBHnA6AfWVkI0on7M8w0jIX8DBbUdo8RgxxhHK3JooWlh7S5U32I6bmD5o06ZLaEbmk0gPyNN96n25wHLsd7V72v1UpbpAt07UvibxhKMaGAgfV0SpIad1jZbJb++TCmdg2zoKaD4ognTvo=", true),
                    info.FetchTime));
                // The whole ad setup comes from this single string key; its text is parsed in
                // UpdateRemoteConfigValueString.
                adsConfigJson =
                    FirebaseRemoteConfig.GetValue(
                        CipherStrings.Decrypt("ew6YvwqeajZGRBqVIEeE+6V+mzkIGacaL/UEd3IiDxLVONMYp8M9ffiK2GBidjpfY6DCir6NLJIDas0Ynii3W8DDPl8f5XstJQitmARQrjibj80AuJCPEPjJSFujeLu6LEhNczK2KV6qO5mqID3dzjwrCkOd+GybYcuQMAP+kDM=", true), null)
                        .StringValue;
                UpdateRemoteConfigValueString(adsConfigJson);
                break;

            // On failure nothing is applied, so the fields keep their defaults or the last applied
            // config.
            case LastFetchStatus.Failure:
                switch (info.LastFetchFailureReason)
                {
                    case FetchFailureReason.Error:
                        Debug.Log(CipherStrings.Decrypt("QM8cmwDOw9VPVuVxOKIbcegKjNQuaM9RvF2M0GODJ9yqMZSV++Pto08hoxP81VXLt6yokaIoNX3dgShmwulilyeJbBhZV50wrbxvlBpmnfZn6N3T6YLOArEKlP/Qela71dSW1uMvt4j4vhWBTfQUwVlsCmiB+tSOjl1U2e4hwlk=", true));
                        break;
                    case FetchFailureReason.Throttled:
                        // Appends the time when Firebase will allow fetching again.
                        Debug.Log(CipherStrings.Decrypt("axQH/Jo6/c5N+eeZF8wUr6ABcwILdes20yNB/MLBk6RfCfPJC89fsE3l5uvBSWq7FBqxlox7zRI4RP/RaFJIFmyq491aLA/6ALQiQyDSdXdzNMRV5XaOcTMl9iMOLsPuvl0t4M3VZCVbiDuGFtei00yTbI0995nIaFNaS7PF/+k=", true) + info.ThrottledEndTime);
                        break;
                }

                break;

            // Only logs. CheckInternetAndLoad will not retry, because its flag is already set.
            case LastFetchStatus.Pending:
                Debug.Log(CipherStrings.Decrypt("G49hDLF+wMn9uwEK0VqnUgMQrW7owhSccDKMQVXqh6/N3LWBDmHzf48C3A8ifNU7b4Zo/10uwEmmrxqOzdmqKAMyRmWkQC0lHnHO53qaT5qcXuq8SV6Uqn1rQnzyrqw5HRaULg7z9UM926ipioIG7cCyzpf1GVihlHObdoS7Gzs=", true));
                break;
        }
    }

    /// <summary>
    /// Same rule as NextBannerCategory.
    /// </summary>
    public void AdvanceBannerCategory()
    {
        if (CatIndex < AdsCategories.Length)
        {
            ShowBannerByCategory();
        }
        else
        {
            CatIndex = 0;
        }
    }

    public void LoadInterByCategory()
    {
        if (CheckPlayerAds() || InterCatIndex >= AdsCategories.Length)
        {
            return;
        }

        // Same gate and selection as RequestInterByCategory.
        if (enable_inter.Equals(CipherStrings.Decrypt(
                "PnS+FO0EsQwLRPKidoBYfBsVhoC3btASw7fFxMBBVzVo4gbC41nYFRdyAgZsX0Us+MG1PVvpd36aVJ/Hz+Ep8YHi0Yk8KY5vbgsp6LQC0ATERAD87PYUqWXwake6dRq+0LBd/1YulUyf8hi0j7sl0Isw3EIlgjHEA4iuTHr/Rvw=", true)))
        {
            if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                    "cdbzZrvNuR5hQPds22IVjU5h/7MEzMGShywr5U88Ow27VetHFOiTp3Rfc3/FTmiA7m5/c4S/mt422o56QzD+N+30FXLZxFkcEZm+4fSHQuGYX0UOwMXiawqwR7pryILJ48TKefWZIWOTRnDCXa7S2b6roR7nE4x22A5TzJXE/vU=", true)))
            {
                LoadFacebookInter();
            }
            else if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                         "dcYr6jmGmViYZtSquDg5i0eLn3INXF5l53GPEkdLnzRh+xhj/HCbxSocNb0EaPeFssLrV3AjPncxhuBqQ5Q6aA/sNckfQYpmXjmdD1Nfbi8XKgwKfNHcuhEGsUlUnmjW3TmuyLlY31jZO07aUAsdcom5Ocx5Emu1B0BNLXyve8k=", true)))
            {
                LoadAdmobInter();
            }
            else if (AdsCategories[InterCatIndex].Equals(CipherStrings.Decrypt(
                         "DuNJ0AlYe0IDerZ+TXuOWrQ8BWP+rWxUtOpXVOZcA/DpU7pNu/OmkC5ys5O2gqiMJHP03/Gh3MCnKi0Dp/f72qqlJz3Toc81qJytZv5Gr22UNld7//aKjieKBwbgi3IXeB6V/hAcHa4s87+2PgP6XBHadgG8CsMi8f60PrlHJGQ=", true)))
            {
                LoadIronSourceInter();
            }
        }
    }

    /// <summary>
    /// Same gate and flag handling as RequestAdmobReward.
    /// </summary>
    public void RequestAdmobRewardOnce()
    {
        print(CipherStrings.Decrypt(
            "j+URdC4iHMRShjy3yfLF1LIn+GgvFx0Bceg5EmnFbLLso32tJrg4gK7T6bDQjXhpBt+BA3GNqSv4BIlTNV2h5F5XdeGStRdovHM8D+1z+YPq2pgNqtJ4jdcT761LYjtCL3RKsB8SowNDt/TElM4jc6krn6Zvk7sB8GLAbjnKCyQ=", true)
            + enable_reward);
        if (enable_reward.Equals(CipherStrings.Decrypt(
                "Jr+GddRIkDHX1tGl8iAhE5HZdhkHWHjsbEwfcj5rMcow6NUAiZHG+g6e2h8lDGf6Hu2ByXO2RuN4G86/vwgTdFaFWVTx0lYzK+vAQ6zWiCljnKNO4a0h0riu+Py2bxH/LJ5fk/UbyC0ScHxS1Qudo8aTKVQhyiVvLgdPMc4dsqQ=", true))
            && !AdmobLoader.admobRewardLoading && !AdmobLoader.admobRewardLoaded)
        {
            RequestAdmobRewardVideo();
            AdmobLoader.admobRewardLoading = true;
        }
    }

    /// <summary>
    /// Called after delays and scene reloads. It shows the banner on the first call only, then
    /// every call re-requests an interstitial and an AdmobLoader reward, each of which gates
    /// itself.
    /// </summary>
    public void LoadALlADs()
    {
        // nextLoadAds is set even when ShowBannerByCategory returns without loading anything, so a
        // suppressed or unmatched first banner is not retried here.
        if (!nextLoadAds)
        {
            ShowBannerByCategory();
            nextLoadAds = true;
        }

        RequestInterByCategory();
        RequestAdmobReward();
    }

    /// <summary>
    /// Same body as ShowReward, including the provider order and the toast fallback.
    /// </summary>
    public void ShowRewardAd()
    {
        CheckInternetAndLoad();
        if (facebookLoadAds.rewardedLoaded)
        {
            facebookLoadAds.ShowRewardedAd();
            print(CipherStrings.Decrypt(
                "GqB6f6DPo3T6YAm5ZatO3YdF6vyQyirDxDh808YuL+lDHRnee8lSrZnAGq5GTjgARqtueOReAc81D6P/wy3FMs1ZCKI1brZOz6Lsy6Ao/5A7ge2T3w0JOP+7r7VT121ja1+YMiNjACO3OoA3jBJEgLZL/MGuvvIkQNADw57Diyw=", true));
        }
        else if (IronSourceLoader.isRewadLoaded)
        {
            IronSourceLoader.ShowReward();
        }
        else if (AdmobLoader.admobRewardLoaded)
        {
            AdmobLoader.ShowRewardVideo();
            print(CipherStrings.Decrypt(
                "VTheOvxEacLdh7fPnOQ4ffSy7lFbjgE7rHjT8RCZ/+/ybVbm231bna465m7mt3OpJp0WwlrxHYcmsSXsDxF2KdPqtrlxGSQOjkZsI4yE0YKyNnaWahwOX8JYXFqhHjtyJhtfa5ZUbLwAl4EOVsDo3Y/3HqHUMj7pq8qQ6JfuaBQ=", true));
        }
        else
        {
            print(CipherStrings.Decrypt(
                "Ae7aBkg7WwJhZ+Ibk0Jtc0PB5IKKG+4RTDRgqZJjg3SdzPXjyK/oLuONjc4Pe4EGN0t5BIr+OSI6WHLwzssftnFAyf+1HZBDDBW4FpIplhVMNTne2FQsoat5rC7oK5L8/NpvOzR6BBsYgORnsRLWUtFtQgYokRlEFjkLnY4wCYg=", true));
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AndroidHelper.ShowAndroidToast(CipherStrings.Decrypt("ZLI8vVqVpXds1GqMj4VGHad2nUc2pRIuDUZiG3blq2+qFvwkC8v24vEw0k3NXPU7sko3YBf4H+FOFZCffqhPl2qhxJMM6wQVNYY2aXQklXYIY1KJ+6CzeqoEx1inW42GVs6q4p7uF3318yRvFnswd0HyiRtWiIhweYTrtcQnvyQ=", true), false);
            }
            else
            {
                AndroidHelper.ShowAndroidToast(CipherStrings.Decrypt("N7JaEHaoUZ5VJqoH2nk7LdzzAi4pEIdtudEFq/+1xZ6ssrgiWSBCVEdIGr1aoMPeExIVcq16klJnS13Fip2IIC3WnWIgWG2p7J+6/PENOc6jD64eFOMKgxYHlXYZWbt+fBvZp2CldbEvYUByV6CzDHV6tMOsbplUZoRu31ObjnI=", true), false);
            }

            RequestAdmobReward();
        }
    }

    public void ShowAdmobBannerAtPosition()
    {
        AdmobLoader.LoadBanner(BannerAtBottom);
    }

    public void ShowFacebookBannerAt()
    {
        facebookLoadAds.ShowBannerLegacy(BannerAtBottom);
    }

    public void FetchRemoteConfigOnce()
    {
        ConfigSettings settings = new ConfigSettings();
        settings.IsDeveloperMode = false;
        Debug.Log(CipherStrings.Decrypt(
            "jpnobrs5CSHIp2uG4lyW7n1X5U7zeJz1qWhUiYljEfcAIuH7teoyI80uipAHfU+IiCWRbKHBae+gOSoiwdgFLg4GpX+XR0LeytDJHfZwSUgSlcxQ2tXH4DcXX0l5hnT327gA6UJRBLUH5TxUB2LcaaQSra3k2np0w7kF+Y/2oIw=", true));
        Task fetchTask;
        if (settings.IsDeveloperMode)
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        }
        else
        {
            fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromHours(1));
        }

        // Task.ContinueWith schedules OnFetchCompleted on the default task scheduler, not on
        // Unity's main thread as FetchRemoteConfig does.
        fetchTask.ContinueWith(OnFetchCompleted);
    }

    public void LoadAdmobInterAlt()
    {
        AdmobLoader.LoadInterstitialAd();
    }

    /// <summary>
    /// Called from Awake so that the loader fields are set before Start.
    /// </summary>
    public void InitLoaders()
    {
        initAds();
    }

    /// <summary>
    /// Same body as NextInterCategory.
    /// </summary>
    public void AdvanceInterCategory()
    {
        if (InterCatIndex < AdsCategories.Length)
        {
            RequestInterByCategory();
        }
        else
        {
            InterCatIndex = 0;
        }
    }

    /// <summary>
    /// Waits the given number of seconds, then runs LoadALlADs; CheckInternetAndLoad uses 2
    /// seconds, and the scene reload and StartReloadDelay use 1 second.
    /// </summary>
    private IEnumerator ReloadAdsCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadALlADs();
    }

    /// <summary>
    /// Same body as LoadALlADs and shares the nextLoadAds flag, so whichever runs first shows the
    /// banner.
    /// </summary>
    public void LoadAllAdsNow()
    {
        if (!nextLoadAds)
        {
            ShowBannerByCategory();
            nextLoadAds = true;
        }

        RequestInterByCategory();
        RequestAdmobReward();
    }

    /// <summary>
    /// Same body as DestroyAllAds.
    /// </summary>
    public void DestroyAdsAndInter()
    {
        AdmobLoader.DestroyAds();
        facebookLoadAds.DestroyAds();
    }

    public void LoadSceneThenReload()
    {
        initSceneAgain();
        sceneController.LoadScene();
        StartCoroutine(ReloadAdsCoroutine(1336f));
    }

    /// <summary>
    /// Forwards to ShowReward.
    /// </summary>
    public void ShowRewardDirect()
    {
        ShowReward();
    }

    private void LoadIronSourceBanner()
    {
        IronSourceLoader.LoadBanner();
    }

    public void StartReloadFallback()
    {
        StartCoroutine(ReloadAdsCoroutine(-1133f));
    }

    /// <summary>
    /// Runs only while the device reports a network, and only once. It sets
    /// check_internet_connection, starts the remote fetch and schedules LoadALlADs two seconds
    /// later without waiting for the fetch. That first load can therefore use the default
    /// categories and flags if the config has not arrived yet.
    /// </summary>
    private void CheckInternetAndLoad()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && !check_internet_connection)
        {
            check_internet_connection = true;
            FetchRemoteConfig();
            StartCoroutine(ReloadAdsCoroutine(2f));
        }
    }

    public void TryShowInterstitial()
    {
        ShowInterstitialIfReady();
    }

    /// <summary>
    /// Unity calls Awake before Start, so the loaders are assigned before InitScene touches
    /// AdmobLoader.
    /// </summary>
    void Awake()
    {
        InitLoaders();
    }

    void Start()
    {
        InitScene();
    }

    /// <summary>
    /// Shape of the remote JSON. LitJson maps members by name, so the property names must match the
    /// JSON keys exactly; UpdateRemoteConfigValueString reads only android.
    /// </summary>
    [Obfuscator.Attribute.DoNotObfuscateClass]
    [Obfuscator.Attribute.DoNotObfuscateMethodBody]
    public class AdsObject
    {
        public AdsField android { get; set; }
        public AdsField ios { get; set; }

        /// <summary>
        /// Settings for one platform. Every value is a string or a string array, so time_show_ads
        /// arrives as text for long.Parse, and the enable flags are compared as strings.
        /// </summary>
        public class AdsField
        {
            public string admob_bannerID { get; set; }

            public string admob_interID { get; set; }

            public string admob_rewardID { get; set; }

            public string fb_bannerID { get; set; }

            public string fb_interID { get; set; }

            public string fb_rewardID { get; set; }

            public string ir_app_key { get; set; }

            /// <summary>
            /// Must hold a whole number of milliseconds, or UpdateRemoteConfigValueString throws
            /// partway through.
            /// </summary>
            public string time_show_ads { get; set; }

            public string enable_banner { get; set; }

            public string enable_inter { get; set; }

            public string enable_reward { get; set; }

            /// <summary>
            /// Replaces AdsCategories wholesale; its entries must equal the exact values the
            /// category checks compare against, or no provider is chosen.
            /// </summary>
            public string[] adsCat { get; set; }

            public string[] admobTestDevices { get; set; }
            public string[] fbTestDevices { get; set; }
        }
    }
}

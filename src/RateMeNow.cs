/*
 * Shows a rating popup with decline, remind, rate and dismiss choices. InitializeIds, run from
 * Start, builds the store links that ShowRatePopup hands to the popup. onPlayStore opens the popup
 * only on its first call made while the network is reachable, and only if the flag under ratedKey
 * is not set. Declining always sets that flag through AnalyticsLogger, and rating sets it only
 * when online. Both also log a Firebase event. Reminding only logs an event and leaves the flag
 * unset.
 */
using UnityEngine;
using Firebase.Analytics;

public class RateMeNow : MonoBehaviour
{
    /// <summary>
    /// Any inspector value is overwritten in InitializeIds.
    /// </summary>
    public string AppIdentifier;
    /// <summary>
    /// Appended to a decrypted prefix to form appleId.
    /// </summary>
    public string AppleIdSuffix;

    /// <summary>
    /// Counts onPlayStore calls made while online. It is never reset, so within this instance's
    /// lifetime the popup opens at most once from onPlayStore.
    /// </summary>
    int count;

    void Start()
    {
        InitializeIds();
    }

    /// <summary>
    /// Key for the flag that onPlayStore reads and the decline and rate handlers set.
    /// </summary>
    string ratedKey = CipherStrings.Decrypt("OJ12OU6mnI2dtRBCrzq8ai6D+kPbjKIGb3NGBHx8V5XVYaCtMbojuyV4pcJFbVoBGGRKGW+aLWUYDHnlO2IQWLkW+5kw5klmQy8DRh48ipPBNDf5cdWaearsg6Ek/7KKidlxsWf+6AJXObkSFpz3F+MIMmsIb4s02qBgU/Qe9bY=", true);
    string appleId;
    string androidUrl;

    /// <summary>
    /// Both links are a decrypted prefix plus a suffix. Until this runs they are null, so the popup
    /// would get null links.
    /// </summary>
    public void InitializeIds()
    {
        // Uses the running build's identifier, so the Android link follows whatever package is
        // installed.
        AppIdentifier = Application.identifier;
        appleId = CipherStrings.Decrypt("AemGK73X3omkkr5pUJLDET3I8C8jIrRTrOS4x34tFnLqOXrH3RsMHI4CbvR2ejjQCFidXoa9YJ0rw9hAYv2QvaX+dTf+qfP6i4ZQEj4tNhZN5OPtQ6VECObr0h+VCYRVl+7CVABjmHB4oiDeIWQ3GSyiXWEZd2NJ7bhJJI60Vds=", true) + AppleIdSuffix;
        androidUrl = CipherStrings.Decrypt("XLgW1vf3Shz+wf2tPdIvJHiREKymvvD5wJmP4FILsSzy/VlQcZ0mzDsUJyp0CvS22rjQSP3GXao67klUBXo8XZ2v0MiZKZSV2DSk4ju+FVBdOOjwuQd0/4mFNDymLASCClxVb5BDqIBa9V0KnBNHE30ubQQhryFhVI+f6zgR/lM=", true) + AppIdentifier;
    }

    public void onPlayStore()
    {
        // Offline calls return before counting, so a later online call can still be the first one
        // counted.
        if (Application.internetReachability != NetworkReachability.NotReachable)
            count++;
        else
            return;

        // For example, calls made offline, online, then online give counts of 0, 1 and 2. Only the
        // second call reaches ShowRatePopup.
        if (AnalyticsLogger.GetBool(ratedKey) || count != 1)
            return;

        // The five decrypted strings fill title, message, yes, no and later, in that order.
        ShowRatePopup(CipherStrings.Decrypt("CfXi1zDp+W3kUBHXrXcsLUKNqBDWMzWEpsv2+b+lRXeJXHM4UYiDDTdHT151YSeW1G+oT/hxXnT0AyaqIWz0ohJV63Hji3hxuaAFjE1W/iduflKsJH8qkpJGahiHjKxVVjInW4wb2xLU7UiFjzGZRq+TrLla4X9ouXvubdhXKjI=", true), CipherStrings.Decrypt("oKBwjjzJhQhDGpLAmif+C8u0H/3TBQh2o+cEbFfoKb9Un+pvbs0o1lfAm2eA/ZHgx6psrOqtaMcfNoMM3ilzcG0k6+zl9+NEQHnG04eidM5UsDjcFIA3F1ICTE3CPZWaoXd1gX2s6EExQyqVDcJ1RasL//nalWBrif9hyd/kCa4=", true), CipherStrings.Decrypt("SReV58jGSQuzb7iW1+JfUMkK5WYrPBjMwQQyUWoDeWZmlnq98B72TVQHFSekEBSy5rIihcQhpzQlLQJSYioQ9CNbIUPyI3K3wSwAgUZi4ciHuw9OMkuBm+5QS8P22mLjaZSdli3CDhkii5+KxWYuy0JFny4sOzpwAS9ZliDDmcg=", true), CipherStrings.Decrypt("gW/sUxUOH2n+6RF7IWefD9Hz69UyFzS7caFLEvoesHpfwah9YZ4+1lk+YJmY892Wd1O8Djq7nlb/xE+A6I9H1aUh7x5g2+IUgMg8cAzkhBZKmlf8Uj2O1KUxh8B1tBV72123/VrKz6p6KmYcjcpwxeE7wrWZcrgxUCopvmZw+3g=", true), CipherStrings.Decrypt("B5/PpgA2QyfA81DLuRdw63GZrK16EOYoY6pirBf/at24NZD8v7otcmraoXkcgXnoLpHuhZLc6SrKCR8XNZYIQz6jtEecotmTUOSWFuizo22dG9zxdoKDmttlbgn8Jj0AfaCFmYthA0DW9UN1jmt9Ccgin9kcNko05Xo0RUxukCc=", true));

    }

    public void ShowRatePopup(string title, string message, string yes, string no, string later)
    {
        MNRateUsPopup popup = new MNRateUsPopup(title, message, yes, no, later);

        // These values come from InitializeIds.
        popup.SetAppleId(appleId);
        popup.SetAndroidAppUrl(androidUrl);

        // Decline sets the flag, so later onPlayStore calls return at the flag check even if the
        // count were reset.
        popup.AddDeclineListener(() =>
        {
            AnalyticsLogger.SetBool(ratedKey, true);
            FirebaseAnalytics.LogEvent(CipherStrings.Decrypt("nLv6p3Wk9wbzaXby/lRbe77rZoj9L6FNBMOUuflJddlQHL2pEZEFtLFJ3ZQAR3oigeQuDZOiDMQjsSqHoEHwDKTR/mH2R6eBdqtNna9Tp4N2+Y73ebEByi3vq9121MzGwiDWj+8zeWj8N6voTlICAhh6NljLIEqS1e7deMSqvgw=", true), CipherStrings.Decrypt("oA8Te/2ZHMDkJ8RUqjGK5ndsHzuUokJ+mjrFStepPbxLwhZMpCXHi5dwQkSKPti75g7gb2HKXFAR8a/DQFTW/9ET1wbqJgcBmBbNnZQ4SSAbBvVT5OYQY3wp1tQXEK1e+RQqGQkeey/4od4BQEPmxpBwqITtJakhHF+K+I13rOs=", true), 1);
            Debug.Log(CipherStrings.Decrypt("jDIggt19piTftlKEewZDs2sLYaLx2SIVByHBgSHTzNcZhR6jeiCpKiAWVON1dGJHXOVDH1EyJvLFWQqX6skf0W380w8LYYpw+5FGBQbubUez5YZ8fe7ZEQWAzKhLms3DSUpSVXLq4JEtXCOAzFYz+3J15AufFrJ3YQHynHohc4I=", true));
        });

        // Remind leaves the flag unset, so a new instance can show the popup again.
        popup.AddRemindListener(() =>
        {
            FirebaseAnalytics.LogEvent(CipherStrings.Decrypt("G1ePZ+nxqBcLhuaVGxapol9/OkvOSOu508ymDocpgMGcS/LpYdTpD20skIchN1mhmY340hfPSHYUe9qqZib/7M72+F/ckQwQ9ZOh3166jeghIQAFrflhMyNZB4tkqd8fR5JHzt42BZ/90rDLWVJWLdRAishpkO9Va7IQ5u2cXBo=", true), CipherStrings.Decrypt("RPkfFCJljJ1rFg0vgHN3pCA1sHanCQ3NuXoSq/iL2BGODs9QLCoxw+dVfLvaD0V8BW3BHd/RbMWD6+oCXB1cFnutg32gAjokYd3o8wLE+E0LXfGrBvlucI7qjd9cCQnYXqMwv/kNawmV6u2cHS5eQrzghprRkjEYrJgykCrX+vg=", true), 1);
            Debug.Log(CipherStrings.Decrypt("cdVJ56LIEbHiLQfiCjT2QRbqtur7Mls/X72/803U/1bvdIvkXsHi2oi13qxAEV9u9fdT16hzWWARpUNA2T/2ODVFzX9cTb4PFxg0Gd5aYtS3DnN2pKda34LHyeef6gpQaNLX1Hp3ryhHnXXNDMIZ1TO4Le0h+w9AFeQ2envBmrY=", true));

        });

        // When offline, rate neither sets the flag nor logs the Firebase event. Only the debug
        // line below runs.
        popup.AddRateUsListener(() =>
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                AnalyticsLogger.SetBool(ratedKey, true);
                FirebaseAnalytics.LogEvent(CipherStrings.Decrypt("Q+V5voTvF1ttcixYyFc7VGhx8kPBxOIn9hwlwEMaUNMijEWIJKUrARvJUEtKXpOiWGED3Pk0vjP6ftG6hG5Yw6tNEOWdIx07zQBrE0MMFLL8aWziAlnFhJnYrd5JMNKyoyHfOCPeMPhxLCegdSIb3mGxnx5+/0t1+bA5gqfbaQE=", true), CipherStrings.Decrypt("BCUKpgh5qZEYUf1DnD/NRMwLt29b6nEL98RZP+V6Je111h1QYfBJGNzbpVeAxI73UaseuhbG9ywRRHNjnmu2DbMKiKm8QNJPLdU6XkbiUh3IAi/x+AeJxfKgtoITMqLucKciVT3OyduhiH+gCklD0DgcHDboaVquNh7Dv4F16DQ=", true), 1);
            }

            Debug.Log(CipherStrings.Decrypt("e6+rdqi/All0N73rcEuh1HSc8n+VBTXyvDCl1ToJRmpNuxcOWXMFV9UTr14ChSf5QUozbNyvmMS9MRaxnJ54oKYv8nLfgOlehinnUgNMhOU8WchS+1Tg0RlEZFlDJwq80bhcidehF42duhF7dWLaMphMrAUhWxVWeGYyvY8rAZ4=", true));
        });


        // Dismiss only writes a log line and changes no state.
        popup.AddDismissListener(() =>
        {
            Debug.Log(CipherStrings.Decrypt("QvJzAp9ETRw0adD6qBCaDI8CMc1lvDIk8M11u6UbXv4O/JerciDf8Afjgk6eP9+ZOVg6S1FagFWfIL/E8GOnStZC6DFDOQNhSisYv8p/SrYOYoPrkAx4WVJGPb7H2LU/S9oSdOoSo8tLuyFYjsp3JX9E5bFUA0J9aPzEnPVhkNk=", true));
        });

        // Listeners are registered before Show, so each choice is handled.
        popup.Show();

    }
}

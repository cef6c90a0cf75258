/*
 * Lets a user step through a list of effect prefabs and spawn them in the scene. Clicking this
 * object's collider spawns the selected effect at the hit point, and a coroutine can spawn
 * repeatedly instead, either sweeping along X or scattering over a square, waiting a typed delay
 * between spawns. Every spawn goes through SpawnEffect, which clones Effects[effectIndex],
 * activates it and lifts it by a height found by name prefix. An IMGUI bar drawn in OnGUI and
 * arrow keys read in Update change effectIndex and toggle the spawn coroutine, this object's
 * renderer, slow motion and a static orbit flag on CFX_Demo_RotateCamera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CFX_Demo : MonoBehaviour
{
    /// <summary>
    /// Called from OnMouseDown, so it runs only when a click lands on this object's own collider.
    /// </summary>
    public void SpawnAtMouse()
    {
        RaycastHit raycastHit = default(RaycastHit);
        // Raycasts against this object's collider only, up to 9999 units, so clicks on other
        // objects or empty space spawn nothing.
        if (base.GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 9999f))
        {
            GameObject effect = this.SpawnEffect();
            // SpawnEffect leaves the clone at (0, height, 0), so adding its position to the hit
            // point lifts the effect by its looked-up height above the clicked spot, e.g. a hit at
            // (2, 0, 3) with height 1.5 gives (2, 1.5, 3).
            effect.transform.position = raycastHit.point + effect.transform.position;
        }
    }

    /// <summary>
    /// Clones the selected prefab and places it at the origin, raised by its height; callers then
    /// shift it to where it belongs. Throws if Effects is null or empty, since effectIndex is used
    /// without a check.
    /// </summary>
    private GameObject SpawnEffect()
    {
        GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.Effects[this.effectIndex]);
        effect.SetActive(true);
        // Only direct children are activated; deeper descendants keep whatever active state the
        // prefab gave them.
        for (int i = 0; i < effect.transform.childCount; i++)
        {
            effect.transform.GetChild(i).gameObject.SetActive(true);
        }
        float height = 0f;
        // The first entry found during enumeration whose key is a prefix of the clone's name wins;
        // a clone that matches no key stays at height 0.
        foreach (KeyValuePair<string, float> keyValuePair in this.effectHeights)
        {
            if (effect.name.StartsWith(keyValuePair.Key))
            {
                height = keyValuePair.Value;
                break;
            }
        }
        // Only y carries meaning here; callers add this y onto their own position.
        effect.transform.position = new Vector3(0f, height, 0f);
        return effect;
    }

    /// <summary>
    /// Unity overwrites the public fields set here with serialized Inspector values after
    /// construction, so these are defaults only.
    /// </summary>
    public CFX_Demo()
    {
        this.SweepSpawn = true;
        this.SweepSpeed = 1f;
        this.SweepRange = 5f;
        // RandomSpawnsCoroutine starts each sweep at -SweepRange, the left edge, once the Inspector
        // has set the range.
        this.sweepOffset = -5f;
        // Maps name prefixes to spawn heights. Dictionary.Add throws ArgumentException on a
        // repeated key, so every key must be distinct.
        Dictionary<string, float> heights = new Dictionary<string, float>();
        heights.Add(CipherStrings.Decrypt("nCseB4j68y4GSh0lIBi8NLt/9Vx5/aKReYcm5diIWe2/3sY/7uuyo1eCQZW7JL8UoeGfsTjBLaYcn7GxEosOKYw3AQ+DFnxjdiJO6QB/zM4yzaTSoD1YcRe0DHInUbblvQZGQK61StRUzaUzaln2Tvp5p+Gbwg5WJtnFL1I4TnI=", true), 0.15f);
        heights.Add(CipherStrings.Decrypt("WP/YWFJzZM3csFA228dui1mpeT3V8YUzRRnXRVu2VfnJkDOTFT0x+4hN4+na0NXOwO0g1FSbKZRkur86GWAJZO38x8dfByG8Efow/UM7zNJeHsMbGFMmqIUsmU9o/bLaOrbrlftsBWD9ZE0Ajc+Tnap9JkoZonfxeGyzOWvoAsc=", true), 1f);
        heights.Add(CipherStrings.Decrypt("AEs8Logwwb9t86oVSHzRDoggNjZzbajeaTz1W/+zUNG+iodr2F1QuXCQeIz9Shvi0BJlWat1QuMKCmXqKSShYTp/Ggdhq0B9rBnrqlgOuGR5ivybSfct3GaUYSy/YlFU1ewGYj82lw1eDRrrHY2o/igqZbP9n2934RM7EyD8cMI=", true), 1f);
        heights.Add(CipherStrings.Decrypt("Qw4kTP7fpwmVsviJdTBpI9x7nLaxofmsaQ3Egw7Q09EwvjOuT77lCafQmhYbTlVEXuoLQPCBWIN00K8P1lOSb5an+nMbP9ytzhZzEvaVlILuTV1rkyWKnVJ72LP+vZVjcm74NUkg1NLM5MzvzMEgjp61VwBQ8s0WyEetgnFjYPM=", true), 2f);
        heights.Add(CipherStrings.Decrypt("BfELYTdUjj/ph+31glG+qZcyFgkKcZOEk+gTc/asfj7UwfSHHXi0YQX5bOYBSbiLYmyk6WKNo6qZZurSLYVL1Ic5zRLfAgI5PZElMD0VTVylyoAENptPJ/NIMP2XI8iWOlCLa3J3Qn10zMzAZWbK82WyxoQg6TMhyiSCZ12fJts=", true), 1.5f);
        heights.Add(CipherStrings.Decrypt("TFm7xgwLKVagP//r1R/yG7jdyzKFoacdaujfuZ5ShNJGHOcBcBsgf0z5G/N5r/49T/MsP1eZtr+kHfel4LRVvXTZMBFuB+S7l1t12AMqTi1TnMM9aY8sfUu19whdn0Pejm7QR+WxMdMrbkEQCx4XCike9bjAR7wsACL88X6sUIE=", true), 2.5f);
        heights.Add(CipherStrings.Decrypt("Do69gI1QQljLW843qn4dhR6fGoE2tgbHzL2Inh9O+SFgmeYGdBfxetKNyJjNF2DCPhj77xwEDMPAav/0cldHGL20zgy9bdLW+BcilxyOmogAudGHJljPOyRvm2LsEMf6EHtU4GNYN/8rNmFqp1xaIUa02q0++YNEFhei7PS6RIM=", true), 1f);
        heights.Add(CipherStrings.Decrypt("HN55kZLGFxwqVB+0ad3JZY6P3J2glP/VDt4lT4B38YNd854rBvK1ReBchEE7/eHX26efeGZYG7D7XKJ8rL2dQZbMlXy2AeKdbcDrAgNr6BlHrpPoqMLe6MPJ6TWI4a9/WmQhu6EN0IEzoUdZopwxQG4Fc+xcgmPhX0KaFc+TVZc=", true), 1f);
        heights.Add(CipherStrings.Decrypt("VhARDcmGwM7LhsyBhgBfYE06FUYNIhZCgQaTnLVibFzfqPrE/qiAq3oTaS9acT3WDTmnLshw33EpDdTSGdKZQlsCgOQRkXRVyuw4T4k0ZNnZj7FE3GsZLR0aTPJLoo+joez9n6crgYPFpeluSNmBjXGhXNtiiDgyAnWkwZocTi0=", true), 1f);
        heights.Add(CipherStrings.Decrypt("nzVbq8VEUXrMK9cF8rR7KgBjitzLFCDAyaDI1wviqJh8+NM2hF5EYx3/9AKl5DUUf0BjeJb4YgALc2tqRtIaxGq4ls7rCDsCB+nMuderckO/9DuZZXj+ZNXmHIBXdSmytRBRpscQNoe1jypurr/yrBgvpZqoJvlj6hEVNkx5TlY=", true), 0.05f);
        heights.Add(CipherStrings.Decrypt("W/durGY/vWU9ILa4QicovbG/mZHMAjROeQQ8iT9Ip209QptpMNEC9w0QN93OpN4+LMeXw0w1kk4Va3TJuH2nWKun9dV9/VTQg6BiOORZw4noaBj0yzEjIFFB/egytwlBbf1ARQVED2V971Sx9OeECZzSJVeN7jAwSdJ9v3ijFnY=", true), 0.05f);
        heights.Add(CipherStrings.Decrypt("mIVX1vVuObE5I1MK9JRYwS9vQjvB+vmf0Y5INpcFPoESiYMdo5Wy/wEnx6gyb2xLW+Ztk4gBq0Mi4PxBhSQ9cgq6tDnfw4kRvk4YGLtbrduJbyLkqF9i4PJ23fgeDFjX903BXDgOMi3koeYT0CK4dSgUpJqij35Ma5mRYC3LLnE=", true), 2f);
        heights.Add(CipherStrings.Decrypt("lxuIUMKJSZGNVG5mUEhFtpmShLBz+BuFVD6z5Tb15foS0GPUn8bkKC2MNiVLXDANQ/zQ0HVZrbo+7LjhJLPJSWP54JUHWNt91mtLYJPm0eFypkJdn6jEPFijMh4NDfnlccPa4RwYyx4GDXWZBc2xCralzNDKpFWODr12Br6rX+c=", true), 1.5f);
        heights.Add(CipherStrings.Decrypt("kiQC6dUhquvDLMG0ex/VuPuoWcCpzYoa8KR5ev2jtKXA4CQ+FexbWdeq0jKAqrRID6W8MNPNHWykZNdv+iflH4YPzjmDWrUJcH+W8YqasU6lko2fHhPS9gttHqW/qGPr+RQHRDC0A8aWMiaDHIXTzYNdu+Oo2XphayTOaKubsDM=", true), 1f);
        heights.Add(CipherStrings.Decrypt("MDXHeD1x2T+jfbXKRQKqg7KZ8zGzNU/qEU2Oewdx2ecvGqXKJP25YdQWTfzz1JBDNLedX09lChJoerOMwLLlkr1Sd/Y+S60TnD+EbO3ni8XHiOEC9LXITFPL0pW1sgsbqMeWed4xEA/8h9CRGF7EsWOnjqtU4AGZL54COCwkePA=", true), 2f);
        heights.Add(CipherStrings.Decrypt("POUvZfMIMMlgaX41wo/pdG4NnmPMJQITrixuhmNPuRuiwNMpwnRG9nZKSGq5cC8B/droBJQJ3NQd9wooBkfPRQvODmED24hLjfte+HOf/ohjs2vN4u6iGoMBLILp9fy9z0AsH/7nh6+HL3DSOARnMyDBQsWsuMM0GTXOxsyB7mM=", true), 1f);
        heights.Add(CipherStrings.Decrypt("RJ2C7mD7Ib2lv8UQLwb5wMYLZ3QmmY2GPyK2K1pEyFpG6+1idCDgi7O605TsGN4kfss5h6FQ5mbz73FIoqZ3NMWAPe6XBhQ5JziqO06G7zxramZlu7LF1Uatj5/7ZrijNwXsL7QM+XzNvmq5P0vPSOwuc3/X4C29d5o/3Hb287c=", true), 0.05f);
        heights.Add(CipherStrings.Decrypt("Ryzjvb+V5ajratRaiCN1jzD2TpYKUrWLTXUAfjil1PEuIorZVidziJOLnYJM+BOsyQCQZtNTZKUInPOZUqOCDXKYqhLqJahQ/f4cEoLqpwIpiVAuH5AvyXgUBhiZQFu23D5MZRhQ0p5/zeEdDok1evQNdZKK8CjHNZIQhQeeC3s=", true), 0.05f);
        heights.Add(CipherStrings.Decrypt("jfrgcERk6ejFqq1TJBb19qr9FBpBFpDEuIBFbSJ+g/UVJkJR2oCdt3KTnxXkAc8lJO8DJ/xRaA/fG+ixy1dXeu+VjgFmTxeCJZvvSVLzBwdfo1P+yK1OIF0O32fq2X41ZHlfAZoH3TWQ1egYDnjDbRFXHghkqBLKJhpSINYC4mU=", true), 0.05f);
        heights.Add(CipherStrings.Decrypt("bCdQtMLEqWTF8AOs+NCbO2Xz15VWmsGtJPSOZD5JFauDpHNht5xX7q6SMWwuF1YmGo19LOQTvzla72pqgdl2VXMUWWH4Ip8D92WesrOlqbn4brJVcZu1ZHwrZSaTSG6I/8L7K7lRj44mlwo7YHAKKhATpN7Vve6togAvy4UpM2s=", true), 2f);
        heights.Add(CipherStrings.Decrypt("KTtnGxeBudX+5qQyMrU0zledQaOkLOfUknB58skmaqnsY0IL4fuVYplBF+bcC5NbmOdHK/UgaxN+P5O2f38sObLzp1vvPUrw6eDBYbh2NBJPRRnDRMyEYnKe6/pIMyYd6vTElaJjwz98QEZ1bsc1z3DoRnZTLdKLjnZo8mLP8Ao=", true), 1f);
        heights.Add(CipherStrings.Decrypt("CEuJFA4/40IEj4dykvd8I5p6oFjsRo5W9jqY26F9oWc530bYIj+rfUXpRH+NEpd0L+LgtN3hEKyyN371A0JsqDZa9lYa0lIRc3U4culrJT9VuW6feCNilXq0pmvJP8iRkwGfZ/mxs4LD//dcYhKxq79w3L99BjkfDiafrd4ufD4=", true), 1f);
        heights.Add(CipherStrings.Decrypt("ebB2Xd00pxZn2xZ04JUkCefX9UwFScnqZDoVVLXqcuMjz7eEWql6q0dpS1Nr3erTRfOmGNeUWxY0B/0PSS2p98Ii1XWBFNoXpDxjlkj+Iqpez5q1dmwV3+I5vd5lqSfVewzPuWqIKBJYEhn12qzG3uH0hG6eUobmo1xhd4R3U6w=", true), 2.4f);
        heights.Add(CipherStrings.Decrypt("IY3wUFTbxxJqnNE5OuNdTwKTm5iHkz5gx0F2IpD6obX9rnlzP78Xki+HedjCfzOIxzaK72j+/Jo8y7CibcUYwpPYuxhsGJoaXEPTpz46b4+FtFTeo6NRH9azEdW8QSmLv8muLSrI3OBLPGdFmWd8fyKBi8WYqu+2ErWahASDtJ4=", true), 0.05f);
        this.effectHeights = heights;
        // Default text of the delay field; RandomSpawnsCoroutine waits until it parses as a float.
        this.spawnDelayText = CipherStrings.Decrypt("kOf5YP09iFld5t/DEmKii1mMoV29QUKFYr5TL1jbuqxX4/44Z6Rk6nE/SUI8v1uJ8o4RFUrDhgqd3U2umSw7NvUg1292ztNSt1punSPX0LY1Ua0NZs03+yI9ePyXv4myXWY8jS5VJp3bdgoeiS52BMoCLckV5k4+b8DP2bhVldA=", true);
    }

    /// <summary>
    /// Loops forever, one spawn per pass; it ends only when stopped from DrawControlPanel or when
    /// this object is disabled or destroyed.
    /// </summary>
    private IEnumerator RandomSpawnsCoroutine()
    {
        // Sweep trace with SweepRange 5 and SweepSpeed 1: the first spawn is at x = -5, the offset
        // drops to -6 and wraps to 5, and the spawns that follow run 5, 4, …, -5 before wrapping
        // again.
        this.sweepOffset = -this.SweepRange;
        while (true)
        {
            GameObject spawned = this.SpawnEffect();
            if (this.SweepSpawn)
            {
                // The sweep runs along X relative to this object, with z kept at 0 and y taken
                // from the effect's height.
                spawned.transform.position = base.transform.position + new Vector3(this.sweepOffset, spawned.transform.position.y, 0f);
                // A SweepSpeed of 0 keeps every spawn on the same spot, and a negative value would
                // move the offset upward past the range without ever wrapping.
                this.sweepOffset -= this.SweepSpeed;
                if (this.sweepOffset < -this.SweepRange)
                {
                    this.sweepOffset = this.SweepRange;
                }
            }
            else
            {
                // Random mode picks X and Z each uniformly in [-SweepRange, SweepRange] around
                // this object, then adds the effect's height on Y.
                spawned.transform.position = base.transform.position + new Vector3(UnityEngine.Random.Range(-this.SweepRange, this.SweepRange), 0f, UnityEngine.Random.Range(-this.SweepRange, this.SweepRange)) + new Vector3(0f, spawned.transform.position.y, 0f);
            }
            // spawnDelayText is parsed on every loop, so an edit in the text field takes effect
            // after the current wait; while it holds text that is no number (for example empty),
            // the next spawn waits for it.
            float delay;
            while (!float.TryParse(this.spawnDelayText, out delay))
            {
                yield return null;
            }
            // WaitForSeconds runs on scaled time, so with slow motion on (timeScale 0.33) a 1
            // second delay takes about 3 real seconds.
            yield return new WaitForSeconds(delay);
        }
    }

    /// <summary>
    /// Runs every frame from Update. Left is checked first and returns, so pressing both arrows in
    /// one frame steps back once and never forward.
    /// </summary>
    public void HandleArrowKeys()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            this.PreviousEffect();
            return;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            this.NextEffect();
        }
    }

    /// <summary>
    /// Draws one horizontal row of controls in a 30 pixel high strip, inset 5 pixels from the left
    /// and right screen edges, 20 pixels from the top. OnGUI can call this more than once a frame,
    /// but each button returns true only for the click event itself.
    /// </summary>
    public void DrawControlPanel()
    {
        GUILayout.BeginArea(new Rect(5f, 20f, Screen.width - 10, 30f));
        GUILayout.BeginHorizontal(new GUILayoutOption[0]);
        GUILayout.Label(CipherStrings.Decrypt("KKBfPkAi+RUbmYffP3Zq7g7tgMHO1ZRqIJ61TDOUC9qbp2Yd/A5SiWPjMh3tV3/CnuJKwqBsYvtXyo/8/iwp5forKwT1xstWGUOMuVZYbiSwyCrwBoO/1fzGqYfkUmEzammLJm7UYOwzrjFek4tMwt/NAAhDYa0XCYqBwv4c/c8=", true), new GUILayoutOption[]
        {
            GUILayout.Width(50f)
        });
        if (GUILayout.Button(CipherStrings.Decrypt("Nq9V/sUWxP2ERO/bpos96LC6CZ0qi3O/KfQJFmks3ect3YRzEwbvbtqFCFq3RXPqMDiOWN5yVrfCB32fMTdde6mDNnGqTD3Y7BhRSBKwERZw5Nw5KpsS4MdcgMBVpPzWRuCsLSvxx/pcYcuKwL4Z29xyHL/WVBCeGO9lPxEa0yI=", true), new GUILayoutOption[]
        {
            GUILayout.Width(20f)
        }))
        {
            this.PreviousEffect();
        }
        // Shows the prefab asset's name, not a clone's, so it changes only when effectIndex
        // changes.
        GUILayout.Label(this.Effects[this.effectIndex].name, new GUILayoutOption[]
        {
            GUILayout.Width(190f)
        });
        if (GUILayout.Button(CipherStrings.Decrypt("EQTtAWrZZPHUjIBkAmMTFwvkCyiPnd12JfrUcJIuGsLnwGGQPHl1GogWIepQZjSkoDFJ7k+f0xEkJQ7k1WAZSDHmbMOHBEoPuyPuNg3GCHNe0XvtESZJVgLejBx/h0pwy4ukLBQkmtzkNsR1U7eecdQMXKlOfJdkkqb0A45h5Uw=", true), new GUILayoutOption[]
        {
            GUILayout.Width(20f)
        }))
        {
            this.NextEffect();
        }
        GUILayout.Label(CipherStrings.Decrypt("gKcJP6goKuweYIkEPqesgcDKLZ+nDIM5SN/SjH9FSiYai6TLie+iXI/1GyPAkQcu7C9yqZW7rF3TYyLg4IK8Tgay4X39mc5CzS2vJQbOwoO+X2sSTX/hBFRlBvzKpbcJWU4hRwVZF+AT72NgrRIhdR+cSbO/T5pc0kckDE0cOCA=", true), new GUILayoutOption[0]);
        string orbitLabel;
        // OrbitEnabled is static state on CFX_Demo_RotateCamera; the label shows its current value
        // and the button flips it for every reader of that flag.
        if (CFX_Demo_RotateCamera.OrbitEnabled)
        {
            orbitLabel = CipherStrings.Decrypt("S0hx2CQv3urWzvBCte0KCE00+CWlPz6eOnKXbrxdeEHywJ60LiCVArEFq/NqWKCdCYwSTJTX3qh3duuk2eLqsolDvxQ8LjrS7O65IpcbM2ouXJ/4tPWjDBV5DZLU3Lk02+Dfzje0tfeLYj5mxf06p+UYUbInRtvqZgBoUj71iGw=", true);
        }
        else
        {
            orbitLabel = CipherStrings.Decrypt("hAO+lxvMKARyHsqCgqe9KqNyxEPTB9J75wjHwQGsVXxKM4AE6/ge1t6EPxsrnhkpVML6WGtRA3bmZ2a9zcAV5mUVoAHTMJcTN/ZkKM54hCW/x4cjPGvQqWEJH9vK61p0P2yVKqAGT57oNcKmmsDi4j1mFa2k1FRwuvVzJU4JHgA=", true);
        }
        if (GUILayout.Button(orbitLabel, new GUILayoutOption[]
        {
            GUILayout.Width(140f)
        }))
        {
            CFX_Demo_RotateCamera.OrbitEnabled = !CFX_Demo_RotateCamera.OrbitEnabled;
        }
        string spawnLabel;
        // randomSpawning must stay in step with whether the coroutine runs, since the button both
        // flips it and starts or stops the coroutine from its new value.
        if (this.randomSpawning)
        {
            spawnLabel = CipherStrings.Decrypt("GaoMww8F3qfPG495NzC4iUBHLxTJGMLz8fUHBPk0u8QDXYSDUGoAqMG127MNHzGh2IAVmsu1A4+S0gvP+UeiED1W4Ma3bbVQJdk68aLjJGJRyyMH3KvaKKJTH8cn9hbYLip4lRkSZ77gAt9QnOIm9/q3U9z1Zj264TLInGdnuzc=", true);
        }
        else
        {
            spawnLabel = CipherStrings.Decrypt("NnIer3t2BlkiHEKPBllUmx15GSwNODMEd9lGLSpk9WHikPFELdWfkzFWTCPVVrh7rMTzLZBMNfTqlvLDxn30/gUynAbH+51YT3TnY79GCY8YE1/gr3241NRQPDN5Oh/IOU/iJUoMma3Qow49CIlmnpKsyAfbvQ49U+gIcYvMMrg=", true);
        }
        if (GUILayout.Button(spawnLabel, new GUILayoutOption[]
        {
            GUILayout.Width(140f)
        }))
        {
            this.randomSpawning = !this.randomSpawning;
            if (this.randomSpawning)
            {
                // Starts a coroutine by method name; Unity's StopCoroutine(string) only stops
                // coroutines started through this string overload.
                base.StartCoroutine(CipherStrings.Decrypt("d+EXsqTTsiTTnq3qpJJ0uDAGbYFBlHUYm269HbWpv/RC1SVjyduHHFNhGltF5OFCFkfvNYbwbUGH3QVMNnJspzxdRdTHq35aeCLtr2hjYdq/yj08wI9ioxK28hL5dxrXRzKacPu+pVolcCBJvYeAcOHAuZrIkfmzr+kIS2G/GrM=", true));
            }
            else
            {
                base.StopCoroutine(CipherStrings.Decrypt("NbLnR5swCPonlXz7BNDhPUhHvmEDMlT68cs8fhAUJ4s1wTB6OUjKw1QzjL+4rG40/kp+mtPgHcgRT6OfMiVtVYMra+5k2y8liN9tXt4cAPJaJAOsQQEjzSPpKiZLBEpcMofs4c6YYYNs/FEB8saZszcrzby+TO73yo0D3llBcps=", true));
            }
        }
        // The field accepts at most 10 characters; each edit is stored straight back so the
        // running coroutine sees it on its next parse.
        this.spawnDelayText = GUILayout.TextField(this.spawnDelayText, 10, new GUILayoutOption[]
        {
            GUILayout.Width(42f)
        });
        // Matches of the decrypted pattern are removed from the typed text on every GUI pass,
        // before the coroutine's next parse.
        this.spawnDelayText = Regex.Replace(this.spawnDelayText, CipherStrings.Decrypt("JczBJv5uK29Pm0vQtODp7tdTIQaMIMxgSBxSD8ACzElWIs3T/fPLQavZQcx6nuLwXMyOcEOdSooK0bfUcyw2aAdEfAYVrn3MxpYsTPEX8ja6Oi+ebtoevQdPRmWwe1IZUklLe8EwM/FXknwSNQTu6F95xcAPQzXx8CIcyW/VOb8=", true), string.Empty);
        string groundLabel;
        // The ground toggle reads and flips this object's own Renderer, the same renderer whose
        // material NextEffect and PreviousEffect swap.
        if (base.GetComponent<Renderer>().enabled)
        {
            groundLabel = CipherStrings.Decrypt("RjkUVharRqCmMOuF2f9+v/DoM1MFcjtLX2IfPvi/P3bKvfbvz4hHtOZtZ+ZI/C4K7hd23bMIMDx3+WewPxa4ByOfJGm9TPrl+4Nt3qWMz1ezRp/9P5V9hpHklwF0/V5lQzUcKZMLIFDnz2rpPlt3LhNdDxkTunUaa0t7tX5Uxbo=", true);
        }
        else
        {
            groundLabel = CipherStrings.Decrypt("Hssq5YzHLTmFqG9nHVcAVvv98freyjtidsWLKVcHMcVjiHeo3SSGlTaUHKvGlAktwJf5pau1nQEgVBY47J/oBP9yStP7ZZYnSb903MMGGowPO39jm48O8CI6yiR54uD/9rWFu64tDcbfARQ//oiw1bJwMCsdvv1keSVdg/cwPn4=", true);
        }
        if (GUILayout.Button(groundLabel, new GUILayoutOption[]
        {
            GUILayout.Width(90f)
        }))
        {
            base.GetComponent<Renderer>().enabled = !base.GetComponent<Renderer>().enabled;
        }
        string slowMotionLabel;
        if (this.slowMotion)
        {
            slowMotionLabel = CipherStrings.Decrypt("WtcPJrurMy7BYbTH4VZ59WFByDJCWQ4AO3T1iAp1pIxWwvgqTqNgplVVRWDbVbsy4CzMxOx/mpt71y8rjBdGOK9sTNf/CUCnVork+DfdsqZelivvkxRWwlXO2ndyUTonq8pfonnEJ+LJhHSJM05UMJZdSBwfy+gYJoD0HEpDMNs=", true);
        }
        else
        {
            slowMotionLabel = CipherStrings.Decrypt("JMSlkVZ84O1NHybcJHC2uIug8uPMNFE2r95oBfm0egVLdnAOBRZ2/VfNwGgH1OgpSWY6IWvZ5sV2hZi7sCukAONOMb23b6gIktF8QHRsvojP97+vhDpbYkWBpvV6spczGYEBRAro5zCkxRPRrmlbYjz9CiAfVVbFnMiaWFypQcc=", true);
        }
        // Toggling sets the global Time.timeScale, so it slows every scaled-time system in the
        // scene, including the spawn delay.
        if (GUILayout.Button(slowMotionLabel, new GUILayoutOption[]
        {
            GUILayout.Width(100f)
        }))
        {
            this.slowMotion = !this.slowMotion;
            if (this.slowMotion)
            {
                Time.timeScale = 0.33f;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Moves to the next prefab, wrapping at the end: with three effects, index 2 goes to 3, which
    /// is not below Length, so it becomes 0.
    /// </summary>
    private void NextEffect()
    {
        this.effectIndex++;
        if (this.effectIndex >= this.Effects.Length)
        {
            this.effectIndex = 0;
        }
        // A name that contains the first decrypted string, or equals either of the other two, gets
        // the highlight material; every other name gets the default.
        if (this.Effects[this.effectIndex].name.Contains(CipherStrings.Decrypt("Ed6lEnrrEkugnwG555vKWpm8K7l81EnjPfEM5nnlaBYFSGBUeGg83JGqyPcwN4POhXtDDoKZNi9KadSXOGpAD9MussgPwG+Tigs37MPaESSAWO7cuN9QMpeNy3yN7cK4Hxc2chtro2XFM+9oIeDP7QqZsTv6CtJrxwmhyRjDB34=", true)) || this.Effects[this.effectIndex].name == CipherStrings.Decrypt("glhunBshCy+nFvuFtzRP12P/aLwEFQqFLY9eb/OD8liKCh0v7UtxNPUWIqDOGs+N39UwycL/W+wvyg/3kIuH9dxy9nCkiLXHXCwxSZbDNGgraaBKKU0Ajb1joJ02ln51pDAvKodDQ8qivUWtghnxonxyepWnN78Dn1LnPh1gGWI=", true) || this.Effects[this.effectIndex].name == CipherStrings.Decrypt("n0ZM+riw0FY2zlX+qvYXpClRUYTTOYzI+MFsTDZTcCzCsvNvjV5TNnypDqdSEoRg1sKJd2PcfHd9rDRm6wXr3z5l36NWxU39hdsgWdaym55ZSn1OOAaR0Fi5AS5Xxj0jQc6XjkEGhh9CoYUenKWb1DIfAVN+DFZB+OqwfVbklYs=", true))
        {
            // The material changes only when the user steps, so the material shown before any step
            // is whatever the renderer started with.
            base.GetComponent<Renderer>().material = this.HighlightMaterial;
            return;
        }
        base.GetComponent<Renderer>().material = this.DefaultMaterial;
    }

    /// <summary>
    /// Mirror of NextEffect stepping backward: index 0 goes to -1 and wraps to Length - 1.
    /// </summary>
    private void PreviousEffect()
    {
        this.effectIndex--;
        if (this.effectIndex < 0)
        {
            this.effectIndex = this.Effects.Length - 1;
        }
        // Same material choice as NextEffect, made with its own three decrypted strings.
        if (this.Effects[this.effectIndex].name.Contains(CipherStrings.Decrypt("H6ydRZUlV8856YcuoN4hye3U7UfBbAS4FR/xzh0mNnq3a+XffUAsTy/jZJYwvh0kYgT4yZTYv1mHH882cWbzE3vt1p5wrKqKg/wDV93zvft8KPGl0DfBuZ/SuTe984LcASHrlCh2H/tr95lqTe0HcbrdvwfOFxYhAwIZJLupjvk=", true)) || this.Effects[this.effectIndex].name == CipherStrings.Decrypt("lNlTVcGMk754T5dXvNgy0KnPf9aV0FyDPO2JkGJzOLZadVRYFje/YTUFlqOGh8qYsZeEkn3H7hnmf/Lr5CuYrpjMbEyg91aGMfL4o9Ct+LfX/2zkludGnJ4OLyq5Q0HAgkCiSF0VHMrb6amGeWz8g3RhtVd4JpZQWuZYpFJZyoM=", true) || this.Effects[this.effectIndex].name == CipherStrings.Decrypt("OfquS4MFI3OQAU62zHJ1E19ktk0/OOt9PZqsUA/ICsGHgyDwhHVMCGwMu0RNXQlE+rjXrACVd0deT6ltyFuC/NrBOaCwoGm76GH6NUiC4pb+uPXPYT4xKFDA5OjyCOL3DbQ5CFfxp7izFen+7iMSHJnpmkyro0Esm5D8iCxSmro=", true))
        {
            base.GetComponent<Renderer>().material = this.HighlightMaterial;
            return;
        }
        base.GetComponent<Renderer>().material = this.DefaultMaterial;
    }

    /// <summary>
    /// Unity calls this only when the click hits this object's collider, matching the raycast in
    /// SpawnAtMouse.
    /// </summary>
    private void OnMouseDown()
    {
        this.SpawnAtMouse();
    }

    private void OnGUI()
    {
        this.DrawControlPanel();
    }

    private void Update()
    {
        this.HandleArrowKeys();
    }

    /// <summary>
    /// True sweeps spawns along X; false scatters them randomly over X and Z.
    /// </summary>
    public bool SweepSpawn;

    /// <summary>
    /// Amount subtracted from the sweep offset after each spawn.
    /// </summary>
    public float SweepSpeed;

    /// <summary>
    /// Half-width of the spawn area; sweeps run from +SweepRange down to -SweepRange and random
    /// spawns stay within it on X and Z.
    /// </summary>
    public float SweepRange;

    /// <summary>
    /// X offset of the next sweep spawn, relative to this object.
    /// </summary>
    private float sweepOffset;

    /// <summary>
    /// Put on this object's renderer after a step to any effect the name checks don't pick out.
    /// </summary>
    public Material DefaultMaterial;

    public Material HighlightMaterial;

    /// <summary>
    /// Must hold at least one prefab, since effectIndex starts at 0 and every spawn and GUI pass
    /// reads Effects[effectIndex].
    /// </summary>
    public GameObject[] Effects;

    /// <summary>
    /// Name prefix to spawn height, filled in the constructor and read only by SpawnEffect.
    /// </summary>
    private Dictionary<string, float> effectHeights;

    /// <summary>
    /// Kept within 0 to Effects.Length - 1 by NextEffect and PreviousEffect wrapping.
    /// </summary>
    private int effectIndex;

    /// <summary>
    /// Seconds between coroutine spawns, kept as text because it is bound to the GUI text field.
    /// </summary>
    private string spawnDelayText;

    private bool randomSpawning;

    /// <summary>
    /// Mirrors the timeScale choice: true while it is 0.33, false while it is 1.
    /// </summary>
    private bool slowMotion;
}

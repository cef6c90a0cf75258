// Stand-in for the iTween plug-in (no plug-in here): the two calls the game makes. ScaleTo eases
// the local scale to the target over the given time (iTween's default easeOutExpo); PunchScale
// shakes the scale by the amount and settles back. A new tween of the same kind on an object
// stops the running one, as iTween's conflict check does (a punch first settles back).
using UnityEngine;

public partial class iTween : MonoBehaviour
{
    string kind;
    Vector3 from, amount;
    float time, elapsed;

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        iTween t = Begin(target, "scale", time);
        t.amount = scale - t.from;
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        iTween t = Begin(target, "punchscale", time);
        t.amount = amount;
    }

    static iTween Begin(GameObject target, string kind, float time)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind) { if (kind == "punchscale") target.transform.localScale = old.from; Destroy(old); old.kind = null; }
        iTween t = target.AddComponent<iTween>();
        t.kind = kind; t.time = time; t.from = target.transform.localScale;
        return t;
    }

    /// <summary>The scale the tween leaves behind when it ends.</summary>
    Vector3 Rest() { return kind == "scale" ? from + amount : from; }

    void Update()
    {
        if (kind == null) return;
        elapsed += Time.deltaTime;
        float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        if (p >= 1f) { transform.localScale = Rest(); kind = null; Destroy(this); return; }
        if (kind == "scale")
            transform.localScale = from + amount * (1f - Mathf.Pow(2f, -10f * p));
        else
            transform.localScale = from + amount * Punch(p);
    }

    /// <summary>iTween's punch curve: a decaying swing that starts and ends at 0.</summary>
    static float Punch(float p)
    {
        const float period = 0.3f;
        return Mathf.Pow(2f, -10f * p) * Mathf.Sin(p * (2f * Mathf.PI) / period);
    }
}

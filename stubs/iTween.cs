// Stand-in for the iTween tween library, written from the game's calls: a tween is a component on
// its target that waits "delay" seconds, then over "time" seconds moves the named axes of the
// position ("x", "y", "z") or the GUITexture alpha ("alpha") to the given values. The ease curve is
// linear whatever "easetype" (or "easeType") names; end values and timings are kept.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInExpo, easeOutExpo }

    Hashtable args;
    bool fade, begun;
    float elapsed;
    Vector3 from;
    float fromAlpha;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, true);

    static void Launch(GameObject target, Hashtable args, bool fade)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.fade = fade;
    }

    float Value(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static float Lerp(float a, float b, float k) => a + (b - a) * k;

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Value("delay", 0);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = transform.position;
            if (fade) fromAlpha = guiTexture.color.a;
        }
        float k = Math.Min(1, (elapsed - delay) / Value("time", 1));
        if (fade)
            guiTexture.color.a = Lerp(fromAlpha, Value("alpha", fromAlpha), k);
        else
            transform.position = new Vector3(Lerp(from.x, Value("x", from.x), k), Lerp(from.y, Value("y", from.y), k), Lerp(from.z, Value("z", from.z), k));
        if (k >= 1) enabled = false;
    }
}

// Stand-in for the iTween library: each tween is a component easing its object to the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine }

    bool rotate;
    Vector3 from, to;
    float start, time;
    EaseType easeType;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, false, (Vector3)args["position"], (float)args["time"], args["easeType"]);

    public static void RotateTo(GameObject target, Vector3 eulerAngles, float time) => Add(target, true, eulerAngles, time, null);

    static void Add(GameObject target, bool rotate, Vector3 to, float time, object easeType)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.from = rotate ? target.transform.eulerAngles : target.transform.position;
        tween.to = to;
        tween.start = Time.time;
        tween.time = time;
        // An omitted easeType gives linear here, while iTween defaults to easeOutExpo.
        tween.easeType = (EaseType)(easeType ?? EaseType.linear);
    }

    void Update()
    {
        float t = Mathf.Clamp((Time.time - start) / time, 0, 1);
        Vector3 value = t < 1 ? from + (to - from) * (easeType == EaseType.easeOutSine ? Mathf.Sin(t * Mathf.PI / 2) : t) : to;
        if (rotate)
        {
            transform.eulerAngles = value;
        }
        else
        {
            transform.position = value;
        }
        // A finished tween only disables itself, whereas iTween destroys its component.
        enabled = t < 1;
    }
}

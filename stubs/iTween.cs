// Stand-in for iTween, a tweening library that cannot be had here: the calls and hash keys that the
// scripts use. Each tween is a component on its object that moves, scales or turns it a little every
// frame over its "time" and ends on its target; a punch ends where it began. "loop" and "pingPong"
// go on until Stop(gameObject, name) or the object goes. A new tween of the same kind on an object
// replaces the running one. The easing is a plain curve: linear, smooth in and out, or easing out.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutQuad, easeOutCubic, easeOutQuint, easeInOutQuad, easeInOutBack }

    public enum LoopType { none, loop, pingPong }

    string kind, tweenName;
    Vector3 from, to, applied;
    float time, elapsed;
    EaseType easeType;
    LoopType loopType;
    bool backwards;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", (Vector3)args["position"], args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "move", target.transform.position + Amount(args), args); }
    public static void MoveAdd(GameObject target, Vector3 amount, float time) { MoveAdd(target, Hash("amount", amount, "time", time)); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", (Vector3)args["scale"], args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

    public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punchPosition", Amount(args), args); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchScale", Amount(args), args); }
    public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, "punchRotation", Amount(args), args); }

    /// <summary>Stops the object's tweens of that name; a stopped punch puts its object back.</summary>
    public static void Stop(GameObject target, string name)
    {
        foreach (iTween tween in target.GetComponents<iTween>().Where(t => t.tweenName == name))
            tween.End();
    }

    static Vector3 Amount(Hashtable args) => args.ContainsKey("x") ? new Vector3(Convert.ToSingle(args["x"]), 0, 0) : (Vector3)args["amount"];

    static void Launch(GameObject target, string kind, Vector3 to, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>().Where(t => t.kind == kind))
            running.End();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.tweenName = args["name"] as string;
        tween.to = to;
        tween.from = kind == "move" ? target.transform.position : kind == "scale" ? target.transform.localScale : Vector3.zero;
        tween.time = Convert.ToSingle(args["time"]);
        tween.easeType = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
        tween.loopType = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        float eased = Ease(backwards ? 1 - t : t);
        if (kind == "move") transform.position = from + (to - from) * eased;
        else if (kind == "scale") transform.localScale = from + (to - from) * eased;
        else Punch(to * (float)(Math.Sin(t * Math.PI * 4) * (1 - t)));
        if (t < 1) return;
        if (loopType == LoopType.none) End();
        elapsed = 0;
        backwards = loopType == LoopType.pingPong && !backwards;
    }

    float Ease(float t)
    {
        if (easeType == EaseType.linear) return t;
        if (easeType.ToString().StartsWith("easeInOut")) return t * t * (3 - 2 * t);
        return 1 - (1 - t) * (1 - t) * (1 - t);
    }

    /// <summary>Moves the punch to its new offset from where the object would be without it.</summary>
    void Punch(Vector3 offset)
    {
        Vector3 step = offset - applied;
        applied = offset;
        if (kind == "punchPosition") transform.position += step;
        else if (kind == "punchScale") transform.localScale += step;
        else transform.eulerAngles += step;
    }

    void End()
    {
        if (kind.StartsWith("punch")) Punch(Vector3.zero);
        PlayerLoop.Remove(this);
    }
}

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine does for a player: clicks, keys, time passing and contacts, each followed by a
/// frame; and what the player sees of an object.
/// </summary>
public static class Host
{
    public static GameObject Get(string name) => Engine.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy)
        ?? Engine.SceneObjects.FirstOrDefault(g => g.name == name);

    /// <summary>One frame; when it loads a scene, one more, so that the new scene has started.</summary>
    public static void Step()
    {
        string scene = Engine.SceneName;
        Engine.Frame();
        if (Engine.SceneName != scene) Engine.Frame();
    }

    public static void Click(string name)
    {
        var b = Get(name)?.GetComponent<Button>();
        if (b == null || !b.gameObject.activeInHierarchy) Console.WriteLine("no active button " + name);
        else if (!b.interactable) Console.WriteLine(name + " is not interactable");
        else b.onClick.Invoke();
        Step();
    }

    public static void Key(KeyCode key)
    {
        Engine.Press(key);
        Step();
        Engine.Release(key);
    }

    // OnTriggerEnter to each where either has a trigger collider, else OnCollisionEnter with one
    // contact point between them.
    public static void Hit(string a, string b)
    {
        GameObject x = Get(a), y = Get(b);
        Collider cx = x?.GetComponent<Collider>(), cy = y?.GetComponent<Collider>();
        if (cx == null || cy == null || !x.activeInHierarchy || !y.activeInHierarchy)
        {
            Console.WriteLine("no active collider " + (cx == null || !x.activeInHierarchy ? a : b));
            return;
        }
        if (cx.isTrigger || cy.isTrigger)
        {
            x.SendMessage("OnTriggerEnter", cy, SendMessageOptions.DontRequireReceiver);
            y.SendMessage("OnTriggerEnter", cx, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Vector3 point = (x.transform.position + y.transform.position) / 2, normal = (x.transform.position - y.transform.position).normalized;
            x.SendMessage("OnCollisionEnter", new Collision(cy, new ContactPoint(point, normal)), SendMessageOptions.DontRequireReceiver);
            y.SendMessage("OnCollisionEnter", new Collision(cx, new ContactPoint(point, -normal)), SendMessageOptions.DontRequireReceiver);
        }
        Step();
    }

    public static string Show(string name)
    {
        var g = Get(name);
        if (g == null) return name + ": not in the scene";
        string s = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", at " + g.transform.position;
        if (g.GetComponent<Text>() is Text t) s += ", text \"" + t.text + "\"";
        if (g.GetComponent<Image>() is Image i) s += ", fill " + i.fillAmount;
        if (g.GetComponent<Slider>() is Slider sl) s += ", value " + sl.value;
        return s;
    }
}

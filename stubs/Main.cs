// The player: stands in for the engine's host program. It loads scene 0, then reads one command a
// line from standard input, each followed by one frame (see README.md).
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Main.Run(Console.In);

public static class Main
{
    public static void Run(TextReader input)
    {
        Engine.Reset();
        Engine.Load(0);
        Play(input);
    }

    // The commands, one a line, until quit or the end of the input.
    public static void Play(TextReader input)
    {
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                return;
            }
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
            {
                for (int frame = 0; frame < seconds / Time.step && !Engine.quit; frame++)
                {
                    Engine.Frame();
                }
            }
            else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            {
                Engine.Frame(() => Input.down = key);
            }
            else if (words[0] == "pass" && words.Length == 2)
            {
                Engine.Frame(() => Pass(words[1]));
            }
            else if (words[0] == "show")
            {
                Engine.Frame(() => Show(Engine.objects.FindAll(g => g.transform.parent == null).ConvertAll(g => g.transform), ""));
            }
            else
            {
                Engine.Frame(() => Click(words));
            }
        }
    }

    // The car drives through the gate: OnTriggerEnter, then OnTriggerExit.
    private static void Pass(string gate)
    {
        GameObject g = GameObject.Find(gate);
        RCCCarControllerV2 car = UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>();
        if (!g || !car)
        {
            Console.WriteLine("no car, or no active gate " + gate);
            return;
        }
        Collider carCollider = car.GetComponent<Collider>();
        foreach (Component c in g.components.ToArray())
        {
            Engine.Send(c, "OnTriggerEnter", carCollider);
            Engine.Send(c, "OnTriggerExit", carCollider);
        }
    }

    // A button's OnClick: the public method on the first active component that has it.
    private static void Click(string[] words)
    {
        foreach (GameObject g in Engine.objects.ToArray())
        {
            foreach (Component c in g.components.ToArray())
            {
                MethodInfo method = c.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null && g.activeInHierarchy)
                {
                    Engine.Call(c, method, words.Length > 1 && int.TryParse(words[1], out int arg) ? new object[] { arg } : null);
                    return;
                }
            }
        }
        Console.WriteLine("nothing here has " + words[0]);
    }

    // The active objects, indented under their parents, with a Text's text and a turned heading.
    private static void Show(IEnumerable transforms, string indent)
    {
        foreach (Transform t in transforms)
        {
            GameObject g = t.gameObject;
            if (g.activeSelf)
            {
                Text text = g.GetComponent<Text>();
                float heading = g.transform.rotation.eulerAngles.y;
                Console.WriteLine(indent + g.name + (text ? ": " + text.text : "") + (heading != 0 ? " (heading " + heading.ToString("0.#") + ")" : ""));
                Show(g.transform, indent + "  ");
            }
        }
    }
}

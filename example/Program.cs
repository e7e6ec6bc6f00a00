// The start: loads "main menui", then passes a player's typed commands to the game, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until Application.Quit sets Engine.quit or input ends. An exception from one
    /// command is printed, and the loop goes on.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, tilt X Y, drag X Y, slider VALUE, show");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Do(line.Trim())); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>
    /// Clears the quit flag, registers the scenes and loads the menu. It then runs one frame, so
    /// each behaviour's Start and a first Update have run before the first command.
    /// </summary>
    public static void Start()
    {
        Engine.quit = false;
        Scenes.Register();
        Engine.Load("main menui");
        Engine.Frame();
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same in every locale. Text that is not a
    /// number throws, and Main prints the error.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // Runs one command, as the engine's input and buttons would pass it, and returns what it prints.
    public static string Do(string line)
    {
        // Extra spaces give no empty words. A blank line leaves verb empty and falls to unknown
        // command.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = w.Length > 0 ? w[0] : "";
        if (verb == "click" && w.Length == 2)
        {
            // Any public instance method of GUIManager can be named, and the name is
            // case-sensitive. A method that takes arguments makes Invoke throw.
            MethodInfo button = typeof(GUIManager).GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance);
            if (button == null) return "no button " + w[1] + "\n";
            button.Invoke(GUIManager.Instance, null);
        }
        else if (verb == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key)) Input.Press(key);
        else if (verb == "wait" && w.Length == 2) Engine.Run(Number(w[1]));
        else if (verb == "tilt" && w.Length == 3) Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0f);
        else if (verb == "drag" && w.Length == 3) Input.drag = new Vector3(Number(w[1]), Number(w[2]), 0f);
        else if (verb == "slider" && w.Length == 2)
        {
            // Picks the first scene object that carries a zoommanager; the menu has none.
            zoommanager zoom = Engine.Objects.Select(o => o.GetComponent<zoommanager>()).FirstOrDefault(z => z != null);
            if (zoom == null) return "no zoom slider here\n";
            zoom.Slider.value = Number(w[1]);
            // Scrollbar.value is a plain field, so setting it calls nothing; the handler is called
            // here instead.
            zoom.onvaluchaged();
        }
        else if (verb == "show") return Show();
        else return "unknown command: " + line + "\n";
        // A press takes a tenth of a second of the game, enough for a scene that it loads to show.
        if (verb != "wait") Engine.Run(0.1f);
        // Reached after the command has run and its frames have passed: 0.1 s at 1/60 s a frame is
        // six frames. Nothing more is printed.
        return "";
    }

    /// <summary>
    /// Reports the state, the GUIManager GameObject fields that are shown and its non-empty texts.
    /// While a GunHanddle is alive it also reports the gun, what it aims at, the barrier, and each
    /// zombie and soldier.
    /// </summary>
    public static string Show()
    {
        var s = new StringBuilder("state " + GameManager.Instance.mainstate + "\n");
        GUIManager gui = GUIManager.Instance;
        FieldInfo[] fields = typeof(GUIManager).GetFields(BindingFlags.Public | BindingFlags.Instance);
        s.Append("shown: " + string.Join(", ", fields.Where(f => f.GetValue(gui) is GameObject o && o.activeInHierarchy).Select(f => f.Name)) + "\n");
        foreach (FieldInfo f in fields)
            if (f.GetValue(gui) is Text t && t.text != "") s.Append(f.Name + ": " + t.text + "\n");
        GunHanddle gun = GunHanddle.instance;
        // A gun left over from an unloaded mission is destroyed, so it compares equal to null and
        // the menu stops here.
        if (gun == null) return s.ToString();
        Vector3 aim = gun.transform.eulerAngles;
        s.Append($"gun {Array.IndexOf(gun.guns, gun.CurrentGun)}: clip {gun.CurrentGun.Clip}, magazine {gun.CurrentGun.Magazine}, zoom {gun.GetComponent<Camera>().fieldOfView}, aim pitch {aim.x:F1} yaw {aim.y:F1}");
        RaycastHit hit;
        // Casts the same ray a shot takes: from the player's position along its forward, since the
        // camera sits on the gun's object.
        if (Physics.Raycast(gun.transform.position, gun.transform.forward, out hit))
        {
            ZombiesAI zombie = hit.collider.GetComponentInParent<ZombiesAI>();
            s.Append(", on " + (zombie == null ? "" : zombie.name + " ") + hit.collider.gameObject.name);
        }
        s.Append($"\nbarrier {BarrierHealth.BarrierHealthInstance.energy:F1}\n");
        // Engine.Objects leaves out prefabs, so only spawned zombies and soldiers are listed.
        foreach (GameObject o in Engine.Objects)
        {
            if (o.GetComponent<ZombiesAI>() is ZombiesAI z) s.Append($"zombie {o.name} energy {z.energy:F1} at {o.transform.position}\n");
            if (o.GetComponent<SoldierHealth>() is SoldierHealth h) s.Append($"soldier energy {h.Soldierenergy:F1} at {o.transform.position}\n");
        }
        return s.ToString();
    }
}

// The host example: it plays the Unity engine's part for the game's scripts, since the engine's scene
// files are not written. It builds each scene in code, runs the frames (stubs/UnityEngine.cs) and
// takes one line at a time from standard input:
//   NAME            presses the button NAME: the public method of that name on the scene's behaviours
//   type NAME TEXT  types TEXT into the InputField NAME
//   wait N          runs N frames (60 a second)
//   scene NAME      opens the scene NAME, as the editor can
// A line runs one frame (wait N runs N), then one status line is printed. It ends at Owari or at the
// end of its input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
    static void Main() {
        Engine.scenes = new[] { "Title", "Ten", "Jyohou", "Room", "Men1", "Men2", "Men3", "Men4", "Men5", "Men6", "Men7", "Men8" };
        Engine.build = Build;
        SceneManager.LoadScene("Title");
        Engine.Frame();
        Engine.Frame();
        Status();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            string[] w = line.Trim().Split(' ', 3);
            if (w[0] == "") continue;
            int frames = w[0] == "wait" ? int.Parse(w[1]) : 1;
            string scene = Engine.scene;
            Engine.Frame(() => {
                if (w[0] == "scene") SceneManager.LoadScene(w[1]);
                else if (w[0] == "type") GameObject.Find(w[1]).GetComponent<InputField>().text = w.Length > 2 ? w[2] : "";
                else if (w[0] != "wait") Press(w[0]);
            });
            for (int i = 1; i < frames && !Engine.quit; i++) Engine.Frame();
            if (Engine.scene != scene) Engine.Frame();
            Status();
        }
    }

    static void Press(string button) {
        MonoBehaviour b = Engine.Behaviours().FirstOrDefault(x =>
            x.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
        if (b == null) Console.WriteLine("no button " + button + " here");
        else Engine.Send(b, button);
    }

    static void Status() {
        string s = "[" + Engine.scene + "]";
        foreach (GameObject g in Engine.All()) {
            string text = g.GetComponent<Text>()?.text ?? g.GetComponent<InputField>()?.text;
            if (text != null) s += " " + (g.transform.parent == null ? "" : g.transform.parent.name + "/") + g.name + "=\"" + text + "\"";
            Color? c = g.GetComponent<Camera>()?.backgroundColor;
            if (c != null) s += $" camera=({c.Value.r},{c.Value.g},{c.Value.b})";
        }
        GameObject jiki = GameObject.Find("bouACT_3");
        AKyouyuu ky = AKyouyuu.Instance;
        if (jiki != null) {
            Animator a = jiki.GetComponent<Animator>();
            s += $" player=({jiki.transform.position.x:0.00},{jiki.transform.position.y:0.00})"
                + (jiki.GetComponent<SpriteRenderer>().flipX ? " left" : " right")
                + string.Concat(new[] { "aruku", "tobu", "taore" }.Where(a.GetBool).Select(n => " " + n)) + $" jyoutai={ky.jyoutai}";
        }
        if (ky != null) s += $" lives={ky.inoti} stage={ky.men} score={ky.sukoa} mode={ky.game_mode}";
        Console.WriteLine(s);
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null) {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Box(string name, float x, float y, float w, float h, bool trigger, GameObject parent = null) {
        GameObject g = Obj(name, x, y, parent);
        BoxCollider2D b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        b.isTrigger = trigger;
        return g;
    }

    static void Build(string scene) {
        if (scene == "Title" || scene == "Ten") {
            Obj("Kyouyuu").AddComponent<AKyouyuu>().taki = new Transform[0];
            Obj("StaticeObj").AddComponent<AStaticeObj>();
            Obj("GoogleService").AddComponent<AGoogleService>();
            Obj("Title").AddComponent<ATitole>();
            Obj("Ten").AddComponent<Text>().text = "SCORE";
            Obj("Namae").AddComponent<InputField>();
            string[] labels = { "Random match", "Invite a friend", "Accept an invitation" };
            for (int i = 0; i < 3; i++) Obj("Text", 0, 0, Obj("Button (" + (i + 1) + ")")).AddComponent<Text>().text = labels[i];
        } else if (scene == "Jyohou") {
            Obj("Jyohou").AddComponent<AJyouhou>();
        } else if (scene.StartsWith("Men")) {
            Stage(scene == "Men1");
        }
    }

    // One map for every stage. Left of the start: the 'T' gimmick under a block, the 'I' and 'V'
    // gimmicks, the ball of TamaTest and a pit over "Sita"; right: a pipe, the goal, then "Next".
    static void Stage(bool first) {
        if (first) {
            GameObject ui = Obj("UISetys");
            ui.AddComponent<AIO>();
            Obj("Inoti", 0, 0, ui).AddComponent<Text>();
            GameObject jiki = Box("bouACT_3", 0, 0.5f, 1, 1, false);
            jiki.tag = "Player";
            jiki.AddComponent<Rigidbody2D>();
            jiki.AddComponent<Animator>();
            jiki.AddComponent<SpriteRenderer>();
            Obj("AsiM", 0.4f, -0.5f, jiki);
            Obj("AsiH", -0.4f, -0.5f, jiki);
            Box("Atama", 0, 0.55f, 0.5f, 0.1f, true, jiki).AddComponent<Atama>();
            jiki.AddComponent<AJiki>();
        }
        int block = LayerMask.NameToLayer("Block");
        Obj("Main Camera").AddComponent<Camera>().backgroundColor = new Color(0.2f, 0.6f, 1);
        Box("Jimen", 4, -4.5f, 32, 9, false).layer = block;
        Box("Jimen2", -22, -4.5f, 16, 9, false).layer = block;
        Box("Renga", -3, 2.5f, 2, 1, false).layer = block;
        Box("Sita", 0, -10, 200, 2, false).tag = "Sita";
        Obj("StratPont", 0, 0.5f);
        Box("Gooru", 10, 0.5f, 1, 0.8f, true).AddComponent<CGooru>();
        Box("Next", 12, 0.5f, 1, 0.8f, true).AddComponent<CNext>();
        GameObject dokan = Box("Dokan", 5, 0.5f, 1, 0.8f, true);
        dokan.AddComponent<CDokan>();
        Obj("DokanDeguti", 3, 4.5f, dokan);
        Box("Tama", -11, 0.5f, 0.5f, 0.5f, true).AddComponent<TamaTest>();
        GameObject map = Obj("Map");
        Hou(map, "Hou1", 'I', -6, 2.5f, 0.4f).xp = 0.05f;
        Hou(map, "Hou2", 'T', -3, 3.25f, 0.4f).yp = 400;
        CGimikku v = Hou(map, "Hou3", 'V', -9, 2.75f, 1.7f);
        v.transform.parent.Find("Tama").gameObject.tag = "Tama";
        v.xt = -9;
        v.yt = -30;
    }

    static CGimikku Hou(GameObject map, string name, char type, float x, float tamaY, float senserY) {
        GameObject hou = Obj(name, x, 0, map);
        hou.tag = "Hou";
        GameObject tama = Box("Tama", 0, tamaY, 1, 0.5f, false, hou);
        tama.layer = LayerMask.NameToLayer("Block");
        if (type == 'T') tama.AddComponent<Rigidbody2D>();
        CGimikku cg = Box("Senser", 0, senserY, 1, 0.8f, true, hou).AddComponent<CGimikku>();
        cg.type = type;
        return cg;
    }
}

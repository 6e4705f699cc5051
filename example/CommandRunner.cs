// The host's input: each typed command becomes frames of the engine stand-in, with the mouse,
// keys, collisions, triggers, messages and ad closes that a player and the physics would give.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using AMR;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public class CommandRunner
    {
        public const string Usage = "commands: tap | press X | move X | release | wait S | hit WHAT | enter WHAT | send NAME METHOD | key K | ad watch | ad skip | screen";

        private float mouseX = 0.5f;

        public static void Start(SceneBuilder builder)
        {
            Engine.RegisterScene(0, builder.Build);
            Engine.LoadScene(0);
            Engine.Step();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Engine.Step();
        }

        private void Mouse(bool held, bool released)
        {
            Input.SetMouse(held, released, new Vector3(mouseX * Screen.width, Screen.height / 2f, 0f));
            Engine.Step();
        }

        public static GameObject Find(string what)
        {
            return GameObject.Find(what) ?? GameObject.FindWithTag(what);
        }

        public string Run(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return null;
            float number = 0f;
            bool hasNumber = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            switch (words[0])
            {
                case "tap":
                    mouseX = 0.5f;
                    Mouse(true, false);
                    Mouse(false, true);
                    return null;
                case "press" when hasNumber:
                    mouseX = number;
                    Mouse(true, false);
                    return null;
                case "move" when hasNumber:
                    float from = mouseX;
                    for (int i = 1; i <= 10; i++)
                    {
                        mouseX = from + (number - from) * i / 10f;
                        Mouse(true, false);
                    }
                    return null;
                case "release":
                    Mouse(false, true);
                    return null;
                case "wait" when hasNumber:
                    Frames((int)Math.Round(number * 60f));
                    return null;
                case "hit" when words.Length == 2:
                    return Contact(words[1], true);
                case "enter" when words.Length == 2:
                    return Contact(words[1], false);
                case "send" when words.Length == 3:
                    var receiver = Find(words[1]);
                    if (receiver == null) return "nothing named " + words[1];
                    Engine.Run(() => receiver.SendMessage(words[2]));
                    Engine.Step();
                    return null;
                case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                    Input.PressKey(key);
                    Frames(2);
                    return null;
                case "ad" when words.Length == 2 && (words[1] == "watch" || words[1] == "skip"):
                    Engine.Run(() => AMRSDK.CloseAd(words[1] == "watch"));
                    Engine.Step();
                    return null;
                case "screen":
                    return Screenshot();
                default:
                    return Usage;
            }
        }

        private string Contact(string what, bool collision)
        {
            var target = Find(what);
            if (target == null) return "nothing named or tagged " + what;
            var disc = GameManager.instance.Frizbi;
            disc.transform.position = new Vector3(target.transform.position.x, disc.transform.position.y, target.transform.position.z);
            if (collision)
            {
                Engine.Run(() => disc.SendMessage("OnCollisionEnter", new Collision(target, disc.transform.position)));
                var body = disc.GetComponent<Rigidbody>();
                body.velocity = new Vector3(body.velocity.x, body.velocity.y, -body.velocity.z);
            }
            else
            {
                Engine.Run(() => disc.SendMessage("OnTriggerEnter", target.GetComponent<Collider>()));
            }
            Engine.Step();
            return null;
        }

        public static string Screenshot()
        {
            var gm = GameManager.instance;
            var text = new StringBuilder();
            foreach (var t in gm.LevelText.transform.parent.GetComponentsInChildren<Transform>().Skip(1))
            {
                var label = t.GetComponent<Text>();
                var image = t.GetComponent<Image>();
                if (t.name == "Perfect" && !gm.perfectAnim.GetBool("Gir")) continue;
                text.Append("[").Append(t.name);
                if (label != null) text.Append(" \"").Append(label.text).Append("\"");
                if (t.name == "Timer") text.Append(" ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                if (t.name == "Emoji") text.Append(" ").Append(image.sprite?.name);
                text.Append("] ");
            }
            text.AppendLine();
            text.Append("player ").Append(gm.Player.transform.position).Append(" disc ").Append(gm.Frizbi.transform.position);
            foreach (var e in gm.enemylist.Where(e => e != null)) text.Append(" enemy ").Append(e.transform.position);
            text.AppendLine();
            text.Append("blocks standing: enemy ").Append(GameObject.FindGameObjectsWithTag("EnemyCup").Length);
            text.Append(", player ").Append(GameObject.FindGameObjectsWithTag("PlayerCup").Length);
            return text.ToString();
        }
    }
}

using System;
using JalveLix;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Reads one command a line, runs frames until nothing is pending, then prints the screen.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (var scene = new Scene())
            {
                SelnoDex.OnInteraction += (sender, args) => Console.WriteLine(string.Format("Event: {0}", args));
                Print(scene);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var parts = line.Trim().Split(new[] { ' ' }, 2);
                    var argument = parts.Length > 1 ? parts[1] : null;
                    Console.WriteLine(string.Format("> {0}", line.Trim()));
                    switch (parts[0])
                    {
                        case "open":
                            SelnoDex.Open(1, argument ?? "en-us", "Player");
                            break;
                        case "tap":
                            if (!scene.Tap(argument))
                            {
                                Console.WriteLine(string.Format("No button '{0}' is shown.", argument));
                            }
                            break;
                        case "escape":
                            Engine.PressKey(KeyCode.Escape);
                            break;
                        case "wait":
                            scene.Wait(float.Parse(argument));
                            break;
                        case "popups":
                            Console.WriteLine(string.Format("Anniversary: {0}", AnniversaryPopupController.TryShowAnniversaryPopup()));
                            Console.WriteLine(string.Format("Team play announcement: {0}", TeamPlayAnnouncementPopup.TryShowPopup()));
                            Console.WriteLine(string.Format("Team play e-mail signup: {0}", TeamPlayEmailSignupPopup.TryShowPopup()));
                            Console.WriteLine(string.Format("Team play winners: {0}", TeamPlayWinnersPopup.TryShowPopup()));
                            Console.WriteLine(string.Format("What's new: {0}", WhatsNewPopupManager.TryShowWhatsNewPopup()));
                            break;
                        case "set":
                            var setting = argument.Split(new[] { ' ' }, 2);
                            PlayerPrefs.SetString(setting[0], setting.Length > 1 ? setting[1] : string.Empty);
                            break;
                        case "type":
                            if (!scene.Type(argument ?? string.Empty))
                            {
                                Console.WriteLine("No input field is shown.");
                            }
                            break;
                        case "":
                            continue;
                        default:
                            Console.WriteLine("Commands: open [language], tap <label>, escape, wait <seconds>, popups, set <key> <value>, type <text>");
                            break;
                    }
                    scene.Settle();
                    Print(scene);
                }
            }
        }

        private static void Print(Scene scene)
        {
            foreach (var line in scene.Screen())
            {
                Console.WriteLine(string.Format("  | {0}", line.Replace("\n", "\n  | ")));
            }
        }
    }
}

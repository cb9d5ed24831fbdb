using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;

namespace Example
{
    /// <summary>
    /// Does the host's part that a region's script engine does: puts the script in a worn attachment,
    /// raises state_entry, and brings each line of chat read from standard input to the script's listens.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            const string Owner = "11111111-1111-1111-1111-111111111111", Hud = "33333333-3333-3333-3333-333333333333";
            Region region = new Region();
            SceneObject attachment = region.Rez("22222222-2222-2222-2222-222222222222", Owner, 13, 6);
            region.Rez(Hud, Owner, 1, 1);
            Dictionary<string, string> speakers = new Dictionary<string, string>
            {
                ["owner"] = Owner,
                ["hud"] = Hud,
                ["stranger"] = "44444444-4444-4444-4444-444444444444",
            };
            SecondLife.XEngineScript script = new SecondLife.XEngineScript(new ManualResetEvent(false));
            attachment.Add(script);
            script.PostEvent("state_entry");
            Console.WriteLine("Each line is chat: channel, speaker, message, as in -37641 hud ns3. The speaker is owner (the avatar");
            Console.WriteLine("wearing the attachment), hud (a HUD the owner wears) or stranger (another avatar).");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] chat = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (chat.Length < 3 || !int.TryParse(chat[0], out int channel) || !speakers.TryGetValue(chat[1], out string key))
                {
                    Console.WriteLine("expected: channel owner|hud|stranger message");
                    continue;
                }
                region.Chat(channel, chat[1], key, chat[2]);
                Console.WriteLine("alpha: link " + string.Join(" ", Enumerable.Range(9, 5).Select(n => n + "=" + Alpha(attachment, n)))
                    + "; link 5 face 1=" + attachment.Links[5][1].Alpha + " face 2=" + attachment.Links[5][2].Alpha
                    + "; link 3 face 4=" + attachment.Links[3][4].Alpha + " face 5=" + attachment.Links[3][5].Alpha);
            }
        }

        /// <summary>
        /// The alpha of a link's faces: one value when they agree, else the values they have, split by /.
        /// </summary>
        private static string Alpha(SceneObject o, int link)
        {
            return string.Join("/", o.Links[link].Select(f => f.Alpha).Distinct());
        }
    }
}

// Stand-in for the OpenSim script engine: the region that the script's calls act on, kept plainly in
// memory. No renderer, network or viewer; objects, their owners, their links and faces, and chat.
using System.Collections.Generic;
using System.Linq;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace OpenSim.Region.ScriptEngine.Shared.Api.Runtime
{
    /// <summary>
    /// The objects in the region by key, and the chat between them.
    /// </summary>
    public class Region
    {
        public const string NullKey = "00000000-0000-0000-0000-000000000000";

        public readonly Dictionary<string, SceneObject> Objects = new Dictionary<string, SceneObject>();

        /// <summary>
        /// Puts an object with the given number of links, each with the given number of faces, in the region.
        /// </summary>
        public SceneObject Rez(string key, string ownerKey, int links, int faces)
        {
            SceneObject o = new SceneObject(this, ownerKey, links, faces);
            Objects.Add(key, o);
            return o;
        }

        /// <summary>
        /// Speaks a line of chat: every script with a listen that matches it gets a listen event.
        /// </summary>
        public void Chat(int channel, string name, string key, string message)
        {
            foreach (ScriptBaseClass script in Objects.Values.SelectMany(o => o.Scripts))
            {
                if (script.Listens.Any(l => l.Hears(channel, name, key, message)))
                    script.PostEvent("listen", new LSL_Types.LSLInteger(channel), new LSL_Types.LSLString(name), new LSL_Types.LSLString(key), new LSL_Types.LSLString(message));
            }
        }
    }

    /// <summary>
    /// An object: its owner, its links numbered from 1, and the scripts in it.
    /// </summary>
    public class SceneObject
    {
        public readonly Region Region;
        public readonly string OwnerKey;
        public readonly Dictionary<int, Face[]> Links = new Dictionary<int, Face[]>();
        public readonly List<ScriptBaseClass> Scripts = new List<ScriptBaseClass>();

        public SceneObject(Region region, string ownerKey, int links, int faces)
        {
            Region = region;
            OwnerKey = ownerKey;
            for (int link = 1; link <= links; link++)
                Links[link] = Enumerable.Range(0, faces).Select(f => new Face()).ToArray();
        }

        /// <summary>
        /// Puts a script in the object. The host raises its events afterwards.
        /// </summary>
        public void Add(ScriptBaseClass script)
        {
            script.Host = this;
            Scripts.Add(script);
        }
    }

    /// <summary>
    /// A face of a prim, white and opaque until a script sets it.
    /// </summary>
    public class Face
    {
        public LSL_Types.Vector3 Color = new LSL_Types.Vector3(1, 1, 1);
        public double Alpha = 1;
    }

    /// <summary>
    /// A listen that a script has open. An empty name or message and the null key filter nothing.
    /// </summary>
    public record Listen(int Channel, string Name, string Key, string Message)
    {
        public bool Hears(int channel, string name, string key, string message)
        {
            return channel == Channel && (Name == "" || Name == name) && (Key == Region.NullKey || Key == key) && (Message == "" || Message == message);
        }
    }
}
